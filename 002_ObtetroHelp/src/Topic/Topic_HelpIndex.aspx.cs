/*
 * Help index page for one sort. The sort comes from the S query value or, when S is absent, from
 * the first row of TopHPSortByID, falling back to ID 1. BindTitle builds the breadcrumb and sets
 * up the header, search and side-menu controls. Display settings such as IndexSize, CreamSize and
 * RankSize come from the site's root sort, which is read through the application cache. dtHPSort
 * holds the child sorts, and GetSortHPArticle is public. GetSortHPArticle reads IndexSize, so
 * BindTitle must have run before it is called.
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
    public partial class Topic_HelpIndex : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();
        Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
        Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
        Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();
        public DataTable dtHPSort = new DataTable();
        int HPSortID;
        string SortPath;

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
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["S"] != null)
            {
                // int.Parse throws on a non-numeric S value. Only a missing key falls through to
                // GetHPSiteID.
                HPSortID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                HPSortID = GetHPSiteID();
            }

            BindTitle(HPSortID);
            BindSort(HPSortID);


        }
        void BindSort(int ParentID)
        {
            dtHPSort = oHPSortCollection.ListHPSortOrd(ParentID);
        }

        /// <summary>
        /// Returns the top articles under a path, limited to IndexSize rows. IndexSize stays 0
        /// until BindTitle has read the site settings.
        /// </summary>
        public DataTable GetSortHPArticle(string SortPath)
        {
            return oHPArticleCollection.TopHPArticleByPathOrd(SortPath, IndexSize);
        }
        string GetSortPath(int HPSortID)
        {
            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                return oHPSort.SortPath;
            }
            catch
            {
                return "";
            }

        }
        int GetHPSiteID()
        {
            // Defaults to sort 1 when TopHPSortByID returns no rows.
            int HPSiteID = 1;
            DataTable dtHPSort = oHPSortCollection.TopHPSortByID();
            if (dtHPSort.Rows.Count > 0)
            {
                HPSiteID = (int)dtHPSort.Rows[0]["HPSortID"];
            }
            return HPSiteID;
        }

        /// <summary>
        /// Settings are cached under "HPSort" plus the site ID, and that entry is shared by every
        /// request. The root sort is loaded from the collection only when the entry is absent, so
        /// later edits to it appear only after the entry leaves the cache.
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
                this.SortName = oHPSort.SortName;
                SortPath = oHPSort.SortPath;
                int ParentID = oHPSort.ParentID;
                // Drops the trailing character and splits on commas. For example, ",1,5,12," gives
                // "", "1", "5", "12", so index 1 is the site root.
                string[] InfoPath = SortPath.Remove(SortPath.Length - 1, 1).Split(',');

                // A top-level sort, whose parent is 0, is its own site root.
                if (ParentID != 0)
                {
                    myHPSiteID = int.Parse(InfoPath[1]);
                }
                else
                {
                    myHPSiteID = HPSortID;
                }
                GetHelpCache(myHPSiteID);
                //获取名称导航信息
                for (int i = 1; i < InfoPath.Length; i++)
                {
                    // Each level is looked up again by ID. The title ends up as the name of the
                    // last level.
                    string RootName = GetSortName(int.Parse(InfoPath[i]));
                    SiteTitle = RootName;
                    // The first level links to the index page and deeper levels link to the list
                    // page. For ",1,5,12," that is one index link followed by two list links.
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
            // This runs even when the lookup above failed. In that case the site ID is 0 and the
            // title and link are empty.
            this.SiteHead1.HPSiteID = myHPSiteID;
            this.SiteHead1.HPSortID = HPSortID;
            this.SiteHead1.SiteTitle = SiteTitle;
            this.SiteHead1.SiteLink = SiteLink;
            this.SearchHead1.HPSiteID = myHPSiteID;
            this.HPCreamMenu1.HPSortID = HPSortID;
            this.VoteMenu1.HPSortID = HPSortID;
            // If the settings were never loaded, IsSearch, CreamSize and RankSize stay 0 and all
            // three controls are hidden.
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
    }
}
