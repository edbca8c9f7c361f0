/*
 * Shows one page of products for a sort taken from the S query value, or for the first sort that
 * TopCOPSortByID returns when S is absent. Page_Load loads the sort table first. BindTitle then
 * resolves the sort's path, loads the display settings of its top-level ancestor through
 * GetCOPCache, builds the breadcrumb and configures the header, menu, search and list controls.
 * BindCOPItemList runs last because it reads the SortPath and PageSize fields that BindTitle
 * leaves behind; it counts the sort's items, caching that count, and binds only the requested
 * page.
 */
using System;
using System.Data;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.CtrlCOP;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SiteGeneral;

namespace Obtetro.COProduct.Product
{
    public class Product_COPIndex : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPItem = new DataTable();

        COPSort oCOPSort = new COPSort();
        COPSortCollection oCOPSortCollection = new COPSortCollection();

        protected SiteGeneral_SiteHead SiteHead1;
        protected CtrlCOP_ListTemplate ListTemplate1;
        protected SiteGeneral_PageTool PageTool1;
        protected CtrlCOP_SearchHead SearchHead1;
        protected CtrlCOP_TypeMenu TypeMenu1;
        protected CtrlCOP_COPCreamMenu COPCreamMenu1;
        protected SiteGeneral_SiteTail SiteTail1;

        private int COPSortID;
        /// <summary>
        /// Comma-separated ancestor path of the current sort, set in BindTitle; it filters both
        /// item queries and forms part of the count's cache key.
        /// </summary>
        private string SortPath;

        /// <summary>
        /// Sort table from ListCOPSortCache, passed along with each COPSort lookup in BindTitle.
        /// </summary>
        private DataTable dtCOPSort = new DataTable();

        public string SortName;

        /// <summary>
        /// Display settings copied by GetCOPCache from the top-level sort's record; if BindTitle
        /// fails before that call they keep their defaults of zero or null, so PageSize would stay
        /// 0.
        /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            //检查参数
            if (Request.QueryString["S"] != null)
            {
                // int.Parse throws on a non-numeric S, and nothing in Page_Load catches it.
                COPSortID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                COPSortID = GetCOPSiteID();
            }
            dtCOPSort = oCOPSortCollection.ListCOPSortCache();
            BindTitle(COPSortID);
            // Must follow BindTitle, which sets the SortPath and PageSize used for counting and
            // paging.
            BindCOPItemList();
        }
        /// <summary>
        /// 绑定文章预览列表
        /// </summary>
        private void BindCOPItemList()
        {
            // Builds the pager and binds one page of items, using the SortPath and PageSize fields
            // set earlier by BindTitle.
            COPItemCollection CollCOPItem = new COPItemCollection();
            int TotalCont = 0;
            //从缓存读取参数，如果参数不存在则重新计算
            if (Cache["TtlCon" + SiteHelper.GetSiteBasic(5) + "_" + SortPath] != null)
            {
                TotalCont = (int)Cache["TtlCon" + SiteHelper.GetSiteBasic(5) + "_" + SortPath];
            }
            else
            {
                //获取得到的信息
                TotalCont = CollCOPItem.PageCOPItemByPathCon(SortPath);
                Cache["TtlCon" + SiteHelper.GetSiteBasic(5) + "_" + SortPath] = TotalCont;
            }
            // With a count of zero the pager is hidden and no item data is given to the list
            // control here.
            if (TotalCont > 0)
            {
                int PageParam = 1;
                //检查参数
                if (Request.QueryString["P"] != null)
                {
                    // A non-numeric P makes int.Parse throw; there is no range check, so any page
                    // number is passed on as given.
                    PageParam = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageParam;
                //参数传递
                PageTool1.PageIndex = PageParam;
                PageTool1.PageSize = PageSize;
                PageTool1.PageUrl = "/COProduct/Product/COPIndex.aspx";
                PageTool1.TotalCount = TotalCont;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                // The pager receives the whole current query string, including S, next to the
                // fixed page URL above.
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;
                //绑定该页的数据
                ListTemplate1.dtCOPItem = CollCOPItem.PageCOPItemByPath(SortPath, PageSize, PageParam);
            }
            else
            {
                PageTool1.Visible = false;
            }
        }
        /// <summary>
        /// 获取第一个栏目的SortID
        /// </summary>

        private int GetCOPSiteID()
        {
            // Defaults to 1 when TopCOPSortByID returns no rows; otherwise takes COPSortID from
            // the first row.
            int COPSiteID = 1;
            DataTable dtSort = oCOPSortCollection.TopCOPSortByID();
            if (dtSort.Rows.Count > 0)
            {
                COPSiteID = (int)dtSort.Rows[0]["COPSortID"];
            }
            return COPSiteID;
        }
        /// <summary>
        /// 绑定标题列表
        /// </summary>

        private void BindTitle(int COPSortID) //取父栏目
        {
            // Looks up the sort, derives its top-level id from the sort path, loads settings for
            // that id, then hands ids, names, links and settings to the child controls.
            string PageTitle = "";
            string SitePath = "";
            string SiteLink = "";
            int COPSiteID = 0;
            //取各栏目相关参数
            int ParentID;

            try
            {
                // The sort's own name and path are read here, before GetCOPCache replaces oCOPSort
                // with the top-level record.
                oCOPSort = oCOPSortCollection.COPSort(COPSortID,dtCOPSort);
                SortName = oCOPSort.SortName;
                SortPath = oCOPSort.SortPath;
                ParentID = oCOPSort.ParentID;
                SitePath = oCOPSort.SortPath;

                //取父栏目的路径
                string TdPath = SitePath.Remove(SitePath.Length - 1, 1);
                char[] str = { ',' };
                string[] TdPaths = TdPath.Split(str);
                //如果是父类就选择，如果不是父类就取最顶层的SortID
                if (ParentID != 0)
                {
                    COPSiteID = int.Parse(TdPaths[1]);
                }
                else
                {
                    COPSiteID = COPSortID;
                }
                GetCOPCache(COPSiteID);
                //获取导航
                for (int i = 1; i < TdPaths.Length; i++)
                {
                    string GetSortName = Server.HtmlEncode(oCOPSortCollection.COPSort(int.Parse(TdPaths[i]),dtCOPSort).SortName);
                    PageTitle = GetSortName;
                    if (i == 1)
                    {
                        SiteLink = SiteLink + " > <a href=\"" + this.ResolveUrl("/COProduct/Product/COPIndex.aspx") + "?S=" + TdPaths[i] + "\" >" + GetSortName + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > <a href=\"" + this.ResolveUrl("/COProduct/Product/COPItemList.aspx") + "?S=" + TdPaths[i] + "\" >" + GetSortName + "</a>";
                    }
                }
            }
            catch
            {
            }
            TypeMenu1.COPSortID = COPSortID;
            TypeMenu1.TypeMenuMode = TypeMenuMode;
            TypeMenu1.TypeName = SortName;
            TypeMenu1.COPSiteID = COPSiteID;

            ListTemplate1.ShowMode = ShowMode;
            ListTemplate1.BindImgWidth = BindImgWidth;
            ListTemplate1.IntroCut = IntroCut;
            ListTemplate1.TitleCut = TitleCut;
            ListTemplate1.TimeShowMode = TimeShowMode;
            ListTemplate1.IsPrice = IsPrice;

            SiteHead1.COPSiteID = COPSiteID;
            SiteHead1.COPSortID = COPSortID;
            SiteHead1.SiteTitle = PageTitle;
            SiteHead1.SiteLink = SiteLink;
            SearchHead1.COPSiteID = COPSiteID;
            // IsSearch 0 hides the search header, and CreamSize 0 hides the cream menu, though
            // TopCon is set either way.
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }
            COPCreamMenu1.COPSortID = COPSortID;
            COPCreamMenu1.SortPath = SortPath;
            if (CreamSize == 0)
            {
                COPCreamMenu1.Visible = false;
            }
            COPCreamMenu1.TopCon = CreamSize;
        }
        /// <summary>
        /// 根据SiteID来获取缓存
        /// </summary>
        private void GetCOPCache(int COPSiteID)
        {
            // Takes a sort record from the application cache under "COPSort" plus the id, loading
            // and storing it on a miss, then copies its eleven display fields into this page's
            // public fields.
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
    }
}
