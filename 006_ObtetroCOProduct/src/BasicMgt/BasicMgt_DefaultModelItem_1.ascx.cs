/*
 * Adds a content module for a product category and renders the category tree used to choose one.
 * Page_Load first reads ModelPageID, because DoTableAdd copies it into the new model. If a
 * COPSortID arrives, DoTableAdd builds a DefaultModel with fixed display defaults, a name and a
 * "more" link taken from that category, saves it, passes it to COPProcedure.UpdProcedure and
 * redirects. Otherwise the control loads all default models and the top-level categories into
 * public tables. GetCDSort recursively builds HTML rows with a radio button per category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SysCode;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;
///=====================================
///模块管理->内容模块
namespace Obtetro.COProduct.BasicMgt
{
    public class BasicMgt_DefaultModelItem_1 : System.Web.UI.UserControl
    {

        //初始数据
        private int ModelPageID;

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        COPSortCollection oCOPSortCollection = new COPSortCollection();
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        public DataTable dtDefaultModel = new DataTable();
        public DataTable dtCOPSort = new DataTable();

        //页面控制器
        protected void Page_Load(object sender, EventArgs e)
        {

            bool ab = (Request.QueryString["ModelPageID"] != null);
            if ((ab))
            {
                // int.Parse throws on a non-numeric value, so a malformed ID fails the whole page
                // load.
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }
            // Request.Params also covers posted form fields, so submitting a radio button named
            // COPSortID from the tree triggers the add.
            bool a = (Request.Params["COPSortID"] != null);
            if ((a))
            {
                int TableID = int.Parse(Request.Params["COPSortID"]);
                // 4 is the only case handled by DoTableAdd's switch.
                int WebItemID = 4;
                String TableName = "COPItem";
                int COPSortID = TableID;
                DoTableAdd(WebItemID, TableName, COPSortID);
            }


            // Reached only when no redirect happened above.
            BindDefaultModel();
            BindCOPSort();
        }

        //------------增加数据--------------
        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            String MoreUrl = "";
            // For any WebItemID other than 4, ModelName is left unset and MoreUrl stays empty.
            switch (WebItemID)
            {

                //车源
                case 4:
                    oDefaultModel.ModelName = GetModelName(WebItemID, TableID, TableName);
                    // For example, category 12 with ParentID 0 links to COPIndex.aspx?S=12; a
                    // child category links to COPItemList.aspx?S=12.
                    if (IsTopLevel(TableID, TableName))
                        MoreUrl = "/Product/COPIndex.aspx?S=" + TableID;
                    else
                        MoreUrl = "/Product/COPItemList.aspx?S=" + TableID;

                    break;
  


            }
            try
            {
                oDefaultModel.ModelPlace = 3;
                oDefaultModel.ModelWidth = "auto";
                oDefaultModel.ModelHeight = "auto";
                oDefaultModel.ClassType = "";
                oDefaultModel.BindCon = 6;
                oDefaultModel.BindMode = 1;
                oDefaultModel.ShowType = 1;
                oDefaultModel.Style = 0;
                oDefaultModel.CustomText = "";
                oDefaultModel.ModelMode = 4;
                oDefaultModel.ImgLink = "";
                oDefaultModel.ImgExt = "";
                oDefaultModel.IsDel = 0;
                oDefaultModel.ListOrder = 0;
                oDefaultModel.IsTitle = 1;
                oDefaultModel.BindTCut = 56;
                oDefaultModel.BindCCut = 120;
                oDefaultModel.IsMore = 0;
                oDefaultModel.MoreUrl = MoreUrl;//字幕滚动时，填写**更多** 超链接，字符串格式
                oDefaultModel.StyleString = "";//字符串覆盖标记
                oDefaultModel.TableName = TableName;


                oDefaultModel.WebItemID = WebItemID;
                oDefaultModel.TableID = TableID;
                oDefaultModel.BindImg = "";
                oDefaultModel.BindTitle = "";
                oDefaultModel.BindContent = "";
                oDefaultModel.BindLink = "";
                oDefaultModel.BindDate = 1;
                oDefaultModel.BindImgWidth = "35%";
                oDefaultModel.BindUIWidth = "25%";
                oDefaultModel.ModelPageID = ModelPageID;
                //TableColumn 的值在这里赋默认值

                ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
                // Takes the first style row for the web item; if there are none, Rows[0] throws
                // and the catch sets message 1.
                DataTable dtModelStyle = oModelStyleCollection.ListModelStyleByItemNo(WebItemID, 1);
                oDefaultModel.TableColumn = dtModelStyle.Rows[0]["TableColumn"].ToString();
                oDefaultModel.StyleCode = dtModelStyle.Rows[0]["StyleCode"].ToString();


                // The redirect below reads DefaultModelID from this same object after Add.
                oDefaultModelCollection.Add(ref oDefaultModel);
                COPProcedure oCOPProcedure = new COPProcedure();
                oCOPProcedure.UpdProcedure(oDefaultModel);

                // Message 51 is the success code passed to the management page.
                oStringHelper.MessageID = 51;
                Response.Redirect("DefaultModelMgt.aspx?MessageId=" + oStringHelper.MessageID + "&ModelMode=4&UpdateID=" + oDefaultModel.DefaultModelID);
            }
            catch
            {
                //添加数据错误，请重新操作
                oStringHelper.MessageID = 1;
            }
            // Reached with message 1 after a failure in the try block.
            Response.Redirect("DefaultModelItem.aspx?MessageId=" + oStringHelper.MessageID);
        }
        //获取模块名称
        private string GetModelName(int WebItemID, int TableID, string TableName)
        {
            // An empty name is returned when the lookup throws or the table name is not "COPItem".
            COPSort oCOPSort = new COPSort();
            string ModelName = "";
            switch (TableName)
            {
                case "COPItem":
                    try
                    {
                        oCOPSort = oCOPSortCollection.COPSort(TableID);
                        ModelName = oCOPSort.SortName;
                    }
                    catch { }
                    break;
            }
            return ModelName;
        }
        //判断跳转url
        private bool IsTopLevel(int TableID, string TableName)
        {
            COPSort oCOPSort = new COPSort();
            // Starts as true, so a failed lookup or another table name yields the top-level index
            // URL.
            bool  b = true;
            switch (TableName)
            {
                case "COPItem":
                    try
                    {
                        oCOPSort = oCOPSortCollection.COPSort(TableID);
                        if (oCOPSort.ParentID == 0)
                        {
                            b = true;
                        }
                        else
                        {
                            b = false;
                        }
                    }
                    catch { }
                    break;
            }
            return b;
        }
        //获取栏目剪切长度
        private string GetItemClip(int WebItemID)
        {
            // Any exception while loading the web item returns an empty string.
            SysCode.WebItem oItem = new SysCode.WebItem();
            SysCode.WebItemCollection oItemCollection = new SysCode.WebItemCollection();

            try
            {
                oItem = oItemCollection.WebItem(WebItemID);
                return oItem.ItemClip;
            }
            catch
            {
                return "";
            }
        }
        private void BindDefaultModel()
        {
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelMgtAll();
        }


        //根据模块获取栏目
        private void BindCOPSort()
        {
            // Parent 0 lists the top-level categories, matching IsTopLevel's rule that ParentID 0
            // means top level.
            dtCOPSort = oCOPSortCollection.ListCOPSortOrd(0);
        }
        //递归循环栏目树
        public string GetCDSort(int ParentID)
        {
            // Public entry point for the recursive tree builder.
            return GetCDSort_s(ParentID);
        }
        private string GetCDSort_s(int ParentID)
        {
            string strCD = "";
            // Runs one query per node. Recursion stops at categories with no children, so its
            // depth equals the tree depth.
            DataTable dtSort = oCOPSortCollection.ListCOPSortOrd(ParentID);
            if (dtSort.Rows.Count > 0)
            {
                for (int i = 0; i < dtSort.Rows.Count; i++)
                {
                    strCD += "<table><tbody><tr  >" + "<td > ";
                    // Every category gets a radio button named COPSortID, so the selected ID is
                    // posted back to Page_Load. SortName is HTML-encoded, but the numeric ID is
                    // inserted as is.
                    strCD += GetLevel(dtSort.Rows[i]["SortPath"].ToString(), i, dtSort.Rows.Count) + "<input id='COPSortID' type='radio'   name='COPSortID' value=" + dtSort.Rows[i]["COPSortID"] + " />" + HttpUtility.HtmlEncode(Convert.ToString(dtSort.Rows[i]["SortName"])) + "</td>";
                    strCD += "</td>" + "</tr></tbody></table>";

                    // Children are appended directly after their parent, giving depth-first order.
                    // The cast requires COPSortID to be an int column.
                    string str = GetCDSort_s((int)dtSort.Rows[i]["COPSortID"]);
                    strCD += str;
                }
            }
            return strCD;
        }
        //判斷那一層是當前層
        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            string strIndent = "";
            // For example, a SortPath that splits into 3 parts gives Level 1: one block of six
            // spaces, and after the decrement the image n_0.gif.
            int Level = SortPath.Split(',').Length - 2;
            for (int i = 0; i < Level; i++)
            {
                strIndent += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            Level--;
            // The last sibling gets the tree_n.gif connector and the others get tree.gif.
            if (SortOrder == SortCount - 1)
            {
                strIndent = strIndent + "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + Level + ".gif' />&nbsp;&nbsp;";
            }
            else
            {
                strIndent = strIndent + "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + Level + ".gif' />&nbsp;&nbsp;";
            }
            return strIndent;
        }
    }
}
