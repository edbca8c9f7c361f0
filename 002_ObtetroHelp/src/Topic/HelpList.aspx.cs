/*
 * Shows one help category, chosen by the S query parameter, with its breadcrumb, child categories
 * and articles. BindTitle walks the category's sort path to find the top-level site category, then
 * loads that category's display settings through the application cache. It also builds the
 * breadcrumb links and configures the header, search, cream and vote controls. BindSort and
 * GetSortHPArticleAll then fill the public tables dtHPSort and dtHPArticleAll. Without S nothing
 * is bound, and the child controls keep their defaults.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

using Obtetro.Help.App_Code;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.Topic
{
    public partial class Topic_HelpList : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();
        HPArticleCollection oHPArticleCollection = new HPArticleCollection();
        HPSort oHPSort = new HPSort();
        HPSortCollection oHPSortCollection = new HPSortCollection();
        int HPSortID;
        public string SortPath;
        public string SortName;
        public byte ShowMode;
        public byte IndexSize;
        public byte TitleCut;
        public byte CreamSize;
        public byte RankSize;
        public byte AboutSize;
        public byte IsSearch;
        protected Obtetro.Help.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_SearchHead SearchHead1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_HPCreamMenu HPCreamMenu1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_VoteMenu VoteMenu1;

        public DataTable dtHPSort = new DataTable();
        public DataTable dtHPArticleAll = new DataTable();

        private void GetHelpCache(int HPSiteID)
        {
            // Settings are cached per site category under "HPSort" plus its ID. The indexer insert
            // sets no expiry, so the stored object is reused until the cache evicts it.
            if (Cache["HPSort" + HPSiteID] != null)
            {
                oHPSort = (HPSort)Cache["HPSort" + HPSiteID];
            }
            else
            {
                oHPSort = oHPSortCollection.HPSort(HPSiteID);
                Cache["HPSort" + HPSiteID] = oHPSort;
            }
            // Copied into fields so BindTitle can decide which side controls to show.
            ShowMode = oHPSort.ShowMode;
            IndexSize = oHPSort.IndexSize;
            TitleCut = oHPSort.TitleCut;
            CreamSize = oHPSort.CreamSize;
            RankSize = oHPSort.RankSize;
            AboutSize = oHPSort.AboutSize;
            IsSearch = oHPSort.IsSearch;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["S"] != null)
            {
                // int.Parse throws on a non-numeric S, and nothing here catches it.
                HPSortID = int.Parse(Request.QueryString["S"]);
                BindTitle(HPSortID);
                BindSort(HPSortID);
                GetSortHPArticleAll(HPSortID);
            }
        }

        private void BindSort(int ParentID)
        {
            dtHPSort = oHPSortCollection.ListHPSortOrd(ParentID);
        }

        public DataTable GetSortHPArticle(string SortPath)
        {
            return oHPArticleCollection.ListHPArticleBySortOrd(SortPath);
        }

        private void GetSortHPArticleAll(int HPSortID)
        {
            dtHPArticleAll = oHPArticleCollection.ListHPArticleByID(HPSortID);
        }

        private void BindTitle(int HPSortID)
        {
            string strTopTitle = "";
            string strTitle = "";
            int HPSiteID = 0;

            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                this.SortName = oHPSort.SortName;
                string sortPath = oHPSort.SortPath;
                int iParentID = oHPSort.ParentID;
                // The last character is dropped before splitting. For a path "0,3,17," this gives
                // {"0","3","17"}, so a child category takes its site ID 3 from index 1.
                string strSortPath = sortPath.Remove(sortPath.Length - 1, 1);
                string[] stradd = strSortPath.Split(',');
                if (iParentID != 0)
                {
                    HPSiteID = int.Parse(stradd[1]);
                }
                else
                {
                    // A category with ParentID 0 is itself the site category.
                    HPSiteID = HPSortID;
                }
                GetHelpCache(HPSiteID);
                // Index 0 is skipped. In the example, i = 1 links HelpIndex.aspx?S=3, i = 2 links
                // HelpList.aspx?S=17, and strTopTitle ends as the name of category 17.
                for (int i = 1; i < stradd.Length; i++)
                {
                    string HPSortName = GetSortName(int.Parse(stradd[i]));
                    strTopTitle = HPSortName;
                    if (i == 1)
                    {
                        strTitle = strTitle + " > <a href=\"" + this.ResolveUrl("/Help/Topic/HelpIndex.aspx") + "?S=" + stradd[i] + "\" >" + HPSortName + "</a>";
                    }
                    else
                    {
                        strTitle = strTitle + " > <a href=\"" + this.ResolveUrl("/Help/Topic/HelpList.aspx") + "?S=" + stradd[i] + "\" >" + HPSortName + "</a>";
                    }
                }
            }
            catch
            {
            }
            // Any failure above is swallowed. For example, an empty SortPath makes Remove throw,
            // which leaves HPSiteID, IsSearch, CreamSize and RankSize at 0, so the search, cream
            // and vote controls are hidden.
            SiteHead1.HPSiteID = HPSiteID;
            SiteHead1.HPSortID = HPSortID;
            SiteHead1.SiteTitle = strTopTitle;
            SiteHead1.SiteLink = strTitle;
            SearchHead1.HPSiteID = HPSiteID;
            HPCreamMenu1.HPSortID = HPSortID;
            VoteMenu1.HPSortID = HPSortID;
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }
            if (CreamSize == 0)
            {
                HPCreamMenu1.Visible = false;
            }
            HPCreamMenu1.TopCon = CreamSize;
            if (RankSize == 0)
            {
                VoteMenu1.Visible = false;
            }
            VoteMenu1.TopCon = RankSize;
        }

        private string GetSortName(int HPSortID)
        {
            try
            {
                // Overwrites the shared oHPSort, so after BindTitle it holds the last category on
                // the path rather than the cached site settings.
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                return oHPSort.SortName;
            }
            catch
            {
                // A failed lookup gives an empty name, which leaves a link with no text in the
                // breadcrumb.
                return "";
            }
        }
    }
}
