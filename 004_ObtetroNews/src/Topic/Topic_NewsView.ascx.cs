/*
 * Renders one public news topic identified by the N query value. Page_Load loads the cached
 * category list, and BindInfo copies the topic into public fields for the markup, redirecting when
 * the topic has a GoUrl. BindTitle resolves the top-level category, and GetNWCache loads that
 * category's display settings. BindTitle then builds the breadcrumb and configures the header,
 * menu, search and highlight controls. Finally, BindInfo loads the previous, next and related
 * topics.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.HelperCode;
using Obtetro.News.App_Code;

namespace Obtetro.News.Topic
{
    public partial class Topic_NewsView : System.Web.UI.Page
    {
        protected SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected CtrlNews.CtrlNews_TypeMenu TypeMenu1;
        protected CtrlNews.CtrlNews_SearchHead SearchHead1;
        protected CtrlNews.CtrlNews_NWCreamMenu NWCreamMenu1;
        public StringHelper oStringHelper = new StringHelper();
        private NWTopic oNWTopic = new NWTopic();
        private NWTopicCollection oNWTopicCollection = new NWTopicCollection();
        public DataTable dtNWTopicPrev = new DataTable();
        public DataTable dtNWTopicNext = new DataTable();
        public DataTable dtNWTopic = new DataTable();


        /// <summary>
        /// The public fields below are copies of the loaded topic, read by the markup.
        /// </summary>
        public int NWTopicID;
        public int NWSortID;
        public string SortPath;
        public string Caption;
        public string VCaption;
        public string Intro;
        public string Matter;
        public string VMatter;
        public int UserInfoID;
        public DateTime PostTime;
        public string ImgExt;
        public string Author;
        public string ComeFrom;
        public byte Status;
        public string TAG;
        public int BrowseCon;
        public string GoUrl;
        public int ListOrder;
        public int IsDel;

        /// <summary>
        /// Display settings filled by GetNWCache from the top-level category.
        /// </summary>
        public int TitleCut;
        public int IntroCut;
        public byte CreamSize;
        public byte AboutSize;
        public byte IsSearch;
        public string BindImgWidth;
        public byte TimeShowMode;
        public byte TypeMenuMode;

        private NWSort oNWSort = new NWSort();
        private NWSortCollection oNWSortCollection = new NWSortCollection();
        private DataTable dtNWSort = new DataTable();

        private void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["N"] != null)
            {
                NWTopicID = int.Parse(Request.QueryString["N"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect ends the request, so N is always set past this point.
                Response.Redirect("/News/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Lookup table passed to the NWSort(id, table) calls in BindTitle.
            dtNWSort = oNWSortCollection.ListNWSortCache();
            BindInfo();
        }

        //來取得主題
        private void BindInfo()
        {
            //主題
            oNWTopic = oNWTopicCollection.NWTopic(NWTopicID);

            NWSortID = oNWTopic.NWSortID;
            SortPath = oNWTopic.SortPath;
            Caption = oNWTopic.Caption;
            VCaption = oNWTopic.VCaption;
            Intro = oNWTopic.Intro;
            Matter = oNWTopic.Matter;
            VMatter = oNWTopic.VMatter;
            UserInfoID = oNWTopic.UserInfoID;
            PostTime = oNWTopic.PostTime;
            ImgExt = oNWTopic.ImgExt;
            Author = oNWTopic.Author;
            ComeFrom = oNWTopic.ComeFrom;
            Status = oNWTopic.Status;
            TAG = oNWTopic.TAG;
            BrowseCon = oNWTopic.BrowseCon;
            GoUrl = oNWTopic.GoUrl;
            ListOrder = oNWTopic.ListOrder;
            IsDel = oNWTopic.IsDel;

            // A topic with a GoUrl is never rendered here; the request is redirected to that URL.
            if (GoUrl.Length > 0)
            {
                Response.Redirect(GoUrl);
            }

            // Must run before the related-topic query below, because it fills AboutSize through
            // GetNWCache.
            BindTitle(NWSortID);

            //上一則
            dtNWTopicPrev = oNWTopicCollection.TopNWTopicPrev(NWTopicID, NWSortID);

            //下一則
            dtNWTopicNext = oNWTopicCollection.TopNWTopicNext(NWTopicID, NWSortID);

            //關於
            dtNWTopic = oNWTopicCollection.TopNWTopicAbout(NWTopicID, NWSortID,AboutSize);
        }
        
        //取得最上層ID
        private void BindTitle(int NWSortID)
        {
            string TitleStr = "";
            string LinkStr = "";
            int NWSiteID = 0;

            string TypeName = "";
            try
            {
                oNWSort = oNWSortCollection.NWSort(NWSortID, dtNWSort);
                TypeName = oNWSort.SortName;
                int ParentID = oNWSort.ParentID;

                // Drops the trailing separator and splits, so "0,2,9," gives ["0","2","9"]. Index
                // 0 is never used.
                string[] RelateSortPathArray = SortPath.Remove(SortPath.Length - 1, 1).Split(',');
                


                if (ParentID != 0)
                {
                    // For a child category, index 1 of the path is the top-level category whose
                    // settings apply.
                    NWSiteID = int.Parse(RelateSortPathArray[1]);
                }
                else
                {
                    NWSiteID = NWSortID;

                }
                GetNWCache(NWSiteID);

                // The first crumb links to NWIndex.aspx and deeper ones to NewsList.aspx. For
                // "0,2,9," this gives "> 2's name" with S=2 and "> 9's name" with S=9.
                for (int i = 1; i < RelateSortPathArray.Length; i++)
                {
                    string SortName = oNWSortCollection.NWSort(int.Parse(RelateSortPathArray[i]),dtNWSort).SortName;
                    if (i == 1)
                    {
                        LinkStr = LinkStr + " > <a href=\"" + ResolveUrl("/News/Topic/NWIndex.aspx") + "?S=" + RelateSortPathArray[i] + "\" >" + SortName + "</a>";
                    }
                    else
                    {
                        LinkStr = LinkStr + " > <a href=\"" + ResolveUrl("/News/Topic/NewsList.aspx") + "?S=" + RelateSortPathArray[i] + "\" >" + SortName + "</a>";
                    }
                }

            }
            catch { }

            // Runs even if the block above failed, so the title and last crumb always end with the
            // caption.
            TitleStr = TitleStr + Caption;
            LinkStr = LinkStr + " > " + Caption;


            TypeMenu1.TypeName = TypeName;
            TypeMenu1.TypeMenuMode = TypeMenuMode;

            TypeMenu1.NWSiteID = NWSiteID;
            TypeMenu1.NWSortID = NWSortID;

            SiteHead1.NWSiteID = NWSiteID;

            SiteHead1.NWSortID = NWSortID;
            SiteHead1.SiteTitle = TitleStr;
            SiteHead1.SiteLink = LinkStr;

            SearchHead1.NWSiteID = NWSiteID;
            // Only the value 0 hides the search box. This includes the default when the settings
            // never loaded.
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }

            NWCreamMenu1.NWSortID = NWSortID;
            NWCreamMenu1.SortPath = SortPath;

            // A zero highlight count hides the menu, but TopCon is still set.
            if (CreamSize == 0)
            {
                NWCreamMenu1.Visible = false;
            }

            NWCreamMenu1.TopCon = CreamSize;
        }

        //取得專區Cache
        private void GetNWCache(int NWSiteID)
        {
            // Settings are cached per top-level category under "NWSort" plus its ID, so later
            // views skip the database lookup.
            if (Cache["NWSort" + NWSiteID] != null)
            {
                oNWSort = (NWSort)Cache["NWSort" + NWSiteID];
            }
            else
            {
                oNWSort = oNWSortCollection.NWSort(NWSiteID);
                Cache["NWSort" + NWSiteID] = oNWSort;
            }

            //主題標題字數 簡介字數 精華數
            TitleCut = oNWSort.TitleCut;
            IntroCut = oNWSort.IntroCut;
            CreamSize = oNWSort.CreamSize;

            //相關數量 1為顯示全部 2為依類別 3為標題
            AboutSize = oNWSort.AboutSize;

            //是否查詢 1.是 2.否
            IsSearch = oNWSort.IsSearch;
            BindImgWidth = oNWSort.BindImgWidth;

            //時間格式 1.MM/dd 2.MM月dd日  3.yy/MM/dd 4.yy年MM月dd 
            TimeShowMode = oNWSort.TimeShowMode;
            //類別選單格式 0.不秀 1.模式1 2.模式2
            TypeMenuMode = oNWSort.TypeMenuMode;

        }
    }
}
