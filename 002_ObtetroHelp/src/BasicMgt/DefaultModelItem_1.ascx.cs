/*
 * Turns a chosen help category into a default-page module, or lists the existing modules and
 * categories when no category is chosen. Page_Load first reads ModelPageID from the query string.
 * If an HPSortID arrives, DoTableAdd fills the shared oDefaultModel with the category's name and
 * link plus fixed layout defaults. It then saves the model, passes it to HPProcedure and
 * redirects, so the listing step never runs for that request. Otherwise the two Bind methods fill
 * the public DataTables the markup reads. The markup can also call GetCDSort to render the
 * category tree as radio buttons, built recursively with GetLevel drawing the indent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.SysCode;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;
using ModelStyleCollection = Obtetro.Hire.SysCode.ModelStyleCollection;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_DefaultModelItem_1 : System.Web.UI.UserControl
    {
        // 实例化帮助类
        public StringHelper oStringHelper = new StringHelper();

        // 实例化对应数据表的操作对象和类对象
        HPSortCollection oHPSortCollection = new HPSortCollection();
        /// <summary>
        /// Shared instance filled by DoTableAdd. After Add, which takes it by ref, the success
        /// redirect reads DefaultModelID from it.
        /// </summary>
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();

        // 声明转向页面的变量
        int ModelPageID;

        // 声明返回数据表
        public DataTable dtDefaultModel = new DataTable();

        // 选择类目数据表
        public DataTable dtHPSort = new DataTable();



        #region 加载模块发送的数据||protected void Page_Load(object sender, EventArgs e)
        /// <summary>  
        /// 加载模块发送的数据  
        /// </summary>  
        /// <param name="sender">sender</param>  
        /// <remarks></remarks>  
        protected void Page_Load(object sender, EventArgs e)       // 加载时执行
        {
            #region 定义转向页面
            // ModelPageID stays 0 when the parameter is absent. int.Parse throws on a non-numeric
            // value.
            if (Request.QueryString["ModelPageID"] != null)
            {
                // 将接受的值转更为该值
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }
            #endregion

            #region 如果有帮助类目传送过来||--------------------------------------------------
            // 如果是子项选择
            if (Request.Params["HPSortID"] != null)
            {
                // 102 is the only case DoTableAdd's switch handles. It is also the string
                // GetSiteBasic returns for item 5.
                int WebItemID = 102;
                string TableName = "HPArticle";
                // No try here, so a non-numeric HPSortID throws out of Page_Load.
                int TableID = int.Parse(Request.Params["HPSortID"]);

                // DoTableAdd always ends with a Response.Redirect, so the binding below is skipped
                // for this request.
                DoTableAdd(WebItemID, TableName, TableID);      // 添加表中数据
            }
            #endregion

            #region  默认加载
            BindDefaultModel();             // 绑定文章

            BindHPSort();                   // 绑定类目
            #endregion
        }
        #endregion


        #region 从选择中新建明细表||private void DoTableAdd(int WebItemID, string TableName, int TableID)
        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            #region 声明变量
            string LinkUrl = "";         // 模块连接
            #endregion


            #region 定义模块名称||------------------------
            // Any other WebItemID leaves ModelName unset and LinkUrl empty.
            switch (WebItemID)
            {
                case 102:                                       // 帮助助手
                    // The name is an empty string if the category lookup throws.
                    oDefaultModel.ModelName = GetModelName(WebItemID, TableID, TableName);

                    // Top-level categories link to HelpIndex and child categories to HelpList. For
                    // example, TableID 7 with ParentID 3 gives "/Topic/HelpList.aspx?S=7".
                    // IsTopLevel returns true when the lookup fails, so a failed lookup also
                    // yields HelpIndex.
                    if (IsTopLevel(TableID, TableName))
                    {
                        LinkUrl = "/Topic/HelpIndex.aspx?S=" + TableID;
                    }
                    else
                    {
                        LinkUrl = "/Topic/HelpList.aspx?S=" + TableID;
                    }
                    break;
            }


            #endregion

            try                     // 新建数据表中数据
            {
                // Fixed defaults for every new module created from a category. Only the name,
                // link, table fields and ModelPageID vary with the request.
                oDefaultModel.ModelPlace = 3;       // 模块位置
                oDefaultModel.ModelWidth = "auto";
                oDefaultModel.ModelHeight = "auto";
                oDefaultModel.ClassType = "";              // 模块类型
                oDefaultModel.BindCon = 6;               // 绑定数量
                oDefaultModel.BindMode = 1;                 // 绑定方式
                oDefaultModel.ShowType = 1;                // 展现类型
                oDefaultModel.Style = 0;                    // 风格样式
                oDefaultModel.CustomText = "";        // 自定义文字
                oDefaultModel.ModelMode = 4;                // 模块模式
                oDefaultModel.ImgLink = "";       // 图片连接
                oDefaultModel.ImgExt = "";             // 图片格式
                oDefaultModel.IsDel = 0;
                oDefaultModel.ListOrder = 0;

                oDefaultModel.IsTitle = 1;
                oDefaultModel.BindTCut = 56;
                oDefaultModel.BindCCut = 120;
                oDefaultModel.IsMore = 0;
                // MoreUrl carries the category link computed in the switch above.
                oDefaultModel.MoreUrl = LinkUrl;
                oDefaultModel.StyleString = "";
                oDefaultModel.TableName = TableName;
                oDefaultModel.WebItemID = WebItemID;
                oDefaultModel.TableID = TableID;
                oDefaultModel.BindImg = "";
                oDefaultModel.BindTitle = "";
                oDefaultModel.BindContent = "";
                oDefaultModel.BindLink = "";
                oDefaultModel.BindDate = 0;
                oDefaultModel.BindImgWidth = "";
                oDefaultModel.BindUIWidth = "";
                // Copied from the query string read in Page_Load, or 0 when none was given.
                oDefaultModel.ModelPageID = ModelPageID;

                ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
                // Takes the first style row for this item. An empty result makes Rows[0] throw,
                // which the catch turns into failure message 1.
                DataTable dtModelStyle = oModelStyleCollection.ListModelStyleByItemNo(WebItemID, 1);
                oDefaultModel.TableColumn = dtModelStyle.Rows[0]["TableColumn"].ToString();
                oDefaultModel.StyleCode = dtModelStyle.Rows[0]["StyleCode"].ToString();

                // Must run before UpdProcedure, which receives the model as saved here.
                oDefaultModelCollection.Add(ref oDefaultModel);                 // 新建类目类

                // 更新模块页面中的模块代码
                HPProcedure hpp = new HPProcedure();
                hpp.UpdProcedure(oDefaultModel);

                oStringHelper.MessageID = 51;       // 指定操作成功信息
                // UpdateID passes the new module's ID on to the management page.
                Response.Redirect("DefaultModelMgt.aspx?MessageId=" + oStringHelper.MessageID + "&ModelMode=4&UpdateID=" + oDefaultModel.DefaultModelID);   // 转向类目设置页面
            }
            catch
            {
                oStringHelper.MessageID = 1;        // 指定操作失败信息
            }

            // Reached only after the try block has failed, carrying MessageID 1.
            Response.Redirect("DefaultModelItem.aspx?MessageId=" + oStringHelper.MessageID);   // 转向类目设置页面
        }
        #endregion


        #region 根据WebItemID和TableID获取模块名称||private string GetModelName(int WebItemID, int TableID, string TableName)
        /// <summary>
        /// Returns the category's SortName for table name "HPArticle". Any other table name, or a
        /// lookup that throws, gives an empty string.
        /// </summary>
        private string GetModelName(int WebItemID, int TableID, string TableName)
        {
            HPSort oHPSort = new HPSort();
            string ModelName = "";

            switch (TableName)
            {
                case "HPArticle":                   // 帮助文章
                    try
                    {
                        oHPSort = oHPSortCollection.HPSort(TableID);
                        ModelName = oHPSort.SortName;
                    }
                    catch
                    {
                    }
                    break;
            }

            return ModelName;
        }
        #endregion


        #region 根据WebItemID获取模块Clip||private string GetItemClip(int WebItemID)
        /// <summary>
        /// Returns the item's ItemClip, or an empty string if the lookup throws.
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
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


        #region 绑定配置表||private void BindDefaultModel()
        private void BindDefaultModel()
        {
            // Fills the public table that the markup reads to list the existing modules.
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelMgtAll();
        }
        #endregion


        #region 绑定帮助类目表||private void BindHPSort()
        private void BindHPSort()
        {
            // Fills the public category table that the markup reads.
            dtHPSort = oHPSortCollection.ListHPSortOrd(0);
        }
        #endregion


        #region 展开帮助类目||public string GetCDSort(int ParentID)
        /// <summary>
        /// Public entry point for the markup; the recursion is done by GetCDSort_s.
        /// </summary>
        public string GetCDSort(int ParentID)
        {
            return GetCDSort_s(ParentID);
        }

        /// <summary>
        /// Builds the tree depth-first: each child row is written out, then its whole subtree
        /// straight after it. The result is a pre-order listing of all descendants of ParentID.
        /// Each row's radio button is named HPSortID, the parameter Page_Load reads.
        /// </summary>
        private string GetCDSort_s(int ParentID)
        {
            #region 声明变量
            string CDSort = "";
            // This local table hides the field of the same name. An empty result ends the
            // recursion at that branch and returns "".
            DataTable dtHPSort = oHPSortCollection.ListHPSortMgt(ParentID);
            #endregion

            #region 展开类目||-----------------------------
            if (dtHPSort.Rows.Count > 0)
            {
                for (int i = 0; i < dtHPSort.Rows.Count; i++)
                {
                    CDSort += "<table><tbody><tr  ><td > ";

                    // The row index i and the row count let GetLevel mark the last sibling
                    // differently.
                    CDSort += GetLevel(dtHPSort.Rows[i]["SortPath"].ToString(), i, dtHPSort.Rows.Count)
                            + "<input id='HPSortID' type='radio'   name='HPSortID' value=" + dtHPSort.Rows[i]["HPSortID"] + " />"
                                + dtHPSort.Rows[i]["SortName"] + "</td>";

                    CDSort += "</td></tr></tbody></table>";

                    // The cast requires HPSortID to be an int column. Recursion depth equals the
                    // depth of the category tree.
                    string StrSon = GetCDSort_s((int)dtHPSort.Rows[i]["HPSortID"]);      // 递归获取子项
                    CDSort += StrSon;
                }
            }
            #endregion
            
            return CDSort;
        }
        #endregion


        #region 获取删除的类||private string GetDelClass(int IsDel)
        /// <summary>
        /// Returns the attribute text class="del" for any nonzero IsDel, and an empty string for 0.
        /// </summary>
        private string GetDelClass(int IsDel)
        {
            if (IsDel != 0)
            {
                return "class=\"del\"";
            }
            else
            {
                return "";
            }

        }
        #endregion


        #region 根据节点返回树形||private string GetLevel(string SortPath, int SortOrder, int SortCount)
        /// <summary>
        /// 根据节点返回树形
        /// </summary>
        /// <param name="SortPath">路径</param>
        /// <param name="SortOrder">目前节点在所有子节点中的排序从0开始</param>
        /// <param name="SortCount">子节点数量从1开始</param>
        /// <returns></returns>
        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            #region 返回树形
            // For example, a SortPath with three comma-separated parts gives TreeCount 1: one
            // block of six non-breaking spaces, then image n_0.gif after the decrement below.
            string CDSortTree = "";              // 分类树形

            // 明细s
            int TreeCount = SortPath.Split(',').Length - 2;

            for (int i = 0; i < TreeCount; i++)
            {
                CDSortTree += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }

            // The image number is one less than the indent count.
            TreeCount--;

            // The last sibling gets tree_n.gif and every other row gets tree.gif.
            if (SortOrder == (SortCount - 1))
            {
                CDSortTree += "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + TreeCount + ".gif' />&nbsp;&nbsp;";
            }
            else
            {
                CDSortTree += "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + TreeCount + ".gif' />&nbsp;&nbsp;";
            }

            #endregion
            
            return CDSortTree;
        }
        #endregion


        #region 判断是不是顶层父类||private bool IsTopLevel(int TableID, string TableName)
        /// <summary>
        /// True when the category's ParentID is 0. It stays true for any other table name and when
        /// the lookup throws.
        /// </summary>
        private bool IsTopLevel(int TableID, string TableName)
        {
            HPSort oHPSort = new HPSort();
            bool TopLevel = true;

            switch (TableName)
            {
                case "HPArticle":                   // 帮助文章
                    try
                    {
                        oHPSort = oHPSortCollection.HPSort(TableID);
                        if(oHPSort.ParentID==0)        
                        {
                            TopLevel = true;
                        }
                        else
                        {
                            TopLevel = false;
                        }
                    }
                    catch
                    {
                    }
                    break;
            }

            return TopLevel;
        }
        #endregion
    }
}
