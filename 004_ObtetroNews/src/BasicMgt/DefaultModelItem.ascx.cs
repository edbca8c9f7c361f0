/*
 * Adds a default display model for a news category chosen from a tree of radio buttons, and lists
 * the existing models and categories. Page_Load reads ModelPageID. When a category ID is posted,
 * it passes that ID to DoTableAdd. DoTableAdd looks up the category's name and level, fills the
 * shared oDefaultModel with fixed layout values plus the first matching model style, saves it,
 * refreshes a procedure from it and redirects. When no category is posted, the request only fills
 * dtDefaultModel and dtNWSort. GetNWSort builds the tree HTML recursively from the category table,
 * and GetLevel supplies the indentation and connector images.
 */
using System;
using System.Data;
using Obtetro.News.HelperCode;
using Obtetro.News.SysCode;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.News.BasicMgt
{
    public class BasicMgt_DefaultModelItem_1 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Stays zero unless the query string supplies it; DoTableAdd copies it into the saved
        /// model.
        /// </summary>
        private int ModelPageID;
        public StringHelper oStringHelper = new StringHelper();
        private App_Code.NWSortCollection oNWSortCollection = new App_Code.NWSortCollection();
        /// <summary>
        /// A single model instance shared by DoTableAdd and the Add call, which takes it by ref.
        /// </summary>
        private DefaultModel oDefaultModel = new DefaultModel();
        private DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        public DataTable dtDefaultModel = new DataTable();
        public DataTable dtNWSort = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Read before DoTableAdd runs, because that method stores ModelPageID on the new
            // model; a non-numeric value makes int.Parse throw.
            if (Request.QueryString["ModelPageID"] != null)
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);

            }

            //请选择子栏目进行填充
            if (Request.Params["NWSortID"] != null)
            {
                int NWSortID = int.Parse(Request.Params["NWSortID"]);

                // Web item 3 is the only case DoTableAdd handles; any other value leaves ModelName
                // and MoreUrl unset.
                int WebItemID = 3;
                string TableName = "NWTopic";
                int TableID = NWSortID;
                DoTableAdd(WebItemID, TableName, TableID);

            }


            // Reached only when no category was posted, because DoTableAdd finishes with a
            // redirect.
            BindDefaultModel();

            BindNWSort();

        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            string ItemClip = "";
            string MoreUrl = "";
            int EnumValue = WebItemID;
            switch (EnumValue)
            {
                case 3:
                    oDefaultModel.ModelName = GetModelName(WebItemID, TableID, TableName);
                    // Top-level categories link to the section index page and nested ones to the
                    // news list, both keyed by the category ID in S.
                    if (IsTopLevel(TableID, TableName))
                    {
                        MoreUrl = "/Topic/NWIndex.aspx?S=" + TableID;
                    }
                    else
                    {
                        MoreUrl = "/Topic/NewsList.aspx?S=" + TableID;
                    }
                    break;
                default: break;
            }



            try
            {
                //其余的模版数据有SQL语句进行添加
                oDefaultModel.ModelPlace = 3;
                oDefaultModel.ModelWidth = "auto";
                oDefaultModel.ModelHeight = "auto";
                oDefaultModel.ClassType = "";
                oDefaultModel.BindCon = 6;
                oDefaultModel.BindMode = 1;
                oDefaultModel.ShowType = 1;//列表
                oDefaultModel.Style = 0;//图文
                oDefaultModel.CustomText = "";
                oDefaultModel.ModelMode = 4;
                oDefaultModel.ImgLink = "";
                oDefaultModel.ImgExt = "";
                oDefaultModel.IsDel = 0;
                oDefaultModel.ListOrder = 0;
                oDefaultModel.IsTitle = 1;//显示标题
                oDefaultModel.BindTCut = 56;
                oDefaultModel.BindCCut = 120;
                oDefaultModel.IsMore = 0;
                oDefaultModel.MoreUrl = MoreUrl;
                oDefaultModel.StyleString = "";
                oDefaultModel.TableName = TableName;
                oDefaultModel.WebItemID = WebItemID;
                oDefaultModel.TableID = TableID;
                oDefaultModel.BindImg = "";
                oDefaultModel.BindTitle = "";
                oDefaultModel.BindContent = "";
                oDefaultModel.BindLink = "";
                oDefaultModel.BindDate = 1;
                oDefaultModel.BindImgWidth = "35%";//每5%一个格,所以width可考虑350px/350*100=100%，70px/350*100=20.0%
                oDefaultModel.BindUIWidth = "25%";

                oDefaultModel.ModelPageID = ModelPageID;

                ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
                // Only the first row of this result is used; if the result is empty, Rows[0]
                // throws and the catch sets message 1.
                DataTable dtModelStyle = oModelStyleCollection.ListModelStyleByItemNo(WebItemID, 1);

                ///将默认样式中存储的数据库表列数和模版样式取出来，填充到相应的模版属性字段中去

                oDefaultModel.TableColumn = dtModelStyle.Rows[0]["TableColumn"].ToString();
                oDefaultModel.StyleCode = dtModelStyle.Rows[0]["StyleCode"].ToString();

                // Add must run before UpdProcedure and the redirect, because the redirect carries
                // DefaultModelID as UpdateID.
                oDefaultModelCollection.Add(ref oDefaultModel);

                App_Code.NWProcedure oNWProcedure = new App_Code.NWProcedure();
                oNWProcedure.UpdProcedure(oDefaultModel);

                oStringHelper.MessageID = 51;

                Response.Redirect("DefaultModelMgt.aspx?MessageId=" + oStringHelper.MessageID + "&ModelMode=4&UpdateID=" + oDefaultModel.DefaultModelID);
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("DefaultModelItem.aspx?MessageId=" + oStringHelper.MessageID);

        }

        /// <summary>
        /// Returns the category's SortName for table NWTopic; any lookup failure, or any other
        /// table name, yields an empty string.
        /// </summary>
        private string GetModelName(int WebItemID, int TableID, string TableName)
        {
            App_Code.NWSort oNWSort = new App_Code.NWSort();
            string ModelName = "";
            switch (TableName)
            {
                case "NWTopic":
                    try
                    {
                        oNWSort = oNWSortCollection.NWSort(TableID);
                        ModelName = oNWSort.SortName;
                    }
                    catch { }
                    break;
                default: break;
            }
            return ModelName;
        }

        /// <summary>
        /// Starts at true, so a failed lookup or an unknown table name counts as top level and gets
        /// the index link.
        /// </summary>
        private bool IsTopLevel(int TableID, string TableName)
        {
            App_Code.NWSort oNWSort = new App_Code.NWSort();
            bool IsTop = true;
            switch (TableName)
            {
                case "NWTopic":
                    try
                    {
                        oNWSort = oNWSortCollection.NWSort(TableID);
                        if (oNWSort.ParentID == 0)
                        {
                            IsTop = true;
                        }
                        else
                        {
                            IsTop = false;
                        }
                    }
                    catch { }
                    break;
                default: break;
            }

            return IsTop;
        }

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


        private void BindDefaultModel()
        {
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelMgtAll();
        }

        private void BindNWSort()
        {
            dtNWSort = oNWSortCollection.ListNWSortOrd(0);
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public string GetNWSort(int ParentID)
        {
            return GetNWSort_s(ParentID);
        }

        /// <summary>
        /// Works depth first: each child row is written as its own one-row table and its
        /// descendants are appended right after it, so the listing is in preorder. Recursion stops
        /// when a parent has no children. All radios share the name NWSortID, so one category is
        /// posted per submit.
        /// </summary>
        private string GetNWSort_s(int ParentID)
        {

            string GetList = "";
            DataTable dtNWSort = oNWSortCollection.ListNWSortOrd(ParentID);
            if (dtNWSort.Rows.Count > 0)
            {
                for (int i = 0; i < dtNWSort.Rows.Count; i++)
                {
                    GetList += "<table><tbody><tr  ><td > " + GetLevel(dtNWSort.Rows[i]["SortPath"].ToString(), i, dtNWSort.Rows.Count) + "<input id='NWSortID' type='radio'   name='NWSortID' value=" + dtNWSort.Rows[i]["NWSortID"] + " />" + dtNWSort.Rows[i]["SortName"] + "</td>";

                    GetList += "</td></tr></tbody></table>";

                    // The cast requires the NWSortID column to hold an int.
                    string GetNext = GetNWSort_s((int)dtNWSort.Rows[i]["NWSortID"]);
                    GetList += GetNext;
                }
            }
            return GetList;
        }

        /// <summary>
        /// The indent count is the number of comma-separated path items minus two, with six spaces
        /// per level. For SortPath "0,3,7" that gives three items, one indent and image n_0.gif.
        /// The last sibling, where SortOrder equals SortCount minus one, gets tree_n.gif instead of
        /// tree.gif.
        /// </summary>
        private string GetLevel(String SortPath, int SortOrder, int SortCount)
        {
            string sbLevel = "";
            String[] aryPath = SortPath.Split(new char[] { ',' });
            int GetLevel = aryPath.Length - 2;
            for (int k = 0; k < GetLevel; k++)
            {
                sbLevel += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            GetLevel = GetLevel - 1;
            if (SortOrder == SortCount - 1)
            {
                sbLevel = sbLevel + "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />" + "&nbsp;<img src='/Main/Images/n_" + GetLevel + ".gif' />" + "&nbsp;&nbsp;";
            }
            else
            {
                sbLevel = sbLevel + "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />" + "&nbsp;<img src='/Main/Images/n_" + GetLevel + ".gif' />" + "&nbsp;&nbsp;";
            }
            return sbLevel;

        }
    }

}
