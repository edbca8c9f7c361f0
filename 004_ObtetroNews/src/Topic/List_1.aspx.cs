/*
 * Shows one page of news topics for the sort given by the S query value, along with a breadcrumb,
 * menus and a pager. Page_Load loads the cached sort table. BindTitle then resolves the sort's
 * SortPath, loads display settings from the top-level sort through GetNWCache and configures the
 * child controls. BindList must run after BindTitle because it uses the SortPath and PageSize that
 * BindTitle sets. Without S, the request is redirected to the message page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.News.Topic
{
    public class Topic_NewsList : System.Web.UI.Page
    {
        protected SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected CtrlNews.CtrlNews_ListTemplate ListTemplate1;
        protected SiteGeneral.SiteGeneral_PageTool PageTool1;
        protected CtrlNews.CtrlNews_SearchHead SearchHead1;
        protected CtrlNews.CtrlNews_TypeMenu TypeMenu1;
        protected CtrlNews.CtrlNews_NWCreamMenu NWCreamMenu1;
        protected SiteGeneral.SiteGeneral_SiteTail SiteTail1;

        private int NWSortID;
        private string SortPath;
        public string SortName;
        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        public DataTable dtNWTopic = new DataTable();

        #region 配置项属性
        /// <summary>
        /// GetNWCache fills these from the top-level sort of the current path, so a sub-sort is
        /// shown with its top sort's settings. If BindTitle fails before that call, they stay at 0
        /// or null.
        /// </summary>
        public byte ShowMode;//浏览方式
        public byte PageSize;//每页显示个数
        public int TitleCut;//标题长度
        public int IntroCut;//简介长度
        public byte CreamSize;//推荐个数
        public byte AboutSize;//相关个数
        public byte IsSearch;//是否带搜索条
        public string BindImgWidth;//绑定图片宽度
        public byte TimeShowMode;//时间显示模式    
        public byte TypeMenuMode;//栏目列表浏览模式
        #endregion

        /// <summary>
        /// BindTitle sets this to the requested sort, and GetNWCache then replaces it with the
        /// top-level sort whose settings are used.
        /// </summary>
        App_Code.NWSort oNWSort = new App_Code.NWSort();
        App_Code.NWSortCollection oNWSortCollection = new App_Code.NWSortCollection();
        DataTable dtNWSort = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["S"] != null)   //处理传值
            {
                // S must parse as an int, or int.Parse throws.
                NWSortID = int.Parse(Request.QueryString["S"]);

                dtNWSort = oNWSortCollection.ListNWSortCache();
                //查询栏目属性

                BindTitle(NWSortID);     //绑定标题
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect(string) ends the response, so this branch never reaches the
                // BindList call below.
                Response.Redirect("/News/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //绑定新闻
            BindList();
        }


        /// <summary>
        /// 列表
        /// </summary>
        private void BindList()
        {
            //实例化
            App_Code.NWTopicCollection oNWTopicCollection = new App_Code.NWTopicCollection();

            // The topic count for a path is cached under "TtlCon" + GetSiteBasic(5) + "_" +
            // SortPath with no expiration. Later requests for the same path skip the count query.
            int pNewsCount = 0;
            //判断是否缓存存在
            if (Cache["TtlCon" + HelperCode.SiteHelper.GetSiteBasic(5) + "_" + SortPath] != null)
            {
                //从缓存中得到
                pNewsCount = (int)Cache["TtlCon" + HelperCode.SiteHelper.GetSiteBasic(5) + "_" + SortPath];
            }
            else
            {
                //从数据库中查询
                pNewsCount = oNWTopicCollection.PageNWTopicByPathOrdCon(SortPath);
                //插入缓存
                Cache["TtlCon" + HelperCode.SiteHelper.GetSiteBasic(5) + "_" + SortPath] = pNewsCount;
            }


            // With no topics, the pager is hidden and ListTemplate1 gets no table.
            if (pNewsCount > 0)//判断是否有记录
            {
                int PageCur = 1;

                if (Request.QueryString["P"] != null)   //处理传值
                {
                    // P defaults to 1 and must parse as an int.
                    PageCur = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageCur;

                //设置分页属性
                PageTool1.PageIndex = PageCur;
                PageTool1.PageSize = PageSize;
                // Pager links point to NewsList.aspx, and PageRequest carries the current query
                // string, S included.
                PageTool1.PageUrl = ResolveUrl("/News/Topic/NewsList.aspx");
                PageTool1.TotalCount = pNewsCount;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;

                //绑定列表
                ListTemplate1.dtNWTopic = oNWTopicCollection.PageNWTopicByPathOrd(SortPath, PageSize, PageCur);
            }
            else
            {
                PageTool1.Visible = false;
            }
        }

        /// <summary>
        /// 绑定标题信息
        /// </summary>
        /// <param name="NWSortID"></param>
        private void BindTitle(int NWSortID)
        {
            // Builds the breadcrumb from SortPath: the trailing character is dropped, the rest is
            // split on commas, and entry 0 is skipped. Example: SortPath "0,3,7," gives
            // ["0","3","7"]. For sort 7 with a parent, NWSiteID becomes 3, sort 3 links to
            // NWIndex.aspx?S=3, sort 7 links to NewsList.aspx?S=7, and SiteTitle ends as sort 7's
            // name.
            string SiteTitle = "";
            string SiteLink = "";
            int NWSiteID = 0;

            try
            {
                //得到栏目信息
                oNWSort = oNWSortCollection.NWSort(NWSortID, dtNWSort);

                SortPath = oNWSort.SortPath;
                SortName = oNWSort.SortName;    //得到栏目名称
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
                    // A sort with ParentID 0 is its own top-level sort.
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
                        // The loop sets NWSiteID again to the first path entry, and that value is
                        // what the controls below receive.
                        NWSiteID = int.Parse(paths[i]);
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
            }
            // The empty catch lets the page go on: the controls below still get whatever fields
            // were set before an exception.
            TypeMenu1.NWSortID = NWSortID;
            TypeMenu1.NWSiteID = NWSiteID;
            TypeMenu1.TypeName = SortName;
            TypeMenu1.TypeMenuMode = TypeMenuMode;


            //配置项
            ListTemplate1.ShowMode = ShowMode;
            ListTemplate1.BindImgWidth = BindImgWidth;
            ListTemplate1.IntroCut = IntroCut;
            ListTemplate1.TitleCut = TitleCut;
            ListTemplate1.TimeShowMode = TimeShowMode;

            SiteHead1.NWSiteID = NWSiteID;
            SiteHead1.NWSortID = this.NWSortID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;


            //是否带搜索
            SearchHead1.NWSiteID = NWSiteID;
            // IsSearch 0 hides the search bar.
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }

            //判断是否设置显示推荐条数

            if (CreamSize == 0)
            {
                //隐藏控件
                NWCreamMenu1.Visible = false;
            }
            // These values are assigned even when CreamSize is 0 and the menu is hidden.
            NWCreamMenu1.NWSortID = this.NWSortID;
            NWCreamMenu1.SortPath = SortPath;
            NWCreamMenu1.TopCon = CreamSize;
        }


        private void GetNWCache(int NWSiteID)
        {
            // Settings objects are cached per top-level sort under "NWSort" + ID with no
            // expiration. On a miss they are loaded through the single-argument NWSort overload.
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
