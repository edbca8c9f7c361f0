/*
 * Master page that, on every load, authorizes the request and then lays out and titles the panels
 * of the shared back-office frame. Page_Load first gets the caller's power id from ChkUserSession,
 * which may refill the session from an encrypted cookie. CheckPower then redirects away unless
 * that power's tool list holds the tool mapped to the current file. After that it reads settings,
 * sizes the three columns from Place, shows the panels whose bl flags were raised and builds the
 * navigation text. Content pages write Place and the Chp fields in their own Page_Load, which
 * ASP.NET runs before this one, so the values are in place when they are read here.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Obtetro.SiteStats.SysCode;
using Obtetro.SiteStats.HelperCode;
using System.IO;
using Tool = Obtetro.AppPack.SysCode.Tool;
using UserPower = Obtetro.Help.SysCode.UserPower;
using UserPowerCollection = Obtetro.Help.SysCode.UserPowerCollection;

namespace Obtetro.SiteStats
{
    public partial class DefaultMaster : System.Web.UI.MasterPage
    {
        #region 页变量

        /// <summary>
        /// Static, so one value is shared by every request. Content pages read it in PreInit, which
        /// runs before this master's Page_Load of the same request stores it, so they get the value
        /// left by an earlier request. Before any master has loaded, it is null.
        /// </summary>
        public static string Theme;//样式主题

        public string LeftWidth;//左栏宽度
        public string CenterWidth;//中栏宽度
        public string RightWidth;//右栏宽度

        public string strChpLeft0;//左栏0标题使用的输出变量
        public string strChpLeft1;//左栏1标题使用的输出变量
        public string strChpLeft2;//左栏2标题使用的输出变量
        public string strChpLeft3;//左栏3标题使用的输出变量
        public string strChpLeft4;//左栏4标题使用的输出变量
        public string strChpLeft5;//左栏5标题使用的输出变量
        public string strChpLeft6;//左栏6标题使用的输出变量
        public string strChpCenter1;//中栏1标题使用的输出变量
        public string strChpCenter2;//中栏2标题使用的输出变量
        public string strChpCenter3;//中栏3标题使用的输出变量
        public string strChpCenter4;//中栏4标题使用的输出变量
        public string strChpCenter5;//中栏5标题使用的输出变量
        public string strChpCenter6;//中栏6标题使用的输出变量
        public string strChpCenter7;//中栏7标题使用的输出变量
        public string strChpRight1;//右栏1标题使用的输出变量
        public string strChpRight2;//右栏2标题使用的输出变量
        public string strChpRight3;//右栏3标题使用的输出变量

        /// <summary>
        /// TableVisible only turns these flags into visibility, and only ever sets Visible to true,
        /// so a false flag does not hide a panel that was shown elsewhere.
        /// </summary>
        public bool blChpLeft0;//左栏0是否使用
        public bool blChpLeft1;//左栏1是否使用
        public bool blChpLeft2;//左栏2是否使用
        public bool blChpLeft3;//左栏3是否使用
        public bool blChpLeft4;//左栏4是否使用
        public bool blChpLeft5;//左栏5是否使用
        public bool blChpLeft6;//左栏6是否使用
        public bool blChpCenter1;//中栏1是否使用
        public bool blChpCenter2;//中栏2是否使用
        public bool blChpCenter3;//中栏3是否使用
        public bool blChpCenter4;//中栏4是否使用
        public bool blChpCenter5;//中栏5是否使用
        public bool blChpCenter6;//中栏6是否使用
        public bool blChpCenter7;//中栏7是否使用
        public bool blChpRight1;//右栏1是否使用
        public bool blChpRight2;//右栏2是否使用
        public bool blChpRight3;//右栏3是否使用

        public string bgChpLeft0;//左栏0是否使用背景
        public string bgChpLeft1;//左栏1是否使用背景
        public string bgChpLeft2;//左栏2是否使用背景
        public string bgChpLeft3;//左栏3是否使用背景
        public string bgChpLeft4;//左栏4是否使用背景
        public string bgChpLeft5;//左栏5是否使用背景
        public string bgChpLeft6;//左栏6是否使用背景
        public string bgChpCenter1;//中栏1是否使用背景
        public string bgChpCenter2;//中栏2是否使用背景
        public string bgChpCenter3;//中栏3是否使用背景
        public string bgChpCenter4;//中栏4是否使用背景
        public string bgChpCenter5;//中栏5是否使用背景
        public string bgChpCenter6;//中栏6是否使用背景
        public string bgChpCenter7;//中栏7是否使用背景
        public string bgChpRight1;//右栏1是否使用背景
        public string bgChpRight2;//右栏2是否使用背景
        public string bgChpRight3;//右栏3是否使用背景

        public string cssChpLeft0;//左栏0是否使用样式
        public string cssChpLeft1;//左栏1是否使用样式
        public string cssChpLeft2;//左栏2是否使用样式
        public string cssChpLeft3;//左栏3是否使用样式
        public string cssChpLeft4;//左栏4是否使用样式
        public string cssChpLeft5;//左栏5是否使用样式
        public string cssChpLeft6;//左栏6是否使用样式
        public string cssChpCenter1;//中栏1是否使用样式
        public string cssChpCenter2;//中栏2是否使用样式
        public string cssChpCenter3;//中栏3是否使用样式
        public string cssChpCenter4;//中栏4是否使用样式
        public string cssChpCenter5;//中栏5是否使用样式
        public string cssChpCenter6;//中栏6是否使用样式
        public string cssChpCenter7;//中栏7是否使用样式
        public string cssChpRight1;//右栏1是否使用样式
        public string cssChpRight2;//右栏2是否使用样式
        public string cssChpRight3;//右栏3是否使用样式

        public string SitePath;//当前站点路径
        public string MgtDefault;//后台登陆文件名

        public string SiteNav;//站点导航
        public string SiteBar;//站点操作条
        public int FBItemID;//当前文件栏目ID
        /// <summary>
        /// Starts as an empty table so it is never null; BindWebItem replaces it with the cached
        /// list during Page_Load.
        /// </summary>
        public System.Data.DataTable dtWebItem = new System.Data.DataTable();

        public string SiteName;//站点名称
        #endregion

        #region 页属性

        /// <summary>
        /// 场所（1~10），控制左中右栏宽度
        /// </summary>
        public int Place;

        #endregion

        #region override

        /// <summary>
        /// Casts the context profile; the cast throws if the configured profile is not a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// 页加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Must run before CheckPower, because it may load UserPowerID into the session from
            // the cookie; with nothing stored it yields 1.
            int UserPowerID = ChkUserSession();//检查Session
            // On failure this redirects, and Response.Redirect(string) ends the request, so
            // nothing below runs for a caller without the tool.
            CheckPower(UserPowerID);//检查操作权限

            //读取配置和初始化传来的参数
            lblVersion.Text = SiteHelper.GetSiteBasic(3);//获取版本号
            MgtDefault = System.Configuration.ConfigurationManager.AppSettings["MgtDefault"];//后台主文件
            SitePath = Request.FilePath;
            // Place must already be set by the content page; a value outside 1 to 10 leaves all
            // three widths null.
            SetPlace();//设置排放场地，控制中栏宽度
            // Runs after the content page's Page_Load, so the bl flags it sets there are honored.
            TableVisible();//左右栏区域选择
            Theme = System.Configuration.ConfigurationManager.AppSettings["Theme"];//得到样式

            //显示消息
            if (Request.QueryString["MessageID"] != null)
            {
                // A MessageID in the query string forces center panel 2 open with a message title,
                // whatever the content page chose.
                tbCenter2.Visible = true;
                cssChpCenter2 = "1";
                strChpCenter2 = "信息";
                bgChpCenter2 = "1";
                string strMW = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    // Encoded because the text is inserted into the stored message and shown in a
                    // label.
                    strMW = Server.HtmlEncode(Request.QueryString["MessWord"]);
                }
                // int.Parse throws on a non-numeric MessageID, and this call is not inside any
                // try.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strMW);//MessageID转化为消息
            }

            BindWebItem();//绑定网站栏目数据
            SetUserTool();//检测栏目的工具，并显示给使用者
            // Reads SitePath, so it must follow the assignment of SitePath above.
            GetSiteNav();//取得导航条
        }

        #region SessionCheck
        /// <summary>
        /// 检查是否登陆并返回权限ID
        /// </summary>
        /// <returns>权限ID</returns>
        private int ChkUserSession()
        {
            int UserPowerID = 1;
            //检查是否Cookie验证过
            if (ConfigurationManager.AppSettings["IsChkAdminPower"] != null)
            {
                // The cookie is consulted only when the IsChkAdminPower setting exists; its value
                // is never examined.
                HttpCookie cookie = Request.Cookies["UserInfoID"];
                if (cookie != null)
                {
                    int UserInfoID = 0;
                    try
                    {
                        // A failed decrypt and a failed parse both send the caller to the message
                        // page.
                        UserInfoID = int.Parse(SecurityHelper.SDecryptString(cookie.Value));
                    }
                    catch
                    {
                        Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
                    }
                    // The flag is true when the session has no id or holds a different id than the
                    // cookie, which is when the user details must be reloaded.
                    bool IsSessionEqCookies = false;
                    if (Session["UserInfoID"] == null)
                    {
                        IsSessionEqCookies = true;
                    }
                    else
                    {
                        if (UserInfoID != (int)Session["UserInfoID"])
                        {
                            IsSessionEqCookies = true;
                        }
                    }

                    if (IsSessionEqCookies)
                    {
                        //如果Session和Cookie里的值不一样，把Cookie里的值写对Session。UserInfoID
                        Session["UserInfoID"] = UserInfoID;
                        // Refills UserName, UserPowerID and UserPowerName, so the read below picks
                        // up the cookie user's power.
                        GetUserInfo((int)Session["UserInfoID"]);
                    }
                }
            }

            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }

            return UserPowerID;
        }

        /// <summary>
        /// Copies the user's name, power id and power name into the session; any exception from the
        /// user lookup redirects to the message page.
        /// </summary>
        private void GetUserInfo(int UserInfoID)
        {
            bool IsSession = true;
            UserInfo oUserInfo = new UserInfo();
            UserInfoCollection objUserInfoc = new UserInfoCollection();
            try
            {
                oUserInfo = objUserInfoc.UserInfo(UserInfoID);
                Session["UserName"] = oUserInfo.UserName;
                Session["UserPowerID"] = oUserInfo.UserPowerID;
                Session["UserPowerName"] = GetUserPower(oUserInfo.UserPowerID);
                IsSession = true;
            }
            catch
            {
                IsSession = false;
            }

            if (!IsSession)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// Returns the power's name, or an empty string when the lookup throws, so a missing power
        /// never stops GetUserInfo.
        /// </summary>
        private string GetUserPower(int UserPowerID)
        {
            UserPower objUserPower = new UserPower();
            UserPowerCollection objUserPowerc = new UserPowerCollection();
            try
            {
                objUserPower = objUserPowerc.UserPower(UserPowerID);
                return objUserPower.PowerName;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="UserPowerID">权限ID</param>
        private void CheckPower(int UserPowerID)
        {
            // Stays false unless a matching tool id is found, so any exception leaves the request
            // denied.
            bool IsPassChk = false;
            string oResult = Request.FilePath;

            Tool oTool = new Tool();
            ToolCollection objToolc = new ToolCollection();

            int SiteTypeID = int.Parse(SiteHelper.GetSiteBasic(5));
            string strLocalPath = SiteHelper.GetSiteBasic(7);
            // Drops the leading slash and the site path from the file path to get the tool URL.
            // For example, FilePath "/Stats/Report.aspx" with local path "Stats" (5 characters)
            // loses 6 characters and leaves "Report.aspx".
            oResult = oResult.Remove(0, strLocalPath.Length + 1);

            try
            {
                // Looks up the tool registered for that URL under the site type read above.
                oTool = objToolc.GetToolByUrl(oResult, SiteTypeID);//取得类型是Web的用户权限表中有没有该页面

                UserPowerTool objUserPowerTool = new UserPowerTool();
                UserPowerToolCollection objUserPowerToolc = new UserPowerToolCollection();
                //取得当前权限的工具集合
                objUserPowerTool = objUserPowerToolc.GetUserPowerToolByUserPower(UserPowerID, oTool.ToolTypeID);
                // ToolID here is a comma-separated list of allowed tool ids; for example, "3,7,12"
                // passes when the page's tool is 7.
                string getPowerNumbers = objUserPowerTool.ToolID;
                string[] allowPowerNums = getPowerNumbers.Split(',');
                for (int i = 0; i < allowPowerNums.Length; i++)
                {
                    // Any entry that is not a number throws, and the catch then denies access even
                    // if an earlier entry already matched.
                    if (int.Parse(allowPowerNums[i]) == oTool.ToolID)
                    {
                        IsPassChk = true;
                    }
                }
            }
            catch
            {
                IsPassChk = false;
            }

            if (!IsPassChk)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// 绑定网站栏目数据
        /// </summary>
        private void BindWebItem()
        {
            WebItemCollection WebItems = new WebItemCollection();
            dtWebItem = WebItems.ListWebItemCache();
        }
        /// <summary>
        /// 按文件名匹配工具
        /// </summary>
        public void SetUserTool()
        {
            string strUrl = Request.Path;
            //目录
            strUrl = Regex.Match(strUrl, @"(?<=/)\w*(?=/)").ToString();

            //使用小工具
            //显示数据区，功能菜单
            tbLeft1.Visible = true;
            // Left panel 1 is shown and titled as the function menu on every page using this
            // master, whatever blChpLeft1 holds.
            cssChpLeft1 = "1";
            strChpLeft1 = "功能菜单";
            bgChpLeft1 = "1";
        }

        #region 提示消息
        /// <summary>
        /// 取信息MessageID转信息文字
        /// </summary>
        /// <param name="intMessageID">消息编号</param>
        /// <param name="MessWord">提示消息中插入的额外消息</param>
        /// <returns></returns>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet objMessageSet = new MessageSet();
            MessageSetCollection objMessageSetc = new MessageSetCollection();

            try
            {
                objMessageSet = objMessageSetc.MessageSet(intMessageID);
                // The stored content is a format string whose {0} receives MessWord; for example,
                // content "Saved {0}" with MessWord "abc" gives "Saved abc".
                return string.Format(objMessageSet.Content, MessWord);
            }
            catch
            {
                // Covers both a failed lookup and content that string.Format rejects, such as {1}
                // with only one argument.
                return "错误！";
            }
        }
        #endregion

        #region 站点导航条
        /// <summary>
        /// 设置站点导航条（站点导航和操作条）
        /// </summary>
        private void GetSiteNav()
        {
            // The root link is built from the MgtDefault setting, placed between ".." and ".aspx".
            string Site = "<a href='.." + ConfigurationManager.AppSettings["MgtDefault"] + ".aspx'>流量</a>";
            string bar = "";
            // Always reset to 0 here, whatever the page.
            FBItemID = 0;//默认为帮助栏目的ID

            //根据页面来设置页面输出
            if (SitePath.IndexOf("/NetStatsHour") != -1) { bar = " > 今日流量"; }
            // Checked after NetStatsHour, so a path containing both names ends with the report
            // label.
            if (SitePath.IndexOf("/NetStatsIndex") != -1) { bar = " > 统计报告"; }

            //返回结果
            SiteNav = Site + bar;
            // SiteBar keeps only the trail suffix; it is empty on pages that match neither check.
            SiteBar = bar;
        }
        #endregion

        /// <summary>
        /// 中栏宽度及模式设置
        /// </summary>
        private void SetPlace()
        {
            // Case 1 uses percentages (20+79+1 = 100). Cases 2 to 8 use pixel widths that add to
            // 746, for example 156+430+160. Case 9 totals 756 and case 10 totals 750. Any other
            // Place, including the default 0, leaves all three widths null.
            switch (Place)
            {
                case 1:
                    LeftWidth = "20%";
                    CenterWidth = "79%";
                    RightWidth = "1%";
                    break;
                case 2:
                    LeftWidth = "156";
                    CenterWidth = "430";
                    RightWidth = "160";
                    break;
                case 3:
                    LeftWidth = "0";
                    CenterWidth = "590";
                    RightWidth = "156";
                    break;
                case 4:
                    LeftWidth = "0";
                    CenterWidth = "746";
                    RightWidth = "0";
                    break;
                case 5:
                    LeftWidth = "186";
                    CenterWidth = "560";
                    RightWidth = "0";
                    break;
                case 6:
                    LeftWidth = "0";
                    CenterWidth = "560";
                    RightWidth = "186";
                    break;
                case 7:
                    LeftWidth = "156";
                    CenterWidth = "295";
                    RightWidth = "295";
                    break;
                case 8:
                    LeftWidth = "295";
                    CenterWidth = "295";
                    RightWidth = "156";
                    break;
                case 9:
                    LeftWidth = "206";
                    CenterWidth = "550";
                    RightWidth = "0";
                    break;
                case 10:
                    LeftWidth = "250";
                    CenterWidth = "500";
                    RightWidth = "0";
                    break;
            }
        }

        /// <summary>
        /// 页参数使左右栏目的显示
        /// </summary>
        private void TableVisible()
        {
            if (blChpLeft0) { tbLeft0.Visible = true; }
            if (blChpLeft1) { tbLeft1.Visible = true; }
            if (blChpLeft2) { tbLeft2.Visible = true; }
            if (blChpLeft3) { tbLeft3.Visible = true; }
            if (blChpLeft4) { tbLeft4.Visible = true; }
            if (blChpLeft5) { tbLeft5.Visible = true; }
            if (blChpCenter1) { tbCenter1.Visible = true; }
            if (blChpCenter2) { tbCenter2.Visible = true; }
            if (blChpCenter3) { tbCenter3.Visible = true; }
            if (blChpCenter4) { tbCenter4.Visible = true; }
            if (blChpCenter5) { tbCenter5.Visible = true; }
            if (blChpCenter6) { tbCenter6.Visible = true; }
            if (blChpCenter7) { tbCenter7.Visible = true; }
            if (blChpRight1) { tbRight1.Visible = true; }
            if (blChpRight2) { tbRight2.Visible = true; }
            if (blChpRight3) { tbRight3.Visible = true; }
        }
    }
}
