/*
 * Master page that authenticates, authorizes and lays out every request in a fixed order.
 * Page_Load first restores the session from the UserInfoID cookie. It then checks the user's power
 * against the tool registered for the current URL and redirects if that check fails. Next it sizes
 * the columns from Place and shows the panels whose flags are set. Finally it shows an optional
 * message panel, loads the cached web item table, turns on the function menu panel and builds the
 * breadcrumb in SiteNav.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obtetro.News.SysCode;
using Obtetro.News;
using Obtetro.News.HelperCode;
using UserPowerTool = Obtetro.AppPack.SysCode.UserPowerTool;
using UserPowerToolCollection = Obtetro.AppPack.SysCode.UserPowerToolCollection;

namespace Obtetro.News
{
    public partial class DefaultMaster : System.Web.UI.MasterPage
    {
        protected Label lblVersion;
        protected Label lblMessage;
        protected HtmlGenericControl tbLeft0, tbLeft1, tbLeft2, tbLeft3, tbLeft4, tbLeft5, tbCenter1, tbCenter2, tbCenter3, tbCenter4, tbCenter5, tbCenter6, tbCenter7, tbRight1, tbRight2, tbRight3;
        #region 全局属性

        /// <summary>
        /// Refilled by BindWebItem on every load from the cached web item list. It is public so
        /// pages using this master can read it.
        /// </summary>
        public DataTable dtWebItem = new DataTable();

        /// <summary>
        /// Shared by GetSortString and GetSorName, and each of them overwrites it with the sort it
        /// fetches.
        /// </summary>
        App_Code.NWSort oNWSort = new Obtetro.News.App_Code.NWSort();
        App_Code.NWSortCollection oNWSortCollection = new Obtetro.News.App_Code.NWSortCollection();

        /// <summary>
        /// Static, so one value is shared by all requests. Page_Load reassigns it from the Theme
        /// app setting on each request.
        /// </summary>
        public static string Theme;
        public string LeftWidth;
        public string CenterWidth;
        public string RightWidth;
        /// <summary>
        /// Each panel has four public values: its title text (strChp), show flag (blChp),
        /// background (bgChp) and CSS key (cssChp). Of these, only the blChp flags are read in this
        /// class, by TableVisible.
        /// </summary>
        public string strChpLeft0;
        public string strChpLeft1;
        public string strChpLeft2;
        public string strChpLeft3;
        public string strChpLeft4;
        public string strChpLeft5;
        public string strChpLeft6;
        public string strChpCenter1;
        public string strChpCenter2;
        public string strChpCenter3;
        public string strChpCenter4;
        public string strChpCenter5;
        public string strChpCenter6;
        public string strChpCenter7;
        public string strChpRight1;
        public string strChpRight2;
        public string strChpRight3;

        /// <summary>
        /// All flags start false, so a panel stays hidden unless a flag is set before TableVisible
        /// runs or the code below shows the panel directly.
        /// </summary>
        public bool blChpLeft0 = false;
        public bool blChpLeft1 = false;
        public bool blChpLeft2 = false;
        public bool blChpLeft3 =false;
        public bool blChpLeft4 =false;
        public bool blChpLeft5 =false;
        public bool blChpLeft6 =false;
        public bool blChpCenter1 =false;
        public bool blChpCenter2 = false;
        public bool blChpCenter3 = false;
        public bool blChpCenter4 = false;
        public bool blChpCenter5 = false;
        public bool blChpCenter6 = false;
        public bool blChpCenter7 = false;
        public bool blChpRight1 = false;
        public bool blChpRight2 = false;
        public bool blChpRight3 = false;

        public string bgChpLeft0;
        public string bgChpLeft1;
        public string bgChpLeft2;
        public string bgChpLeft3;
        public string bgChpLeft4;
        public string bgChpLeft5;
        public string bgChpLeft6;
        public string bgChpCenter1;
        public string bgChpCenter2;
        public string bgChpCenter3;
        public string bgChpCenter4;
        public string bgChpCenter5;
        public string bgChpCenter6;
        public string bgChpCenter7;
        public string bgChpRight1;
        public string bgChpRight2;
        public string bgChpRight3;

        public string cssChpLeft0;
        public string cssChpLeft1;
        public string cssChpLeft2;
        public string cssChpLeft3;
        public string cssChpLeft4;
        public string cssChpLeft5;
        public string cssChpLeft6;
        public string cssChpCenter1;
        public string cssChpCenter2;
        public string cssChpCenter3;
        public string cssChpCenter4;
        public string cssChpCenter5;
        public string cssChpCenter6;
        public string cssChpCenter7;
        public string cssChpRight1;
        public string cssChpRight2;
        public string cssChpRight3;

        /// <summary>
        /// SitePath holds Request.FilePath, MgtDefault holds the MgtDefault app setting, and
        /// SiteNav holds the breadcrumb HTML built by GetSiteNav.
        /// </summary>
        public string SitePath;
        public string MgtDefault;
        public string SiteNav;
        public string SiteBar;

        /// <summary>
        /// Stays zero unless the query carries NWSortID, which GetSiteNav reads.
        /// </summary>
        public int NWSortID;
        public string SiteName;

        /// <summary>
        /// Layout code read by SetPlace, so it must be set before this Page_Load runs. Any value
        /// outside 1 to 10, including the default 0, leaves the width fields null.
        /// </summary>
        public int Place;
        #endregion


        #region LayOut页加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Session restoration must come first because CheckPower uses the power ID it returns.
            // Both steps may end the request with a redirect before any layout work happens.
            int UserPowerID = ChkUserSession();
            CheckPower(UserPowerID);
            lblVersion.Text = SiteHelper.GetSiteBasic(3); 
            MgtDefault = ConfigurationManager.AppSettings["MgtDefault"];
            SitePath = Request.FilePath;
            SetPlace();
            TableVisible();

            Theme = ConfigurationManager.AppSettings["Theme"];

            // The message panel is made visible here, after TableVisible, so it appears whatever
            // blChpCenter2 says.
            if (Request.QueryString["MessageID"] != null)
            {
                this.tbCenter2.Visible = true;
                this.cssChpCenter2 = "1";
                this.strChpCenter2 = "信息";
                this.bgChpCenter2 = "1";

                string strMessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    strMessWord = Request.QueryString["MessWord"];
                }
                // MessWord stays an empty string when absent. A MessageID that is not an integer
                // makes int.Parse throw here.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strMessWord);
            }

            BindWebItem();

            this.SetUserTool();
            GetSiteNav();
             
        }

        /// <summary>
        /// 检查后台会话信息
        /// </summary>
        private int ChkUserSession()
        { 
            // Falls back to 1 whenever the session holds no UserPowerID.
            int UserPowerID = 1;
            // Only the presence of the IsChkAdminPower key matters; its value is never read.
            if (ConfigurationManager.AppSettings["IsChkAdminPower"] != null)   //检查是否读取Cookies信息
            {
                HttpCookie oHttpCookie = Request.Cookies["UserInfoID"];
                if (oHttpCookie != null)
                {
                    int UserInfoID = 0;
                    try
                    {
                        // The cookie must decrypt to an integer. Any failure in decrypting or
                        // parsing redirects to MiniMessage.aspx, and Response.Redirect ends the
                        // request.
                        UserInfoID = int.Parse(HelperCode.SecurityHelper.SDecryptString(oHttpCookie.Value));
                    }
                    catch
                    {
                        Response.Redirect("~/MiniMessage.aspx?MessageId=3");
                    }
                    bool IsReadUserInfo = false;
                    // User details are reloaded only when the session has no ID or holds a
                    // different one. For example, cookie 42 with session 17 reloads, while cookie
                    // 42 with session 42 keeps the stored name and power.
                    if (Session["UserInfoID"] == null)
                    {
                        IsReadUserInfo = true;
                    }
                    else
                    {
                        if (UserInfoID != (int)Session["UserInfoID"])
                        {
                            IsReadUserInfo = true;
                        }
                    }
                    if (IsReadUserInfo)
                    {
                        Session["UserInfoID"] = UserInfoID;
                        GetUserInfo((int)Session["UserInfoID"]);
                    }
                }

            }
            // Without the check key or the cookie, a UserPowerID already in the session still
            // applies.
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
        /// 获取用户信息并保存到Session
        /// </summary>
        private void GetUserInfo(int UserInfoID)
        {
            // Any failure while loading the user redirects. GetUserPower never throws, so an
            // unknown power only yields an empty UserPowerName.
            bool blRead = true;
            UserInfo oUserInfo=new UserInfo();
            UserInfoCollection oUserInfoCollection=new UserInfoCollection();

            try
            {
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);

                Session["UserName"] = oUserInfo.UserName;
                Session["UserPowerID"] = oUserInfo.UserPowerID;
                Session["UserPowerName"] = GetUserPower(oUserInfo.UserPowerID);
                blRead = true;
            }
            catch
            {
                blRead = false;
            }

            if (!blRead)
            {
                Response.Redirect("~/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// 获取用户权限
        /// </summary>
        private string GetUserPower(int UserPowerID)
        {

            UserPower oUserPower = new UserPower();
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();

            // Returns an empty name when the power record cannot be loaded.
            try
            {
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                return oUserPower.PowerName;

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 检查用户权限
        /// </summary>
        private void CheckPower(int UserPowerID)
        {
            // Access is denied unless a matching tool ID is found, and every exception path leaves
            // this false.
            bool blCheck = false;

            string strUrl = Request.FilePath;

            Tool oTool = new Tool();
            ToolCollection oToolCollection = new ToolCollection();
            int ModelID = int.Parse(SiteHelper.GetSiteBasic(5));
            string strAdminName = SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot);
            // Removes the site root's length plus one character from the front of the path. For
            // example, with root News, /News/NewsMgt/NWTopicList.aspx becomes
            // NewsMgt/NWTopicList.aspx. A path shorter than that makes Remove throw outside the
            // try.
            strUrl = strUrl.Remove(0, strAdminName.Length + 1);

            try
            {
                oTool = oToolCollection.GetToolByUrl(strUrl, ModelID);

               UserPowerTool oUserPowerTool = new UserPowerTool();
                UserPowerToolCollection oUserPowerToolCollection = new UserPowerToolCollection();
                // The power-tool record for this power and the tool's type holds a comma list of
                // allowed tool IDs.
                oUserPowerTool = oUserPowerToolCollection.GetUserPowerToolByUserPower(UserPowerID, oTool.ToolTypeID);

                string ToolID = oUserPowerTool.ToolID;
                string[] ToolIDs = ToolID.Split(',');

                // For example, the list 3,7,12 with tool ID 7 allows access. An entry that is not
                // an integer, including an empty one from a trailing comma, throws and denies
                // access even after an earlier match.
                for (int i = 0; i < ToolIDs.Length; i++)
                {
                    if (int.Parse(ToolIDs[i]) == oTool.ToolID)
                    {
                        blCheck = true;
                    }
                }

            }
            catch
            {
                blCheck = false;
            }

            if (!blCheck)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }
        //读取书栏目信息

        private void BindWebItem()
        {
            Obtetro.News.SysCode.WebItemCollection oWebItemCollection = new Obtetro.News.SysCode.WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 显示功能菜单栏
        /// </summary>
        public void SetUserTool()
        {
            string strPath = this.Request.Path; 
            strPath = Regex.Match(strPath, @"(?<=/)\w*(?=/)").ToString();


            // The function menu panel is always shown, with its title, background and CSS key set
            // alongside.
            this.tbLeft1.Visible = true;
            this.cssChpLeft1 = "1";
            this.strChpLeft1 = "功能菜单";
            this.bgChpLeft1 = "1";
            

        }

        /// <summary>
        /// 获取消息说明
        /// </summary>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                // The stored content is a format string whose {0} receives the HTML-encoded
                // MessWord. For example, content Saved {0} with MessWord <b> gives Saved
                // &lt;b&gt;. A missing record or a bad format string returns the fixed error text
                // instead.
                return string.Format(oMessageSet.Content, HttpUtility.HtmlEncode(MessWord));
            }
            catch
            {
                return "错误！";
            }
        }

        private void GetSiteNav()
        {
            // The breadcrumb starts with a link built from .., MgtDefault and .aspx. For example,
            // the setting /NewsMgt/Default gives ../NewsMgt/Default.aspx.
            string strSiteNav = "<a href='" + ".." + ConfigurationManager.AppSettings["MgtDefault"] + ".aspx'>新闻</a>";
            string strNWModel = "";
            NWSortID = 0;
            if (Request.QueryString["NWSortID"] != null)
            {
                // A non-integer NWSortID makes int.Parse throw here.
                NWSortID = int.Parse(Request.QueryString["NWSortID"]);
                strNWModel = GetSortString(NWSortID);
            }
            SiteNav = strSiteNav + strNWModel;
        }

        private string GetSortString(int NWSortID)
        {
            string strSortPath = "";
            try
            {
                oNWSort = oNWSortCollection.NWSort(NWSortID);
                string strPath = oNWSort.SortPath;
                // SortPath is a comma list of ancestor IDs that ends in a comma, so the last
                // character is dropped before splitting.
                strPath = strPath.Remove(strPath.Length - 1, 1);
                string[] strSortID = strPath.Split(',');

                if (strSortID.Length > 1)
                {
                    // Entry 0 is skipped, entry 1 is shown as plain text, and later entries become
                    // links to NWTopicList.aspx. For example, SortPath 0,5,9, gives " > name of 5
                    // > " followed by a link to NWSortID=9.
                    for (int i = 1; i < strSortID.Length; i++)
                    {
                        if (i == 1)
                        {
                            strSortPath = strSortPath + " > " + GetSorName(int.Parse(strSortID[i]));
                        }
                        else
                        {
                            strSortPath = strSortPath + " > " + "<a href=" + ResolveUrl("/News/NewsMgt/NWTopicList.aspx") + "?NWSortID=" + strSortID[i] + " >" + GetSorName(int.Parse(strSortID[i])) + "</a>";
                        }
                    }
                }
            }
            catch
            {
            }
            // Any failure returns whatever was built before it, which may be empty.
            return strSortPath;
        }
        /// <summary>
        /// Returns an empty name when the sort cannot be loaded, so that crumb shows only its
        /// separator.
        /// </summary>
        private string GetSorName(int NWSortID)
        {
            try
            {
                oNWSort = oNWSortCollection.NWSort(NWSortID);
                return oNWSort.SortName;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 工具方法
        private void SetPlace()
        {
            // Case 1 uses percentages and the others use pixel values. The totals are 746 for
            // cases 2 to 8, 756 for case 9 and 750 for case 10.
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
                default:
                    break;
            }

        }

        /// <summary>
        /// Only ever turns panels on, so panels made visible elsewhere, such as tbLeft1 and
        /// tbCenter2, are never hidden here.
        /// </summary>
        private void TableVisible()
        {
            if (blChpLeft0)
            {
                this.tbLeft0.Visible = true;
            }
            if (blChpLeft1)
            {
                this.tbLeft1.Visible = true;
            }
            if (blChpLeft2)
            {
                this.tbLeft2.Visible = true;
            }
            if (blChpLeft3)
            {
                this.tbLeft3.Visible = true;
            }
            if (blChpLeft4)
            {
                this.tbLeft4.Visible = true;
            }
            if (blChpLeft5)
            {
                this.tbLeft5.Visible = true;
            }
            if (blChpCenter1)
            {
                this.tbCenter1.Visible = true;
            }
            if (blChpCenter2)
            {
                this.tbCenter2.Visible = true;
            }
            if (blChpCenter3)
            {
                this.tbCenter3.Visible = true;
            }
            if (blChpCenter4)
            {
                this.tbCenter4.Visible = true;
            }
            if (blChpCenter5)
            {
                this.tbCenter5.Visible = true;
            }
            if (blChpCenter6)
            {
                this.tbCenter6.Visible = true;
            }
            if (blChpCenter7)
            {
                this.tbCenter7.Visible = true;
            }
            if (blChpRight1)
            {
                this.tbRight1.Visible = true;
            }
            if (blChpRight2)
            {
                this.tbRight2.Visible = true;
            }
            if (blChpRight3)
            {
                this.tbRight3.Visible = true;
            }
        }

        #endregion 
    }
}
