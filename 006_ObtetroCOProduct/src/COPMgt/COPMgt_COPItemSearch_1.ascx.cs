/*
 * Runs a keyword search over product items within one sort and pages the results. Page_Load needs
 * both COPSortID and SearchKey in the query string, and redirects to a message page if either is
 * absent. It turns the sort ID into a SortPath and the raw key into a query expression. BindList
 * then gets the match count, sets up both pagers and loads one page into dtCOPItem. Afterwards
 * GetCOPCream() loads every COPCream row, so IsCream and GetCOPCream(int) can flag items by ID
 * while the breadcrumb helpers render sort paths.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SysCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPItemSearch_1 : System.Web.UI.UserControl
    {
        protected Obtetro.COProduct.CtrlCOP.CtrlCOP_SysSearch SysSearch1;
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet2;
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet1;

        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPItem = new DataTable();
        /// <summary>
        /// All COPCream rows, loaded once by GetCOPCream(); IsCream and GetCOPCream(int) search
        /// this table in memory instead of querying per item.
        /// </summary>
        DataTable dtCOPCream = new DataTable();

        //本分类名称[Path]
        string SortPath;
        /// <summary>
        /// Raw search text as received; SearchKey holds the rewritten expression that is sent to
        /// the queries.
        /// </summary>
        public string ShowKey;
        string SearchKey;


        protected void Page_Load(object sender, EventArgs e)
        {
            

            if (Request.QueryString["COPSortID"] != null)
            {
                // int.Parse throws on a non-numeric COPSortID; GetSortPath turns 0 into an empty
                // SortPath.
                int COPSortID = int.Parse(Request.QueryString["COPSortID"]);
                SortPath = GetSortPath(COPSortID);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["SearchKey"] != null)
            {
                ShowKey = Request.QueryString["SearchKey"];
                // ChkSearchKey also writes the SearchKey field while working; this assignment
                // replaces that with the final expression.
                SearchKey = ChkSearchKey(ShowKey);

            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);

            }


            // BindList must run after SortPath and SearchKey are set, because both feed the count
            // query and the page query.
            BindList();
            GetCOPCream();
        }
        private string ChkSearchKey(string ShowKey)
        {
            string KeyWord = "";
            // Trimming both ends first means a key like " red " becomes "red" and takes the
            // single-word branch below.
            SearchKey = ShowKey.TrimStart();
            SearchKey = SearchKey.TrimEnd();
            SearchKey = SearchKey.Replace("&nbsp", " ");
            SearchKey = SearchKey.Replace("&nbsp;", " ");


            if (SearchKey.IndexOf(" ") != -1)
            {
                // Each space becomes an OR between quoted terms: red blue becomes "red" or "blue",
                // quotes included.
                KeyWord = "\"" + SearchKey.Replace(" ", "\" or \"") + "\"";
            }
            else
            {
                KeyWord = SearchKey;
            }

            return KeyWord;
        }

        private void BindList()
        {

            int PageSizes = 10;

            COPItemCollection oCOPItemCollection = new COPItemCollection();

            int PageCount = 0;
            try
            {
                // The returned number becomes the pagers' TotalCount, and the page query runs only
                // when it is above 0.
                PageCount = oCOPItemCollection.PageCOPItemSearchMgtCon(SortPath, SearchKey);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "搜索关键字";
                // A failing count query sends the user back to the search page with message 13 and
                // the search-keyword label; the redirect ends the response.
                Response.Redirect("COPItemSearch.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }


            if (PageCount > 0)
            {
                int PageID = 1;
                if (Request.QueryString["P"] != null)
                {
                    // P defaults to 1 and is also stored in Session["P"]; a non-numeric P makes
                    // int.Parse throw.
                    PageID = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageID;
                PageSet1.PageIndex = PageID;
                PageSet1.PageSize = PageSizes;
                PageSet1.PageUrl = "COPItemSearch.aspx";

                PageSet1.TotalCount = PageCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;

                // Both pagers receive identical settings and the full current query string.
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageID;
                PageSet2.PageSize = PageSizes;
                PageSet2.PageUrl = "COPItemSearch.aspx";

                PageSet2.TotalCount = PageCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;

                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                dtCOPItem = oCOPItemCollection.PageCOPItemSearchMgt(SortPath, SearchKey, PageSizes, PageID);
            }
            else
            {
                // With no matches both pagers are hidden and dtCOPItem stays an empty table.
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }


        }



        private string GetSortPath(int COPSortID)
        {
            string SortPath = "";
            if (COPSortID == 0)
            {
                SortPath = "";
            }
            else
            {

                COPSort oCOPSort = new COPSort();
                COPSortCollection oCOPSortCollection = new COPSortCollection();
                try
                {
                    oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                    SortPath = oCOPSort.SortPath;

                }
                catch
                {
                    SortPath = "";
                }

            }
            return SortPath;
        }

        private void GetCOPCream()
        {
            COPCreamCollection oCOPCreamCollection = new COPCreamCollection();

            dtCOPCream = oCOPCreamCollection.COPCreams();
        }

        public byte IsCream(int COPItemID)
        {
            // Only meaningful once GetCOPCream() has filled dtCOPCream during Page_Load; returns 1
            // if any cream row has this item ID, otherwise 0.
            if (dtCOPCream.Select("COPItemID=" + COPItemID, "").Length > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public int GetCOPCream(int COPItemID)
        {
            DataRow[] drCOPCream = dtCOPCream.Select("COPItemID=" + COPItemID, "");
            if (drCOPCream.Length > 0)
            {
                // If several rows share the item ID, only the first row's COPCreamID is returned,
                // cast directly to int.
                return (int)drCOPCream[0]["COPCreamID"];
            }
            else
            {
                return 0;
            }
        }
        public string GetSortNameForPath(string SortPath)
        {
            return GetSortNameForPath_s(SortPath);

        }
        private string GetSortNameForPath_s(string SortPath)
        {
            string SortName = "";

            // Same breadcrumb logic as in COPMgt_COPCreamList_1: expects a non-empty path ending
            // in a comma, skips element 0 and links every level after the first.
            SortPath = SortPath.Remove(SortPath.Length - 1, 1);
            string[] ArraySort = SortPath.Split(',');

            int i = 1;

            while (i < ArraySort.Length)
            {
                if (i == 1)
                {
                    SortName += GetSorName(int.Parse(ArraySort[i]));
                }
                else
                {
                    SortName += "<a href='COPItemList.aspx?COPSortID=" + int.Parse(ArraySort[i]) + "' >" + GetSorName(int.Parse(ArraySort[i])) + "</a>";
                }


                if (i < ArraySort.Length - 1)
                {
                    SortName += " > ";
                }

                i++;

            }
            return SortName;

        }
        public string GetSorName(int COPSortID)
        {
            COPSort oCOPSort = new COPSort();
            COPSortCollection oCOPSortCollection = new COPSortCollection();
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                // HTML-encoded because GetSortNameForPath_s pastes the name into anchor markup; a
                // failed lookup yields an empty name.
                return HttpUtility.HtmlEncode(oCOPSort.SortName);
            }
            catch
            {
                return "";
            }


        }
    }
}
