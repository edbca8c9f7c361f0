/*
 * Search results page. It reads the key and the sort ID from the query string and rewrites the key
 * into a search expression. It then builds the breadcrumb from the sort's path and runs
 * SearchHPArticleBySort limited to that path. If SearchKey or S is missing, nothing is loaded and
 * dtHPArticle stays empty. BindTitle must run before DoSearch because it fills SortPath and the
 * site settings. DoKeyStyle and intTotalCount are exposed publicly.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.App_Code;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.Topic
{
    public partial class Topic_HelpSearch : System.Web.UI.Page
    {

        public StringHelper oStringHelper = new StringHelper();
        Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
        Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
        public DataTable dtHPArticle = new DataTable();
        int HPSortID;
        string SortPath;
        /// <summary>
        /// Raw key as it came from the query string. SearchKey holds the rewritten form.
        /// </summary>
        public string ShowKey;
        string SearchKey;
        public byte ShowMode;
        public byte IndexSize;
        public byte TitleCut;
        public byte CreamSize;
        public byte RankSize;
        public byte AboutSize;
        public byte IsSearch;
        protected Obtetro.Help.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_SearchHead SearchHead1;
        public int intTotalCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SearchKey"] != null && Request.QueryString["S"] != null)
            {
                ShowKey = Request.QueryString["SearchKey"];
                // A blank key redirects to the message page. Response.Redirect ends the request,
                // so the search below is not reached.
                if (ShowKey.Trim() == "")
                {
                    oStringHelper.MessageID = 14;
                    oStringHelper.MessWord = LanguageHelper.GetLanContent(1013);
                    Response.Redirect("/Help/Message.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                SearchKey = ChkSearchKey(ShowKey);
                HPSortID = int.Parse(Request.QueryString["S"]);

                BindTitle(HPSortID);
                DoSearch(this.SearchKey, this.SortPath);
            }

        }
        /// <summary>
        /// Trims the key and turns "&amp;nbsp" into a space. If spaces remain, each word is quoted
        /// and the words are joined with or, so "a b" becomes "\"a\" or \"b\"". A key without
        /// spaces is returned unchanged.
        /// </summary>
        string ChkSearchKey(string ShowKey)
        {

            string NewSearchKey = "";

            // This writes the SearchKey field as it goes. Page_Load then overwrites the field with
            // the returned expression.
            SearchKey = ShowKey.TrimStart();
            SearchKey = SearchKey.TrimEnd();
            SearchKey = SearchKey.Replace("&nbsp", " ");
            SearchKey = SearchKey.Replace("&nbsp;", " ");
            if (SearchKey.IndexOf(" ") != -1)
            {
                NewSearchKey = "\"" + SearchKey.Replace(" ", "\" or \"") + "\"";
            }
            else
            {
                NewSearchKey = SearchKey;
            }
            return NewSearchKey;
        }
        void BindTitle(int HPSortID)
        {
            //名称导航初始化
            string SiteTitle = "";
            string SiteLink = "";
            int myHPSiteID = 0;
            //开始绑定
            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                SortPath = oHPSort.SortPath;
                int ParentID = oHPSort.ParentID;
                // Drops the trailing character and splits on commas. For example, ",2,7," gives
                // "", "2", "7", so index 1 is the site root and a top-level sort is its own root.
                string[] InfoPath = SortPath.Remove(SortPath.Length - 1, 1).Split(',');

                if (ParentID != 0)
                {
                    myHPSiteID = int.Parse(InfoPath[1]);
                }
                else
                {
                    myHPSiteID = HPSortID;
                }
                // Loads ShowMode, IsSearch and the size settings from the cached root sort.
                // Nothing here depends on them except the IsSearch check below.
                GetHelpCache(myHPSiteID);
                //获取名称导航信息
                for (int i = 1; i < InfoPath.Length; i++)
                {
                    // Each level after the empty first element is looked up by ID. The first level
                    // links to the index page and the rest link to the list page.
                    string RootName = GetSortName(int.Parse(InfoPath[i]));
                    SiteTitle = RootName;
                    if (i == 1)
                    {
                        SiteLink = SiteLink + " > <a href=\"" + this.ResolveUrl("/Help/Topic/HelpIndex.aspx") + "?S=" + InfoPath[i] + "\" >" + RootName + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > <a href=\"" + this.ResolveUrl("/Help/Topic/HelpList.aspx") + "?S=" + InfoPath[i] + "\" >" + RootName + "</a>";
                    }
                }
            }
            catch
            {
            }
            // The rewritten key is HTML-encoded before being joined to the title and breadcrumb.
            // If the sort lookup failed, these contain only the key part.
            SiteTitle = SiteTitle + "-" + HttpUtility.HtmlEncode(this.SearchKey);
            SiteLink = SiteLink + " > " + HttpUtility.HtmlEncode(SearchKey);
            this.SiteHead1.HPSiteID = myHPSiteID;
            this.SiteHead1.HPSortID = HPSortID;
            this.SiteHead1.SiteTitle = SiteTitle;
            this.SiteHead1.SiteLink = SiteLink;
            this.SearchHead1.HPSiteID = myHPSiteID;
            // IsSearch stays 0 when the settings were never read, which hides the search header.
            if (IsSearch == 0)
            {
                this.SearchHead1.Visible = false;
            }
        }
        string GetSortName(int HPSortID)
        {
            Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
            Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                return oHPSort.SortName;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Searches within SortPath. If BindTitle could not load the sort, SortPath has never been
        /// assigned.
        /// </summary>
        void DoSearch(string SearchKey, string SortPath)
        {
            Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();
            try
            {
                dtHPArticle = oHPArticleCollection.SearchHPArticleBySort(SortPath, SearchKey);
            }
            catch
            {
                // On failure this redirects to HelpSearch.aspx with message ID 13. The redirect
                // ends the request, so the row count below runs only after a successful search.
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = LanguageHelper.GetLanContent(1013);
                Response.Redirect("HelpSearch.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            intTotalCount = dtHPArticle.Rows.Count;
        }
        /// <summary>
        /// Reads the root sort's settings from the cache entry "HPSort" plus the site ID, filling
        /// the entry on a miss. Other pages use the same key, so they share one cached object per
        /// site.
        /// </summary>
        void GetHelpCache(int HPSiteID)
        {

            if (Cache["HPSort" + HPSiteID] != null)
            {
                oHPSort = (HPSort)Cache["HPSort" + HPSiteID];
            }
            else
            {
                oHPSort = oHPSortCollection.HPSort(HPSiteID);
                Cache["HPSort" + HPSiteID] = oHPSort;
            }
            ShowMode = oHPSort.ShowMode;
            IndexSize = oHPSort.IndexSize;
            TitleCut = oHPSort.TitleCut;
            CreamSize = oHPSort.CreamSize;
            RankSize = oHPSort.RankSize;
            AboutSize = oHPSort.AboutSize;
            IsSearch = oHPSort.IsSearch;
        }

        /// <summary>
        /// Wraps each exact, case-sensitive occurrence of SearchKey in red font tags, with the key
        /// HTML-encoded inside the tags.
        /// </summary>
        public string DoKeyStyle(string Input)
        {
            return Input.Replace(SearchKey, "<font color=red >" + HttpUtility.HtmlEncode(SearchKey) + "</font>");
        }
    }
}
