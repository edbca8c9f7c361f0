/*
 * Searches the topics under one news sort and shows a page of matches with a breadcrumb and a
 * pager. Page_Load requires both SearchKey and S, redirects to a message for a blank key, and
 * turns the key into a search expression with ChkSearchKey. BindTitle then sets SortPath and the
 * display settings, and DoSearch counts and pages the matches. DoKeyStyle and GetMemo are public
 * helpers for formatting shown text. When either query value is missing, nothing is bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.News.Topic
{
    public class Topic_NewsSearch : System.Web.UI.Page
    {
        protected SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected CtrlNews.CtrlNews_ListTemplate ListTemplate1;
        protected SiteGeneral.SiteGeneral_PageTool PageTool1;
        protected CtrlNews.CtrlNews_SearchHead SearchHead1;
        protected SiteGeneral.SiteGeneral_SiteTail SiteTail1;

        /// <summary>
        /// 显示的关键字
        /// </summary>
        public string ShowKey;
        /// <summary>
        /// 检索的关键字
        /// </summary>
        string SearchKey;

        private int NWSortID;
        private string SortPath;
        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        public DataTable dtNWTopic = new DataTable();

        #region 配置项属性
        public byte ShowMode;//浏览方式
        public byte PageSize;//每页显示个数
        public int TitleCut;//标题长度
        public int IntroCut;//简介长度
        public byte CreamSize;//推荐个数
        public byte AboutSize;//相关个数
        public byte IsSearch;//是否带搜索条
        public string BindImgWidth;//绑定图片宽度
        public byte TimeShowMode;//时间显示模式    
        public byte TypeMenuMode; //栏目菜单模式

        /// <summary>
        /// Total match count from PageNWTopicSearchCon; a count of 0 hides the pager.
        /// </summary>
        public int intTotalCount = 0;//总记录数
        #endregion

        App_Code.NWSort oNWSort = new App_Code.NWSort();
        App_Code.NWSortCollection oNWSortCollection = new App_Code.NWSortCollection();
        DataTable dtNWSort = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((Request.QueryString["SearchKey"] != null) && (Request.QueryString["S"] != null))   //处理传值
            {
                //得到检索关键字
                ShowKey = this.Request.QueryString["SearchKey"];
                // A key made only of whitespace sends the user to the message page with message 14
                // and language text 1013. Response.Redirect ends the response at that point.
                if (ShowKey.Trim() == "")
                {
                    oStringHelper.MessageID = 14;
                    oStringHelper.MessWord = HelperCode.LanguageHelper.GetLanContent(1013);
                    Response.Redirect("/News/Message.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                // ChkSearchKey also writes the trimmed key into the SearchKey field, but this
                // assignment replaces it with the returned expression. BindTitle, DoSearch and
                // DoKeyStyle all read that expression.
                SearchKey = ChkSearchKey(ShowKey);

                // S must parse as an int.
                NWSortID = int.Parse(Request.QueryString["S"]);

                dtNWSort = oNWSortCollection.ListNWSortCache();
                //查询栏目属性
                BindTitle(NWSortID);     //绑定标题

                //检索新闻
                DoSearch(SearchKey);
            }
        }

        /// <summary>
        /// 检索处理
        /// </summary>
        /// <param name="ShowKey"></param>
        private string ChkSearchKey(string ShowKey)
        {
            // Trims the key and replaces each &nbsp with a space. A key containing spaces becomes
            // quoted terms joined by or, so news sport gives "news" or "sport". A single word is
            // returned unchanged.
            string SearchKey1 = "";
            SearchKey = ShowKey.TrimStart();
            SearchKey = SearchKey.TrimEnd();
            SearchKey = SearchKey.Replace("&nbsp", " ");
            SearchKey = SearchKey.Replace("&nbsp;", " ");

            if (SearchKey.IndexOf(" ") != -1)//判断搜索关键字中是否还有空格
            {
                SearchKey1 = "\"" + SearchKey.Replace(" ", "\" or \"") + "\"";
            }
            else
            {
                SearchKey1 = SearchKey;
            }
            //更新搜索关键字
            return SearchKey1;
        }

        /// <summary>
        /// 检索
        /// </summary>
        /// <param name="SearchKey"></param>
        private void DoSearch(string SearchKey)
        {
            // The count is read first. If the count query throws, the page redirects back to
            // NewsSearch.aspx with message 13.
            App_Code.NWTopicCollection oNWTopicCollection = new App_Code.NWTopicCollection();

            try
            {
                intTotalCount = oNWTopicCollection.PageNWTopicSearchCon(SortPath, SearchKey);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = HelperCode.LanguageHelper.GetLanContent(1013);
                Response.Redirect("NewsSearch.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }

            // Only a positive count sets up the pager and fetches the page of matches.
            if (intTotalCount > 0) //如果数据条数大于0
            {
                int intCurrentPage = 1;
                if (Request.QueryString["P"] != null)
                {
                    // P defaults to 1 and must parse as an int.
                    intCurrentPage = int.Parse(Request.QueryString["P"]);
                }

                //记录当前页码
                Session["P"] = intCurrentPage;

                PageTool1.PageIndex = intCurrentPage;
                PageTool1.PageSize = PageSize;
                // This URL is relative, so pager links resolve against this page's folder.
                // PageRequest keeps SearchKey and S in the links.
                PageTool1.PageUrl = "NewsSearch.aspx";
                PageTool1.TotalCount = intTotalCount;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;

                ListTemplate1.dtNWTopic = oNWTopicCollection.PageNWTopicSearch(SortPath, SearchKey, PageSize, intCurrentPage);
            }
            else
            {
                PageTool1.Visible = false;
            }
        }

        /// <summary>
        /// 标题加颜色
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public string DoKeyStyle(string Input)
        {
            // Wraps every occurrence of the current SearchKey value in Input with red font tags.
            // string.Replace matches case-sensitively.
            string StyleStr = "<font color=red >" + SearchKey + "</font>";

            return Input.Replace(SearchKey, StyleStr);
        }

        public string GetMemo(string Input)
        {
            string Memo = Input;

            return oStringHelper.FormatString(Memo, 190, "...");
        }


        /// <summary>
        /// 绑定标题信息
        /// </summary>
        /// <param name="NWSortID"></param>
        private void BindTitle(int NWSortID)
        {
            // SortPath loses its trailing character and is split on commas, skipping entry 0. For
            // example, "0,3,7," gives ["0","3","7"]: sub-sort 7 takes its settings from top sort
            // 3, sort 3 links to NWIndex.aspx, sort 7 links to NewsList.aspx, and SiteTitle
            // becomes sort 7's name.
            string SiteTitle = "";
            string SiteLink = "";
            int NWSiteID = 0;

            try
            {
                //得到栏目信息
                oNWSort = oNWSortCollection.NWSort(NWSortID, dtNWSort);

                SortPath = oNWSort.SortPath;
                int parent = oNWSort.ParentID;

                //生成栏目SiteLink
                string[] paths = SortPath.Remove(SortPath.Length - 1, 1).Split(',');

                //判断是否为子栏目
                if (parent != 0)
                {
                    NWSiteID = int.Parse(paths[1]);
                }
                else
                {
                    // A sort with ParentID 0 uses its own settings.
                    NWSiteID = NWSortID;
                }

                //取得配置项
                GetNWCache(NWSiteID);

                //取得路径
                for (int i = 1; i < paths.Length; i++)
                {
                    string clsNewsSort = oNWSortCollection.NWSort(int.Parse(paths[i]), dtNWSort).SortName;
                    SiteTitle = clsNewsSort;//取得上级标题

                    //判断是否为顶级栏目
                    if (i == 1)
                    {
                        SiteLink += " > <a href=\"" + ResolveUrl("/News/Topic/NWIndex.aspx") + "?S=" + paths[i] + "\" >" + clsNewsSort + "</a>";
                    }
                    else
                    {
                        SiteLink += " > <a href=\"" + ResolveUrl("/News/Topic/NewsList.aspx") + "?S=" + paths[i] + "\" >" + clsNewsSort + "</a>";
                    }
                }
            }
            catch
            {
                // On any exception, SortPath falls back to "0,", so DoSearch still runs with that
                // path. NWSiteID stays 0 if the failure came before it was set.
                SortPath = "0,";

            }

            //加载检索关键词
            SiteTitle = SiteTitle + "-" + HttpUtility.HtmlEncode(SearchKey);
            // The title gets "-" plus the HTML-encoded search expression, and the breadcrumb ends
            // with an unlinked segment holding it. The quotes added by ChkSearchKey appear as
            // &quot;.
            SiteLink += " > " + HttpUtility.HtmlEncode(SearchKey);



            //将标题信息写入控件
            SiteHead1.NWSiteID = NWSiteID;
            // This is the parameter, which equals the NWSortID field set in Page_Load.
            SiteHead1.NWSortID = NWSortID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;

            //是否带搜索
            SearchHead1.NWSiteID = NWSiteID;

            //配置项
            ListTemplate1.ShowMode = ShowMode;
            ListTemplate1.BindImgWidth = BindImgWidth;
            ListTemplate1.IntroCut = IntroCut;
            ListTemplate1.TitleCut = TitleCut;
            ListTemplate1.TimeShowMode = TimeShowMode;

            // The search bar is hidden when IsSearch is 0, including when a failed lookup left it
            // at 0.
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }
        }

        private void GetNWCache(int NWSiteID)
        {
            // Settings are cached per top-level sort under "NWSort" + ID with no expiration, and
            // loaded through the single-argument NWSort overload on a miss.
            if (Cache["NWSort" + NWSiteID] != null)
            {
                oNWSort = (App_Code.NWSort)Cache["NWSort" + NWSiteID];
            }
            else
            {
                oNWSort = oNWSortCollection.NWSort(NWSiteID);

                Cache["NWSort" + NWSiteID] = oNWSort;
            }
            ShowMode = oNWSort.ShowMode;
            PageSize = oNWSort.PageSize;
            TitleCut = oNWSort.TitleCut;
            IntroCut = oNWSort.IntroCut;
            CreamSize = oNWSort.CreamSize;
            AboutSize = oNWSort.AboutSize;
            IsSearch = oNWSort.IsSearch;
            BindImgWidth = oNWSort.BindImgWidth;
            TimeShowMode = oNWSort.TimeShowMode;
            TypeMenuMode = oNWSort.TypeMenuMode;

        }


    }
}
