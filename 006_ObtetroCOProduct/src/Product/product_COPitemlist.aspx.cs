/*
 * Product list page for the sort in query value "S", shown page by page. Page_Load loads the
 * cached sort table, then calls BindTitle. BindTitle sets SortPath and, through GetCOPCache,
 * PageSize and the other display settings of the top-level sort. BindList uses those values to
 * fetch the item count and the requested page, so BindTitle must run first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SiteGeneral;
using Obtetro.COProduct.CtrlCOP;

namespace Obtetro.COProduct.Product
{
    public class Product_COPItemList : System.Web.UI.Page
    {

        #region ControlStatement
        protected SiteGeneral_SiteHead SiteHead1;
        protected CtrlCOP_ListTemplate ListTemplate1;
        protected SiteGeneral_PageTool PageTool1;
        protected CtrlCOP_SearchHead SearchHead1;
        protected CtrlCOP_TypeMenu TypeMenu1;
        protected CtrlCOP_COPCreamMenu COPCreamMenu1;
        protected SiteGeneral_SiteTail SiteTail1;
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPItem = new DataTable();
        private COPSort oCOPSort = new COPSort();
        private COPSortCollection oCOPSortCollection = new COPSortCollection();
        private DataTable dtCOPSort = new DataTable();
        #endregion

        #region ParameterStatement
        private int COPSortID;
        private string SortPath;
        public string SortName;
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
            // A missing "S" redirects to the message page with MessageId 4, and Redirect ends the
            // request, so the code below runs only with a parsed ID. A non-numeric "S" makes
            // int.Parse throw.
            if (Request.QueryString["S"] != null)
            {
                COPSortID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            dtCOPSort = oCOPSortCollection.ListCOPSortCache();
            BindTitle(COPSortID);
            BindList();
        }

        #region BindList
        private void BindList()
        {
            COPItemCollection oCOPItemCollection = new COPItemCollection();
            int TtlCon = 0;
            // The item count for each path is cached under "TtlCon" + GetSiteBasic(5) + "_" +
            // SortPath, so for SortPath "0,3,7," the key ends in "_0,3,7,". Once stored, the count
            // is reused until the cache entry is removed, even if items are added.
            if (Cache["TtlCon"+SiteHelper.GetSiteBasic(5)+"_"+SortPath] != null)
            {
                TtlCon = (int)Cache["TtlCon" + SiteHelper.GetSiteBasic(5) + "_" + SortPath];
            }
            else
            {
                TtlCon = oCOPItemCollection.PageCOPItemByPathCon(SortPath);
                Cache["TtlCon" + SiteHelper.GetSiteBasic(5) + "_" + SortPath] = TtlCon;
            }
            // With no items the pager is hidden and ListTemplate1.dtCOPItem is never set.
            if (TtlCon > 0)
            {
                int Page = 1;
                // P defaults to 1, and a non-numeric value makes int.Parse throw; the page number
                // is also saved in Session["P"].
                if (Request.QueryString["P"] != null)
                {
                    Page = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = Page;
                this.PageTool1.PageIndex = Page;
                this.PageTool1.PageSize = this.PageSize;
                this.PageTool1.PageUrl = "/COProduct/Product/COPItemList.aspx";
                this.PageTool1.TotalCount = TtlCon;
                this.PageTool1.PageStyle = 1;
                this.PageTool1.ShowCount = 10;
                // The pager gets the whole current query string, which includes S, along with the
                // page size, the total and a ShowCount of 10.
                this.PageTool1.PageRequest = Request.QueryString.ToString();
                this.PageTool1.Visible = true;
                // PageSize comes from GetCOPCache, so the number of items on a page follows the
                // top-level sort's setting.
                this.ListTemplate1.dtCOPItem = oCOPItemCollection.PageCOPItemByPath(SortPath, PageSize, Page);
            }
            else
            {
                this.PageTool1.Visible = false;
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
            string MySortName = SiteHelper.GetSiteBasic(6);
            int ParentId;
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID, dtCOPSort);
                SortName = oCOPSort.SortName;
                SortPath = oCOPSort.SortPath;
                ParentId = oCOPSort.ParentID;
                // The trailing separator is dropped before splitting, so "0,3,7," becomes
                // ["0","3","7"]. A non-root sort takes its site ID from index 1 (here 3), and a
                // root sort uses its own ID.
                string[] arrPath = SortPath.Remove(SortPath.Length - 1, 1).Split(',');
                if (ParentId != 0)
                {
                    COPSiteID = int.Parse(arrPath[1]);
                }
                else
                {
                    COPSiteID = COPSortID;
                }
                GetCOPCache(COPSiteID);
                // Index 0 is skipped. SiteTitle ends as the name of the last sort in the path, and
                // only the first level links to COPIndex.aspx.
                for (int i = 1; i < arrPath.Length; i++)
                {
                    string MyName = HttpUtility.HtmlEncode(oCOPSortCollection.COPSort(int.Parse(arrPath[i]), dtCOPSort).SortName);
                    SiteTitle = MyName;
                    if (i == 1)
                    {
                        SiteLink = SiteLink + " > " + "<a href=\"" + this.ResolveUrl("/COProduct/Product/COPIndex.aspx") + "?S=" + arrPath[i] + "\" >" + MyName + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > " + "<a href=\"" + this.ResolveUrl("/COProduct/Product/COPItemList.aspx") + "?S=" + arrPath[i] + "\" >" + MyName + "</a>";
                    }
                }
            }
            catch{}
            // These lines run even after a failed lookup and then pass default values, 0 or null,
            // to the controls.
            this.TypeMenu1.COPSortID = COPSortID;
            this.TypeMenu1.TypeMenuMode = TypeMenuMode;
            this.TypeMenu1.TypeName = SortName;
            this.TypeMenu1.COPSiteID = COPSiteID;
            // ListTemplate1 gets the list display settings that GetCOPCache filled in.
            this.ListTemplate1.ShowMode = ShowMode;
            this.ListTemplate1.BindImgWidth = BindImgWidth;
            this.ListTemplate1.IntroCut = IntroCut;
            this.ListTemplate1.TitleCut = TitleCut;
            this.ListTemplate1.TimeShowMode = TimeShowMode;
            this.ListTemplate1.IsPrice = IsPrice;
            this.SiteHead1.COPSiteID = COPSiteID;
            this.SiteHead1.COPSortID = COPSortID;
            this.SiteHead1.SiteTitle = SiteTitle;
            this.SiteHead1.SiteLink = SiteLink;
            this.SearchHead1.COPSiteID = COPSiteID;
            // Each control is hidden when its setting is 0; TopCon is still assigned.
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
            this.COPCreamMenu1.TopCon = CreamSize;
        }
        #endregion

        #region GetCOPCache
        /// <summary>
        /// Cached for each top-level sort under "COPSort" plus the ID, for example "COPSort3". This
        /// is the same key scheme the product view page uses, so both pages share these entries.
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

    }
}
