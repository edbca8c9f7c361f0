/*
 * Binds an HR item to a new page module. Each load first reads ModelPageID from the query string.
 * If an HRItemID parameter arrives, DoTableAdd builds a DefaultModel for that item, stores it and
 * redirects. Otherwise the load fills the public tables dtDefaultModel and dtHRItem for the
 * markup. ModelPageID must be read before DoTableAdd runs, because the model copies it.
 */
#region Using Directives

using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;
using Obtetro.Hire.SysCode;

#endregion

namespace Obtetro.Hire.BasicMgt
{
    public partial class BasicMgt_DefaultModelItem_1 : System.Web.UI.UserControl
    {
        #region Fields

        /// <summary>
        /// DoTableAdd sets MessageID, and its redirects carry the value as the MessageId query
        /// value.
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();


        HRItemCollection oHRItemCollection = new HRItemCollection();

        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();

        /// <summary>
        /// Public so the markup can read them. They are filled only on loads that do not redirect.
        /// </summary>
        public DataTable dtDefaultModel = new DataTable();
        public DataTable dtHRItem = new DataTable();


        /// <summary>
        /// Stays 0 unless the query string supplies ModelPageID. int.Parse throws on a non-numeric
        /// value.
        /// </summary>
        private int ModelPageID;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["ModelPageID"] != null)
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }

            //字段操作
            if (Request.Params["HRItemID"] != null)
            {
                // Request.Params searches the query string, form, cookies and server variables, so
                // HRItemID may come from a posted form as well as the URL.
                int HRItemID = int.Parse(Request.Params["HRItemID"]);
                // 105 selects the only case DoTableAdd handles, and HRPosition selects the only
                // case GetModelName handles.
                int WebItemID = 105;        //招聘管理
                string TableName = "HRPosition";        //职位表
                int TableID = HRItemID;

                DoTableAdd(WebItemID, TableName, TableID);
            }

            // Reached only when no HRItemID was sent, since DoTableAdd always ends the request
            // with a redirect.
            BindDefaultModel();
            BindHRItem();
        }

        #region 关联模块操作

        /// <summary>
        /// 插入专用版块页模块
        /// </summary>
        /// <param name="WebItemID">所属系统</param>
        /// <param name="TableName">表名称</param>
        /// <param name="TableID">表行ID</param>
        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            // For any WebItemID other than 105 this stays empty and ModelName is not set.
            string RSSLink = "";
            switch (WebItemID)
            {
                case 105:
                    oDefaultModel.ModelName = GetModelName(WebItemID, TableID, TableName);
                    // Example: TableID 7 gives /HRSet/HRIndex.aspx?S=7, which later becomes
                    // MoreUrl.
                    RSSLink = "/HRSet/HRIndex.aspx?S=" + TableID + "";
                    break;

                default:
                    break;

            }
            try
            {
                // Only the table binding fields and ModelPageID depend on the input. The other
                // values are the same for every module created here.
                oDefaultModel.ModelPlace = 3;                       //级别(总站，频道，版块， 栏目)
                oDefaultModel.ModelWidth = "auto";                  //模块 宽(1-100)(flase-auto)
                oDefaultModel.ModelHeight = "auto";                 //模块 高(1-100)(flase-auto)	
                oDefaultModel.ClassType = "";                       //所属分类
                oDefaultModel.BindCon = 6;                          //绑定对象
                oDefaultModel.BindMode = 1;                         //绑定方式 1-分类 ,2-栏目, 3-专辑
                oDefaultModel.ShowType = 1;                         //查询方式(1:模块类型(zone,roll),2：通用模块)
                oDefaultModel.Style = 0;                            //在下拉框内所显示的条数，为0则等于分类条数 
                oDefaultModel.CustomText = "";                      //自定义文本
                oDefaultModel.ModelMode = 4;                        //模块模式(1:zone,2:roll)
                oDefaultModel.ImgLink = "";                         //图片链接
                oDefaultModel.ImgExt = "";                          //图片格式 image background
                oDefaultModel.IsDel = 0;                            //修改标记	
                oDefaultModel.ListOrder = 0;                        //级别排序	
                oDefaultModel.IsTitle = 1;                          //自定义文本显示与否	
                oDefaultModel.BindTCut = 56;                        //绑定信息首页缩进(栏目)
                oDefaultModel.BindCCut = 120;                       //绑定信息内容缩进(栏目)
                oDefaultModel.IsMore = 0;                           //更多按钮绑定
                oDefaultModel.MoreUrl = RSSLink;                    //更多按钮绑定
                oDefaultModel.StyleString = "";                     //模块样式 

                oDefaultModel.TableName = TableName;     //所需绑定的信息的表名 
                oDefaultModel.WebItemID = WebItemID; //上端栏目ID
                oDefaultModel.TableID = TableID;     //具体栏目ID

                oDefaultModel.BindImg = "";            //绑定模块图片地址　
                oDefaultModel.BindTitle = "";          //绑定模块标题    
                oDefaultModel.BindContent = "";        //绑定模块内容    
                oDefaultModel.BindLink = "";           //绑定模块绑定链接地址　
                oDefaultModel.BindDate = 0;          //绑定模块日期    

                oDefaultModel.BindImgWidth = "";       //模块图片宽度
                oDefaultModel.BindUIWidth = "";        //模块层宽度

                oDefaultModel.ModelPageID = ModelPageID;
                ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
                // The column list and style name come from the first row of
                // ListModelStyleByItemNo(WebItemID, 1). An empty result makes Rows[0] throw, and
                // the catch turns that into MessageID 1.
                DataTable odtMS = oModelStyleCollection.ListModelStyleByItemNo(WebItemID, 1);
                oDefaultModel.TableColumn = odtMS.Rows[0]["TableColumn"].ToString();      //绑定信息字段表
                oDefaultModel.StyleCode = odtMS.Rows[0]["StyleCode"].ToString();                 //模块样式名

                // Passed by ref. The DefaultModelID read for the redirect comes from the model as
                // it stands after Add.
                oDefaultModelCollection.Add(ref oDefaultModel);

                #region 存储的UpdData存储
                App_Code.HRProcedure oReportHelper = new App_Code.HRProcedure();
                // Runs after Add, so UpdProcedure receives the model with whatever Add set on it.
                oReportHelper.UpdProcedure(oDefaultModel);
                #endregion

                // On success the user goes to DefaultModelMgt.aspx with ModelMode 4 and the new
                // module's id.
                oStringHelper.MessageID = 51;
                Response.Redirect("DefaultModelMgt.aspx?MessageId=" + oStringHelper.MessageID + "&ModelMode=4&UpdateID=" + oDefaultModel.DefaultModelID);
            }
            catch
            {
                // Any exception raised while building, storing or looking up the style ends here
                // with MessageID 1.
                oStringHelper.MessageID = 1;
            }

            // Reached only when the try block failed before its own redirect, so the user returns
            // to the item page.
            Response.Redirect("DefaultModelItem.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// 得出模块名称
        /// </summary>
        /// <param name="WebItemID">WebItemID</param>
        /// <param name="TableID">TableID</param>
        /// <param name="TableName">TableName</param>
        /// <returns></returns>
        private string GetModelName(int WebItemID, int TableID, string TableName)
        {
            // Returns an empty name for any table other than HRPosition, or when the lookup of
            // TableID throws.
            HRItem oHRItem = new HRItem();
            string oModelName = "";
            switch (TableName)
            {
                case "HRPosition":          //人才

                    try
                    {
                        oHRItem = oHRItemCollection.HRItem(TableID);
                        oModelName = oHRItem.ItemName;
                    }
                    catch
                    { }
                    break;
            }

            return oModelName;
        }

        /// <summary>
        /// 获取系统类型
        /// </summary>
        /// <param name="WebItemID">系统ID</param>
        /// <returns>系统类型</returns>
        private string GetItemClip(int WebItemID)
        {
            // Returns the web item's ItemClip, or an empty string when the lookup throws.
            WebItem oWebItem = new WebItem();
            WebItemCollection oWebItemCollection = new WebItemCollection();
            try
            {
                oWebItem = oWebItemCollection.WebItem(WebItemID);
                return oWebItem.ItemClip;
            }
            catch
            {
                return "";
            }
        }

        #endregion

        private void BindDefaultModel()
        {
            // Fills dtDefaultModel from ListDefaultModelMgtAll for the markup.
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelMgtAll();
        }

        private void BindHRItem()
        {
            // Fills dtHRItem in the order that ListHRItemOrd returns.
            dtHRItem = oHRItemCollection.ListHRItemOrd();
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws if the configured profile object is not a DefaultProfile.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
