/*
 * Product detail page for the item whose ID is in query value "I". Page_Load runs its steps in a
 * fixed order. BindCOPItem loads the item and sets COPSortID. BindTitle then uses that sort and
 * the cached sort table to build the breadcrumb and, through GetCOPCache, to load the top-level
 * sort's display settings. Only after that can BindCOPItemAbout use the AboutSize those settings
 * supply.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.SysCode;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SiteGeneral;
using Obtetro.COProduct.CtrlCOP;

namespace Obtetro.COProduct.Product
{
    public class Product_COPItemView : System.Web.UI.Page
    {

        #region ControlStatement
        protected SiteGeneral_SiteHead SiteHead1;
        protected CtrlCOP_SearchHead SearchHead1;
        protected CtrlCOP_TypeMenu TypeMenu1;
        protected CtrlCOP_COPCreamMenu COPCreamMenu1;
        protected SiteGeneral_SiteTail SiteTail1;
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPVersion = new DataTable();
        private COPItem oCOPItem = new COPItem();
        private COPItemCollection oCOPItemCollection = new COPItemCollection();
        public DataTable dtCOPItem = new DataTable();
        public DataTable dtCOPItemNext = new DataTable();
        public DataTable dtCOPItemPrev = new DataTable();
        private COPSort oCOPSort = new COPSort();
        private COPSortCollection oCOPSortCollection = new COPSortCollection();
        private DataTable dtCOPSort = new DataTable();
        #endregion

        #region ParameterStatement
        public int COPItemID;
        public int COPSortID;
        public string SortPath;
        public string PDName;
        public string PDText;
        public DateTime PDDate;
        public string Memo;
        public int IsDel;
        public int ListOrder;
        public string FileExt;
        public string TinyFileExt;
        public Double Price;
        public Double PMPrice;
        public byte IsInquiry;
        public byte ShowMode;
        public byte PageSize;
        public int TitleCut;
        public int IntroCut;
        public byte CreamSize;
        public byte AboutSize;
        public byte IsSearch;
        public string BindImgWidth;
        public byte TimeShowMode;
        public byte TypeMenuMode;
        public byte IsPrice;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without "I" nothing is bound and every field keeps its default; a non-numeric value
            // makes int.Parse throw.
            if (Request.QueryString["I"] != null)
            {
                COPItemID = int.Parse(Request.QueryString["I"]);
                BindCOPItem(COPItemID);
                dtCOPSort = oCOPSortCollection.ListCOPSortCache();
                BindTitle(COPSortID);
                BindCOPItemAbout(COPItemID, COPSortID);
            }
        }

        #region BindCOPItem
        private void BindCOPItem(int COPitemID)
        {
            // The empty catch means a failed lookup leaves COPSortID at 0 and the other fields at
            // their defaults, and the prev/next queries below still run with those values.
            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPitemID);
                COPSortID = oCOPItem.COPSortID;
                SortPath = oCOPItem.SortPath;
                PDName = oCOPItem.PDName;
                PDText = oCOPItem.PDText;
                PDDate = oCOPItem.PDDate;
                Memo = oCOPItem.Memo;
                IsDel = oCOPItem.IsDel;
                ListOrder = oCOPItem.ListOrder;
                FileExt = oCOPItem.FileExt;
                TinyFileExt = oCOPItem.TinyFileExt;
                Price = oCOPItem.Price;
                PMPrice = oCOPItem.PMPrice;
                // Set from the open state that GetServiceOpen returns for service 401, not from
                // the item.
                IsInquiry = GetIsInquiry();
            }
            catch{}
            // These run outside the try, so they run even when the item lookup failed.
            this.dtCOPItemPrev = oCOPItemCollection.TopCOPItemPrev(COPitemID, COPSortID);
            this.dtCOPItemNext = oCOPItemCollection.TopCOPItemNext(COPitemID, COPSortID);
        }
        #endregion

        #region GetIsInquiry
        private byte GetIsInquiry()
        {
            int ServiceCode = 401;
            SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
            return oSiteServiceCollection.GetServiceOpen(ServiceCode);
        }
        #endregion

        #region BindCOPItemAbout
        private void BindCOPItemAbout(int COPItemID, int COPSortID)
        {
            this.dtCOPItem = oCOPItemCollection.TopCOPItemByID(COPItemID, COPSortID, AboutSize);
        }
        #endregion

        #region GetDownUri
        /// <summary>
        /// IsLocal 0 returns DownUri unchanged; any other value adds the "/DownFile/" prefix, so
        /// "a.zip" becomes "/DownFile/a.zip".
        /// </summary>
        public string GetDownUri(byte IsLocal, string DownUri)
        {
            if (IsLocal == 0)
            {
                return DownUri;
            }
            else
            {
                return "/DownFile/" + DownUri;
            }
        }
        #endregion

        #region GetMemo
        public string GetMemo(string Input)
        {
            string Tmp = Input;
            return oStringHelper.FormatString(Tmp, 190, "...");
        }
        #endregion

        #region BindTitle
        private void BindTitle(int COPSortID)
        {
            string SiteTitle = "";
            string SiteLink = "";
            int COPSiteID = 0;
            string SortName = "";
            int ParentId;
            try
            {
                // Looks the sort up in dtCOPSort, which Page_Load must load before this call; this
                // also replaces the SortPath taken from the item.
                oCOPSort = oCOPSortCollection.COPSort(COPSortID, dtCOPSort);
                SortName = oCOPSort.SortName;
                SortPath = oCOPSort.SortPath;
                ParentId = oCOPSort.ParentID;
                // SortPath ends with one separator, which is dropped before splitting. For
                // example, "0,3,7," gives ["0","3","7"]: a non-root sort (ParentID not 0) takes
                // COPSiteID 3 from index 1, while a root sort uses its own ID.
                string[] arrPath = SortPath.Remove(SortPath.Length-1, 1).Split(',');
                if (ParentId != 0)
                {
                    COPSiteID = int.Parse(arrPath[1]);
                }
                else
                {
                    COPSiteID = COPSortID;
                }
                GetCOPCache(COPSiteID);
                // Index 0 is skipped. The first level links to COPIndex.aspx and deeper levels to
                // COPItemList.aspx, each name HTML-encoded. With "0,3,7," this gives two links,
                // for sorts 3 and 7.
                for (int i = 1; i < arrPath.Length; i++)
                {
                    string MyName = HttpUtility.HtmlEncode(oCOPSortCollection.COPSort(int.Parse(arrPath[i]), dtCOPSort).SortName);
                    SiteTitle = MyName;
                    if (i == 1)
                    {
                        SiteLink = SiteLink + " > " + "<a href=\"" + this.ResolveUrl("/COProduct/Product/COPIndex.aspx") + "?S="+arrPath[i]+"\" >"+ MyName + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > " + "<a href=\"" + this.ResolveUrl("/COProduct/Product/COPItemList.aspx") + "?S=" + arrPath[i] + "\" >" + MyName + "</a>";
                    }
                }
            }
            catch { }
            // These lines always run, even after a failed try, so the title is the product name
            // and the breadcrumb ends with it as plain text after any sort links built so far.
            SiteTitle = PDName;
            SiteLink = SiteLink + " > " + PDName;
            this.TypeMenu1.COPSortID = COPSortID;
            this.TypeMenu1.TypeMenuMode = TypeMenuMode;
            this.TypeMenu1.TypeName = SortName;
            this.TypeMenu1.COPSiteID = COPSiteID;
            this.SiteHead1.COPSiteID = COPSiteID;
            this.SiteHead1.COPSortID = COPSortID;
            this.SiteHead1.SiteTitle = SiteTitle;
            this.SiteHead1.SiteLink = SiteLink;
            this.SearchHead1.COPSiteID = COPSiteID;
            // IsSearch and CreamSize come from GetCOPCache. If the try failed before that call,
            // both stay 0 and both controls are hidden.
            if (IsSearch == 0)
            {
                this.SearchHead1.Visible = false;
            }
            this.COPCreamMenu1.COPSortID = COPSortID;
            this.COPCreamMenu1.SortPath = SortPath;
            if (CreamSize == 0)
            {
                this.COPCreamMenu1.Visible = false;
            }
            // TopCon is set even when the menu is hidden.
            this.COPCreamMenu1.TopCon = CreamSize;
        }
        #endregion

        #region GetCOPCache
        /// <summary>
        /// Entries are keyed "COPSort" plus the site ID, for example "COPSort3", and are shared
        /// across requests; on a miss the sort is loaded by ID and stored. Every display setting
        /// then comes from this top-level sort, not from the item's own sort.
        /// </summary>
        private void GetCOPCache(int COPSiteID)
        {
            if (Cache["COPSort" + COPSiteID] != null)
            {
                oCOPSort = (COPSort)Cache["COPSort" + COPSiteID];
            }
            else
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSiteID);
                Cache["COPSort" + COPSiteID] = oCOPSort;
            }
            ShowMode = oCOPSort.ShowMode;
            PageSize = oCOPSort.PageSize;
            TitleCut = oCOPSort.TitleCut;
            IntroCut = oCOPSort.IntroCut;
            CreamSize = oCOPSort.CreamSize;
            AboutSize = oCOPSort.AboutSize;
            IsSearch = oCOPSort.IsSearch;
            BindImgWidth = oCOPSort.BindImgWidth;
            TimeShowMode = oCOPSort.TimeShowMode;
            TypeMenuMode = oCOPSort.TypeMenuMode;
            IsPrice = oCOPSort.IsPrice;
        }
        #endregion

        #region GetCOPItemImg
        /// <summary>
        /// Creates its own COPItemCollection on each call and always passes 0 as the fourth
        /// argument.
        /// </summary>
        public string GetCOPItemImg(int COPItemID, string ImgExt, byte ImgMode)
        {
            COPItemCollection oCOPItemCollection = new COPItemCollection();
            return oCOPItemCollection.GetCOPItemImg(COPItemID, ImgExt, ImgMode,0);
        }
        #endregion

    }
}
