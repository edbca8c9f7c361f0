/*
 * Article view page. It loads the article named by the A query value and fills the caption and
 * body for the markup. It builds the breadcrumb from the article's own sort path and passes the
 * sort and site settings to the header, search, vote and side-menu controls. Settings come from
 * the site root sort through the shared application cache entry. With no A value, or A of 0,
 * nothing is loaded and the fields keep their defaults.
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
    public partial class Topic_HelpView : System.Web.UI.Page
    {
        Obtetro.Help.App_Code.HPArticle oHPArticle = new Obtetro.Help.App_Code.HPArticle();
        Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();
        public StringHelper oStringHelper = new StringHelper();

        Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
        Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
        public DataTable dtHPArticle = new DataTable();
        public int HPArticleID;
        public int HPSortID;
        public int HelpTypeID;
        public string Caption;
        public string Matter;
        string SortPath;

        public byte ShowMode;
        public byte IndexSize;
        public byte TitleCut;

        public byte CreamSize;
        public byte RankSize;
        public int AboutSize;
        public byte IsSearch;
        protected Obtetro.Help.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_SearchHead SearchHead1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_HPCreamMenu HPCreamMenu1;
        protected Obtetro.Help.CtrlHelp.CtrlHelp_VoteMenu VoteMenu1;
        protected Obtetro.Help.AjaxFileInfo.AjaxFileInfo_DoHPVote DoHPVote1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["A"] != null)
            {
                // int.Parse throws on a non-numeric A value.
                HPArticleID = int.Parse(Request.QueryString["A"]);
            }



            if (this.HPArticleID != 0)
            {
                // The vote control receives the article ID only when one was given.
                this.DoHPVote1.HPArticleID = this.HPArticleID;
                BindInfo();
            }


        }
        void BindInfo()
        {
            // There is no try here, so a failed article lookup propagates out of Page_Load.
            oHPArticle = oHPArticleCollection.HPArticle(HPArticleID);
            this.HPSortID = oHPArticle.HPSortID;
            this.Caption = oHPArticle.Caption;
            this.Matter = oHPArticle.Matter;
            this.SortPath = oHPArticle.SortPath;
            // Order matters. BindTitle reads SortPath and Caption set above, and BindHPArticleNext
            // uses AboutSize, which BindTitle sets through GetHelpCache.
            BindTitle(HPSortID);
            BindHPArticleNext(oHPArticle.ListOrder, HPSortID);
        }
        void BindTitle(int HPSortID)
        {
            string SiteTitle = "";
            string SiteLink = "";
            int myHPSiteID = 0;

            // The site ID is always taken from index 1 of the path, including for a top-level
            // sort. For example, ",4," gives "", "4" and site 4.
            string[] InfoPath = this.SortPath.Remove(SortPath.Length - 1, 1).Split(',');
            myHPSiteID = int.Parse(InfoPath[1]);
            GetHelpCache(myHPSiteID);
            // Walks each level after the empty first element. The first level links to the index
            // page and the rest link to the list page. The title ends with the name of the last
            // level.
            for (int i = 1; i < InfoPath.Length; i++)
            {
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
            // The title and the breadcrumb both end with the article caption.
            SiteTitle = SiteTitle + "-" + this.Caption;
            SiteLink = SiteLink + " > " + Caption;

            this.SearchHead1.HPSiteID = myHPSiteID;
            this.SiteHead1.HPSiteID = myHPSiteID;
            this.SiteHead1.HPSortID = HPSortID;
            this.SiteHead1.SiteTitle = SiteTitle;
            this.SiteHead1.SiteLink = SiteLink;
            this.SearchHead1.HPSiteID = myHPSiteID;
            this.HPCreamMenu1.HPSortID = HPSortID;
            this.VoteMenu1.HPSortID = HPSortID;
            // A setting of 0 hides the matching control. The sizes, whether zero or not, are
            // passed on as the menus' row limits.
            if (IsSearch == 0)
            {
                this.SearchHead1.Visible = false;
            }
            if (CreamSize == 0)
            {
                this.HPCreamMenu1.Visible = false;
            }
            this.HPCreamMenu1.TopCon = CreamSize;

            if (RankSize == 0)
            {
                this.VoteMenu1.Visible = false;
            }
            this.VoteMenu1.TopCon = RankSize;
        }
        string GetSortName(int HPSortID)
        {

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
        /// Reads the root sort's settings from the cache entry "HPSort" plus the site ID and fills
        /// the entry on a miss. Here AboutSize is an int, widened from the sort's value.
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
        /// The first parameter receives the article's ListOrder from BindInfo, not its ID. The rows
        /// are limited to AboutSize, which is 0 unless GetHelpCache has already run.
        /// </summary>
        void BindHPArticleNext(int HPArticleID, int HPSortID)
        {
            this.dtHPArticle = oHPArticleCollection.TopHPArticleByID(HPArticleID, HPSortID, this.AboutSize);
        }
    }
}
