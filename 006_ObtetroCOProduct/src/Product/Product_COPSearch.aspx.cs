/*
 * Searches products by keyword within a sort, acting only when both SearchKey and S are in the
 * query string. A blank key redirects to the message page. Otherwise ChkSearchKey turns the key
 * into a search expression, BindTitle loads the sort path, top-level display settings and
 * breadcrumb, and DoSearch counts matches and binds one page of them. BindTitle must run before
 * DoSearch because it sets SortPath and PageSize, and both methods read the processed SearchKey
 * field. DoKeyStyle and GetMemo are public string helpers for highlighting the key and formatting
 * a summary.
 */
using System;
using System.Data;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.CtrlCOP;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SiteGeneral;

namespace Obtetro.COProduct.Product
{
    public class Product_COPSearch : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPItem = new DataTable();

        COPSort oCOPSort = new COPSort();
        COPSortCollection oCOPSortCollection = new COPSortCollection();

        protected SiteGeneral_SiteHead SiteHead1;
        protected CtrlCOP_ListTemplate ListTemplate1;
        protected SiteGeneral_PageTool PageTool1;
        protected CtrlCOP_SearchHead SearchHead1;
        protected SiteGeneral_SiteTail SiteTail1;

        /// <summary>
        /// ShowKey holds the raw query value; SearchKey holds the expression built by ChkSearchKey,
        /// which the queries, title and highlighting use.
        /// </summary>
        public string ShowKey;
        private string SearchKey;
        private int COPSortID;
        private string SortPath;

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

        /// <summary>
        /// Match count from PageCOPItemSearchCon; it stays 0 if the count is never obtained.
        /// </summary>
        public int intTotalCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            //检查参数
            if ((Request.QueryString["SearchKey"] != null) && (Request.QueryString["S"] != null))
            {
                ShowKey = Request.QueryString["SearchKey"];   //关键字
                // A key that is empty after trimming redirects with MessageId 14 and the
                // LanguageHelper text; Response.Redirect ends the request, so the search never
                // runs.
                if (ShowKey.Trim() == "")
                {
                    oStringHelper.MessageID = 14; //搜索内容为必填项
                    oStringHelper.MessWord = LanguageHelper.GetLanContent(1013);
                    Response.Redirect("/COProduct/Message.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                // ChkSearchKey also writes intermediate values into the SearchKey field; this
                // assignment replaces them with the final expression.
                SearchKey = ChkSearchKey(ShowKey);
                // int.Parse throws on a non-numeric S.
                COPSortID = int.Parse(Request.QueryString["S"]);
                BindTitle(COPSortID);
                DoSearch(SearchKey); //搜索
            }
        }

        private string ChkSearchKey(string ShowKey)
        {
            // Trims the key, turns "&nbsp;" and "&nbsp" into spaces, and if a space remains quotes
            // each space-separated part and joins the parts with or. For example, "red shoe"
            // becomes "red" or "shoe", each word in double quotes, and "red" stays red. Two spaces
            // in a row produce an empty quoted term between them.
            string KeyWord = "";
            //去掉前后以免出错
            SearchKey = ShowKey.TrimStart();
            SearchKey = SearchKey.TrimEnd();
            //去掉默认的空格
            SearchKey = SearchKey.Replace("&nbsp;", " ");
            SearchKey = SearchKey.Replace("&nbsp"," ");
            if (SearchKey.IndexOf(" ") != -1)
            {
                //包含空格
                KeyWord = "\"" + SearchKey.Replace(" ", "\" or \"") + "\"";
            }
            else
            {
                //没有空格
                KeyWord = SearchKey;
            }
            return KeyWord;
        }
        /// <summary>
        /// 按照关键字搜索
        /// </summary>
        /// <param name="SearchResult">关键字</param>
        private void DoSearch(string SearchResult)
        {
            // Reads the key from the SearchKey field and the sort from SortPath, both of which
            // must be set before this is called.
            COPItemCollection CollCOPItem = new COPItemCollection();
            //获取得到的信息
            try
            {
                // If counting throws, the visitor is sent back to COPSearch.aspx with MessageId
                // 13, and the redirect ends the request before the paging below.
                intTotalCount = CollCOPItem.PageCOPItemSearchCon(SortPath, SearchKey);
            }
            catch
            {
                oStringHelper.MessageID = 13; //不符合命名规则
                oStringHelper.MessWord = LanguageHelper.GetLanContent(1013);
                Response.Redirect("COPSearch.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            // With no matches the pager is hidden and no data is given to the list.
            if (intTotalCount > 0)
            {
                int PageParam = 1;
                //检查参数
                if (Request.QueryString["P"] != null)
                {
                    // A non-numeric P makes int.Parse throw; any page number is passed on without
                    // a range check.
                    PageParam = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageParam;
                //参数传递
                PageTool1.PageIndex = PageParam;
                PageTool1.PageSize = PageSize;
                PageTool1.PageUrl = "COPSearch.aspx";
                PageTool1.TotalCount = intTotalCount;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                // The query string given to the pager includes SearchKey and S as well as P.
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;
                //绑定该页的数据
                ListTemplate1.dtCOPItem = CollCOPItem.PageCOPItemSearch(SortPath, SearchKey, PageSize, PageParam);
            }
            else
            {
                PageTool1.Visible = false;
            }
        }
        /// <summary>
        /// 文字风格处理函数
        /// </summary>
        public string DoKeyStyle(string Input)
        {
            // Wraps every case-sensitive occurrence of the processed SearchKey in a red font tag;
            // with key red, "red car" becomes "<font color=red >red</font> car". For a multi-word
            // key only the whole quoted expression is matched.
            return Input.Replace(SearchKey, "<font color=red >" + SearchKey + "</font>");
        }
        /// <summary>
        /// 简介格式处理
        /// </summary>
        public string GetMemo(string Input)
        {
            string Memo = Input;
            // Passes the input to FormatString with the limit 190 and the suffix "...".
            return oStringHelper.FormatString(Memo, 190, "...");
        }
        /// <summary>
        /// 绑定标题列表
        /// </summary>

        private void BindTitle(int COPSortID) //取父栏目
        {
            // Uses the COPSort overload without a sort table, sets SortPath for DoSearch, and
            // builds a breadcrumb ending with the search key.
            string PageTitle = "";
            string SitePath = "";
            string SiteLink = "";
            int COPSiteID = 0;
            //取各栏目相关参数
            int ParentID;
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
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
                    if (i == 1)
                    {
                        COPSiteID = int.Parse(TdPaths[i]);
                        // GetSortName returns the encoded name, or "" on failure; it overwrites
                        // oCOPSort, but the settings were already copied by GetCOPCache.
                        SiteLink = SiteLink + " > <a href='" + this.ResolveUrl("/COProduct/Product/COPIndex.aspx") + "?S=" + TdPaths[i] + "' >" + GetSortName(int.Parse(TdPaths[i])) + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > <a href='" + this.ResolveUrl("/COProduct/Product/COPItemList.aspx") + "?S=" + TdPaths[i] + "' >" + GetSortName(int.Parse(TdPaths[i])) + "</a>";
                    }
                }
            }
            catch
            {
            }
            // PageTitle is still empty, so the title is "-" followed by the encoded processed key,
            // for example -&quot;red&quot; or &quot;shoe&quot;.
            PageTitle = PageTitle + "-" + Server.HtmlEncode(SearchKey);
            SiteLink = SiteLink + " > " + Server.HtmlEncode(SearchKey);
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
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }
        }
        /// <summary>
        /// 根据SiteID来获取缓存
        /// </summary>
        private void GetCOPCache(int COPSiteID)
        {
            // Takes a sort record from the application cache under "COPSort" plus the id, loading
            // and storing it on a miss, then copies its eleven display fields into public fields.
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
        /// <summary>
        /// 获取栏目名称
        /// </summary>
        private string GetSortName(int COPSortID)
        {
            // Looks up the sort by id and returns its HTML-encoded name, or "" if anything throws;
            // as a side effect it replaces the oCOPSort field.
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                return Server.HtmlEncode(oCOPSort.SortName);
            }
            catch
            {
                return "";
            }
        }
    }
}
