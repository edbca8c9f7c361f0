/*
 * Adds site menu entries for news categories. The posted NWSortID may hold several comma-separated
 * IDs, and each one goes through DoTableAdd. DoTableAdd names the entry after the category, links
 * it to the index or the list page depending on whether the category has a parent, and saves it
 * through the shared oSiteMenu. After any add, the page redirects to the menu manager; otherwise
 * it fills dtSiteMenu and dtNWSort, and GetNWSort renders the category tree as radio buttons.
 */
using System;
using System.Data;
using Obtetro.News.HelperCode;
using Obtetro.News.BasicMgt;

namespace Obtetro.News.BasicMgt
{
    public class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private App_Code.NWSortCollection oNWSortCollection = new App_Code.NWSortCollection();
        /// <summary>
        /// Reused for every ID in one request, so any field that DoTableAdd does not reset carries
        /// over from the previous entry.
        /// </summary>
        private SysCode.SiteMenu oSiteMenu = new SysCode.SiteMenu();
        private SysCode.SiteMenuCollection oSiteMenuCollection = new SysCode.SiteMenuCollection();
        public DataTable dtSiteMenu = new DataTable();
        public DataTable dtNWSort = new DataTable();


        protected void Page_Load(object sender, System.EventArgs e)
        {
            bool IsPass = false;

            // An empty value adds nothing and falls through to the listing. Each item must parse
            // as an int, or int.Parse throws partway through the loop after the earlier items were
            // already saved.
            if (Request.Params["NWSortID"] != null)//选类
            {
                string NWSortID = Request.Params["NWSortID"];
                if (NWSortID.Length > 0)
                {
                    IsPass = true;
                    string[] aryNWSort = NWSortID.Split(new char[] { ',' });
                    for (int i = 0; i < aryNWSort.Length; i++)
                    {
                        int WebItemID = 3;
                        string TableName = "NWSort";
                        int TableID = int.Parse(aryNWSort[i]);
                        DoTableAdd(WebItemID, TableName, TableID);
                    }
                }
            }

            if (IsPass)
            {
                oStringHelper.MessageID = 51;
                // UpdateID is taken from the shared oSiteMenu, so it reflects the last entry
                // added.
                Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
            }

            BindSiteMenu();

            BindNWSort();

        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {

            string ItemClip = "";
            switch (TableName)
            {
                case "NWSort":
                    oSiteMenu.MenuName = GetMenuName(TableName, TableID);
                    // A category with ParentID 0 links to NWIndex.aspx and any other category to
                    // NewsList.aspx; a failed lookup counts as top level.
                    if (IsTopLevel(TableID, TableName))
                    {
                        oSiteMenu.LinkUrl = "/Topic/NWIndex.aspx?S=" + TableID;
                    }
                    else
                    {
                        oSiteMenu.LinkUrl = "/Topic/NewsList.aspx?S=" + TableID;
                    }

                    //此处表名是 NWSort
                    break;
                default:
                    break;
            }

            try
            {
                oSiteMenu.TargetMode = 0;
                oSiteMenu.TableName = TableName;
                oSiteMenu.WebItemID = WebItemID;
                oSiteMenu.TableID = TableID;
                oSiteMenu.ShowMode = 1;

                // On failure, the catch redirects to the list with message 1, so the remaining IDs
                // are not processed.
                oSiteMenuCollection.Add(ref oSiteMenu);

            }
            catch
            {
                oStringHelper.MessageID = 1;

                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

        }

        /// <summary>
        /// Returns SortName for table NWSort; a failed lookup or any other table name gives an
        /// empty string.
        /// </summary>
        private string GetMenuName(string TableName, int TableID)
        {
            App_Code.NWSort oNWSort = new App_Code.NWSort();
            string MenuName = "";
            switch (TableName)
            {
                case "NWSort":
                    try
                    {
                        oNWSort = oNWSortCollection.NWSort(TableID);
                        MenuName = oNWSort.SortName;
                    }
                    catch { }
                    break;
                default: break;
            }
            return MenuName;
        }

        private string GetItemClip(int WebItemID)
        {
            SysCode.WebItem oWebItem = new SysCode.WebItem();
            SysCode.WebItemCollection oWebItemCollection = new SysCode.WebItemCollection();
            oWebItem = oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }




        private void BindSiteMenu()
        {
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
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
        /// Writes each child category as a one-row table, followed at once by its own descendants,
        /// so the output is in depth-first preorder. It stops when ListNWSortOrd returns no rows
        /// for a parent.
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

                    string GetNext = GetNWSort_s((int)dtNWSort.Rows[i]["NWSortID"]);
                    GetList += GetNext;
                }
            }
            return GetList;
        }

        /// <summary>
        /// Depth is the number of path items minus two. SortPath "0,3,7" gives one six-space indent
        /// and image n_0.gif, and the last of SortCount siblings gets tree_n.gif rather than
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

        /// <summary>
        /// Starts at true and becomes false only when the looked-up category has a non-zero
        /// ParentID.
        /// </summary>
        private bool IsTopLevel(int TableID, string TableName)
        {
            App_Code.NWSort oNWSort = new App_Code.NWSort();
            bool IsTop = true;
            switch (TableName)
            {
                case "NWSort":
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




    }

}
