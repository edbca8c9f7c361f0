/*
 * Shows the entry page for a news sort, with a breadcrumb, menus and a pager of its topics. The
 * sort comes from the S query value, or from the first row of TopNWSortByID when S is absent.
 * Page_Load loads the cached sort table. BindTitle then resolves SortPath, pulls display settings
 * from the top-level sort through GetNWCache and configures the child controls. BindList pages the
 * topics using the SortPath and PageSize that BindTitle set, so the two calls must stay in that
 * order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.News.Topic
{
    public class Topic_NWIndex : System.Web.UI.Page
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
        /// <summary>
        /// BindList uses this one instance for both the count query and the page query.
        /// </summary>
        App_Code.NWTopicCollection oNWTopicCollection = new App_Code.NWTopicCollection();
        public DataTable dtNWTopic = new DataTable();

        #region 配置项属性
        /// <summary>
        /// GetNWCache copies these from the top-level sort's settings object. If BindTitle fails
        /// before that call, they stay at 0 or null, and a PageSize of 0 then reaches the pager and
        /// the page query.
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

        App_Code.NWSort oNWSort = new App_Code.NWSort();
        App_Code.NWSortCollection oNWSortCollection = new App_Code.NWSortCollection();
        DataTable dtNWSort = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["S"] != null)   //处理传值
            {
                // S must parse as an int.
                NWSortID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                NWSortID = GetNewsItemID();  //得到初始栏目ID
            }


            // The sort table must be loaded before BindTitle, which looks sorts up in it.
            dtNWSort = oNWSortCollection.ListNWSortCache();
            //查询栏目属性

            BindTitle(NWSortID);     //绑定标题
            //绑定新闻
            BindList();

        }

        /// <summary>
        /// 列表
        /// </summary>
        private void BindList()
        {
            // The topic count is cached per GetSiteBasic(5) value and SortPath with no expiration,
            // so only the first request for a path runs the count query.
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


            // With no topics, the pager is hidden and ListTemplate1 is left without a table.
            if (pNewsCount > 0)//判断是否有记录
            {
                int PageCur = 1;

                if (Request.QueryString["P"] != null)   //处理传值
                {
                    // P defaults to 1 and must parse as an int. The value is also kept in
                    // Session["P"].
                    PageCur = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageCur;

                //设置分页属性
                PageTool1.PageIndex = PageCur;
                PageTool1.PageSize = PageSize;
                // Pager links return to this page, and PageRequest carries the current query
                // string, including S when it was given.
                PageTool1.PageUrl = ResolveUrl("/News/Topic/NWIndex.aspx");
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
        /// 得到初始栏目ID
        /// </summary>
        /// <returns></returns>
        private int GetNewsItemID()
        {
            // Falls back to sort 1 when TopNWSortByID returns no rows. Otherwise it takes the
            // first row's NWSortID column, which must hold an int for the cast to succeed.
            int NWSortID = 1;
            DataTable dt = oNWSortCollection.TopNWSortByID();
            if (dt.Rows.Count > 0)
            {
                NWSortID = (int)dt.Rows[0]["NWSortID"];
            }
            return NWSortID;
        }

        /// <summary>
        /// 绑定标题信息
        /// </summary>
        /// <param name="NWSortID"></param>
        private void BindTitle(int NWSortID)
        {
            // The breadcrumb drops SortPath's trailing character, splits on commas and skips entry
            // 0. Example: "0,3,7," gives ["0","3","7"], so sub-sort 7 takes its settings from sort
            // 3 and its links run "> sort 3" to NWIndex.aspx?S=3 and "> sort 7" to
            // NewsList.aspx?S=7. SiteTitle ends as the name of the last entry.
            string SiteTitle = "";
            string SiteLink = "";
            int NWSiteID = 0;

            try
            {
                //得到栏目信息
                oNWSort = oNWSortCollection.NWSort(NWSortID, dtNWSort);

                SortName = oNWSort.SortName;    //得到栏目名称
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
                    // A sort with ParentID 0 is its own top-level sort, so its own settings are
                    // used.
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
                        // Only the first path entry links to this index page; deeper entries link
                        // to NewsList.aspx.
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
            // This runs even after the empty catch swallows an exception, so these controls get
            // whatever fields were set before it.
            TypeMenu1.NWSortID = NWSortID;
            TypeMenu1.NWSiteID = NWSiteID;
            TypeMenu1.TypeMenuMode = TypeMenuMode;
            TypeMenu1.TypeName = SortName;

            // The recommended menu gets its sort and path here, before the settings are applied.
            // TopCon is set at the end, even when a CreamSize of 0 hides the menu.
            NWCreamMenu1.NWSortID = this.NWSortID;
            NWCreamMenu1.SortPath = SortPath;

            //配置项
            ListTemplate1.ShowMode = ShowMode;
            ListTemplate1.BindImgWidth = BindImgWidth;
            ListTemplate1.IntroCut = IntroCut;
            ListTemplate1.TitleCut = TitleCut;
            ListTemplate1.TimeShowMode = TimeShowMode;

            //将标题信息写入控件
            SiteHead1.NWSiteID = NWSiteID;
            SiteHead1.NWSortID = this.NWSortID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;

            //是否带搜索
            SearchHead1.NWSiteID = NWSiteID;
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

            NWCreamMenu1.TopCon = CreamSize;
        }

        private void GetNWCache(int NWSiteID)
        {
            // Settings are cached per top-level sort under "NWSort" + ID with no expiration. On a
            // miss they are read through the single-argument NWSort overload and stored.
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
