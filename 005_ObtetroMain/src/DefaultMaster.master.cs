/*
 * Runs on every page that uses this master: it first settles the current user's power level from
 * the session, refreshing it from an encrypted cookie when the IsChkAdminPower setting exists, and
 * redirects to a message page unless that power lists the tool registered for the requested path.
 * Only after that check does it fill the public fields the markup reads: column widths chosen by
 * Place, panel titles with their css and background values, the WebItem table and a breadcrumb
 * string. Place and the blChp flags are only read here, so they take effect only if set before
 * Page_Load runs. A MessageID in the query string turns on the center2 panel with a formatted
 * message.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Web.Caching;
using System.Resources;
using System.Text.RegularExpressions;
using System.Data;

namespace Obtetro.Main
{
    public partial class DefaultMaster : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.Label lblVersion;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Panel containers; a panel is turned on by its matching blChp flag in TableVisible or
        /// directly by Page_Load and SetUserTool, and nothing here ever hides one.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft0, tbLeft1, tbLeft2, tbLeft3, tbLeft4, tbLeft5, tbCenter1, tbCenter2, tbCenter3, tbCenter4, tbCenter5, tbCenter6, tbCenter7, tbRight1, tbRight2, tbRight3;
        /// <summary>
        /// Written only by SetPlace: percentages for Place 1, bare numbers for Places 2–10, and
        /// left null when Place matches no case.
        /// </summary>
        public string LeftWidth;
        public string CenterWidth;
        public string RightWidth;
        /// <summary>
        /// Panel titles for the markup; of these, this class fills only strChpCenter2 (when a
        /// message is shown) and strChpLeft1.
        /// </summary>
        public string strChpLeft0, strChpLeft1, strChpLeft2, strChpLeft3, strChpLeft4, strChpLeft5, strChpLeft6;
        public string strChpCenter1, strChpCenter2, strChpCenter3, strChpCenter4, strChpCenter5, strChpCenter6, strChpCenter7;
        public string strChpRight1, strChpRight2, strChpRight3;
        /// <summary>
        /// Read only by TableVisible, where true makes the matching panel visible and false leaves
        /// it as it is.
        /// </summary>
        public bool blChpLeft0, blChpLeft1, blChpLeft2, blChpLeft3, blChpLeft4, blChpLeft5, blChpLeft6;
        public bool blChpCenter1, blChpCenter2, blChpCenter3, blChpCenter4, blChpCenter5, blChpCenter6, blChpCenter7;
        public bool blChpRight1, blChpRight2, blChpRight3;
        /// <summary>
        /// The bg and css values are set to "1" for the panels this class fills itself (center2 and
        /// left1); the rest keep whatever the page assigns.
        /// </summary>
        public string bgChpLeft0, bgChpLeft1, bgChpLeft2, bgChpLeft3, bgChpLeft4, bgChpLeft5, bgChpLeft6;
        public string bgChpCenter1, bgChpCenter2, bgChpCenter3, bgChpCenter4, bgChpCenter5, bgChpCenter6, bgChpCenter7;
        public string bgChpRight1, bgChpRight2, bgChpRight3;
        public string cssChpLeft0, cssChpLeft1, cssChpLeft2, cssChpLeft3, cssChpLeft4, cssChpLeft5, cssChpLeft6;
        public string cssChpCenter1, cssChpCenter2, cssChpCenter3, cssChpCenter4, cssChpCenter5, cssChpCenter6, cssChpCenter7;
        public string cssChpRight1, cssChpRight2, cssChpRight3;

        /// <summary>
        /// Request.FilePath, kept for GetSiteNav's substring matching.
        /// </summary>
        public string SitePath;
        public string MgtDefault;
        public string ItemClip;
        /// <summary>
        /// Replaced on each load by the cached WebItem list in BindWebItem, so this initial empty
        /// table only survives until then.
        /// </summary>
        public DataTable dtWebItem = new DataTable();
        /// <summary>
        /// Breadcrumb HTML built by GetSiteNav: a fixed home link followed by at most one section
        /// link.
        /// </summary>
        public string SiteNav;
        /// <summary>
        /// Static, so one value is shared by every request and page instance; each load overwrites
        /// it from the Theme app setting.
        /// </summary>
        public static string Theme;


        /// <summary>
        /// Chooses the layout in SetPlace; the default 0 matches no case, so the width fields stay
        /// null.
        /// </summary>
        public int Place;

        protected void Page_Load(object sender, EventArgs e)
        {

            // The power check comes first, so a request without access is redirected before any
            // layout or data work happens.
            int intUserPowerID;
            intUserPowerID = ChkUserSession();
            CheckPower(intUserPowerID);
            lblVersion.Text = SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.SiteVersion);
            MgtDefault = ConfigurationManager.AppSettings["MgtDefault"];
            SitePath = this.Request.FilePath;
            // SetPlace and TableVisible read Place and the blChp flags as they stand at this
            // point.
            SetPlace();
            TableVisible();
            Theme = ConfigurationManager.AppSettings["Theme"];
            // Runs after TableVisible, so a message forces center2 on even when blChpCenter2 is
            // false; MessageID must parse as an int.
            if (this.Request.QueryString["MessageID"] != null)
            {
                tbCenter2.Visible = true;
                cssChpCenter2 = "1";
                strChpCenter2 = "信息";
                bgChpCenter2 = "1";
                string strMessWord = "";
                if (this.Request.QueryString["MessWord"] != null)
                {
                    strMessWord = this.Request.QueryString["MessWord"];
                }
                lblMessage.Text = getMessage(int.Parse(this.Request.QueryString["MessageID"]), strMessWord);
            }
            BindWebItem();
            SetUserTool();
            GetSiteNav();
        }


        /// <summary>
        /// Returns the UserPowerID held in session, or 1 when none is stored. Only when the
        /// IsChkAdminPower key exists (its value is never read) does the UserInfoID cookie count:
        /// its decrypted value must parse as an int or the request is sent to message 3. The
        /// session is reloaded only when it holds no user or a different one, e.g. cookie 12 with
        /// session 7 sets the session to 12 and refreshes name and power; without a cookie the
        /// session is left alone.
        /// </summary>
        private int ChkUserSession()
        {
            int intUserPowerID = 1;


            if (ConfigurationManager.AppSettings["IsChkAdminPower"] != null)
            {
                HttpCookie cookie = Request.Cookies["UserInfoID"];
                if (cookie != null)
                {
                    int tmpUserInfoID = 0;
                    try
                    {
                        tmpUserInfoID = int.Parse(Obtetro.Main.HelperCode.SecurityHelper.SDecryptString(cookie.Value));
                    }
                    catch
                    {
                        Response.Redirect("~/MiniMessage.aspx?MessageId=3");
                    }
                    bool blChkUserInfoID = false;

                    if (this.Session["UserInfoID"] == null)
                    {
                        blChkUserInfoID = true;
                    }
                    else
                    {
                        // The cast assumes the session value was stored as an int, as it is below.
                        if (tmpUserInfoID != (int)this.Session["UserInfoID"])
                        {
                            blChkUserInfoID = true;
                        }
                    }

                    if (blChkUserInfoID)
                    {
                        //存储Session
                        this.Session["UserInfoID"] = tmpUserInfoID;
                        GetUserInfo((int)this.Session["UserInfoID"]);
                    }
                }

            }

            if (this.Session["UserPowerID"] != null)
            {
                intUserPowerID = (int)this.Session["UserPowerID"];
            }
            else
            {
                intUserPowerID = 1;
            }
            return intUserPowerID;

        }

        /// <summary>
        /// Loads the user by ID and stores name, power ID and power name in session; any failure
        /// while loading sends the request to message 3, with the redirect placed after the try so
        /// it runs outside the catch-all.
        /// </summary>
        private void GetUserInfo(int UserInfoID)
        {
            bool Flag = true;
            SysCode.UserInfo objUserInfo = new SysCode.UserInfo();
            SysCode.UserInfoCollection objUserInfoCollection = new SysCode.UserInfoCollection();

            try
            {
                objUserInfo = objUserInfoCollection.UserInfo(UserInfoID);
                this.Session["UserName"] = objUserInfo.UserName;
                this.Session["UserPowerID"] = objUserInfo.UserPowerID;
                this.Session["UserPowerName"] = GetUserPower(objUserInfo.UserPowerID);
                Flag = true;
            }
            catch
            {
                Flag = false;
            }
            if (!Flag)
            {
                Response.Redirect("~/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// Returns the power's name, or an empty string when the lookup throws for any reason.
        /// </summary>
        private string GetUserPower(int UserPowerID)
        {
            SysCode.UserPower objUserPower = new SysCode.UserPower();
            SysCode.UserPowerCollection objUserPowerCollection = new SysCode.UserPowerCollection();

            try
            {
                objUserPower = objUserPowerCollection.UserPower(UserPowerID);
                return objUserPower.PowerName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Allows the request only when the tool registered for this path and WebItem appears in
        /// the comma-separated ToolID list granted to the power for that tool's type; any exception
        /// on the way counts as a denial and redirects to message 3.
        /// </summary>
        private void CheckPower(int UserPowerID)
        {
            bool Flag = false;
            string strPath = this.Request.FilePath;
            SysCode.Tool objTool = new SysCode.Tool();
            SysCode.ToolCollection objToolCollection = new SysCode.ToolCollection();
            // Defaults from the site's basic settings, used when the first path segment names no
            // cached WebItem.
            int intWebItemID = int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID));
            string strWebItemName = SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemName);
            //a part with no master of its own (HtmlCreater) runs under this one: its folder names its WebItem
            DataRow[] drWebItem = new SysCode.WebItemCollection().ListWebItemCache().Select("ItemClip='" + Regex.Match(strPath, @"(?<=^/)\w*(?=/)").Value + "'");
            // The regex takes the first path segment only when a slash follows it:
            // "/Main/SysMgt/Tool.aspx" gives "Main", while "/Default.aspx" gives an empty string.
            // A matching ItemClip row supplies both the ID and the name.
            if (drWebItem.Length > 0) { intWebItemID = (int)drWebItem[0]["WebItemID"]; strWebItemName = drWebItem[0]["ItemClip"].ToString(); }

            //去除 WebItemRoot
            strPath = strPath.Remove(0, strWebItemName.Length + 1);

            try
            {
                objTool = objToolCollection.GetToolByUrl(strPath, intWebItemID);

                SysCode.UserPowerTool objUserPowerTool = new SysCode.UserPowerTool();
                SysCode.UserPowerToolCollection objUserPowerToolCollection = new SysCode.UserPowerToolCollection();
                objUserPowerTool = objUserPowerToolCollection.GetUserPowerToolByUserPower(UserPowerID, objTool.ToolTypeID);
                // E.g. a ToolID of "3,7,12" with tool 7 sets Flag; an entry that isn't an integer
                // throws and is caught below as a denial.
                string[] strTools = objUserPowerTool.ToolID.Split(',');
                for (int i = 0; i < strTools.Length; i++)
                {
                    if (int.Parse(strTools[i]) == objTool.ToolID)
                    {
                        Flag = true;
                    }
                }
            }
            catch
            {
                Flag = false;
            }

            if (!Flag)
            {
                // Absolute from the site root, unlike the "~/" redirects above.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }

        private void BindWebItem()
        {
            SysCode.WebItemCollection objWebItemCollection = new SysCode.WebItemCollection();
            dtWebItem = objWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// Always shows the left1 panel with a fixed menu title, after TableVisible has run, so
        /// blChpLeft1 has no effect on it.
        /// </summary>
        public void SetUserTool()
        {
            string nowPath = this.Request.Path;

            nowPath = Regex.Match(nowPath, @"(?<=/)\w*(?=/)").ToString();//获取项目名称

            tbLeft1.Visible = true;
            cssChpLeft1 = "1";
            strChpLeft1 = "功能菜单";
            bgChpLeft1 = "1";
        }


        /// <summary>
        /// Fills {0} in the stored message with the HTML-encoded MessWord, e.g. content "Saved {0}"
        /// with "&lt;b&gt;" gives "Saved &amp;lt;b&amp;gt;"; the stored content itself is not
        /// encoded. A missing message or a malformed format string returns a fixed error text.
        /// </summary>
        private string getMessage(int intMessageID, string MessWord)
        {
            SysCode.MessageSet objMessageSet = new SysCode.MessageSet();
            SysCode.MessageSetCollection objMessageSetCollection = new SysCode.MessageSetCollection();
            try
            {
                objMessageSet = objMessageSetCollection.MessageSet(intMessageID);
                return string.Format(objMessageSet.Content, HttpUtility.HtmlEncode(MessWord));
            }
            catch
            {
                return "错误！";
            }

        }

        /// <summary>
        /// Every matching test overwrites SiteTotal, so the last match wins:
        /// "/BasicMgt/UserModelX.aspx" matches both the user test and the bare "Model" test and
        /// gets the template link. The matching is case-sensitive, and the links are relative
        /// ("../"), so they resolve from a page one folder below the site's section folders.
        /// </summary>
        private void GetSiteNav()
        {

            string SiteFirst, SiteTotal;
            SiteFirst = "<a href='../SysMgt/AdminIndex.aspx' >系统首页</a>";
            SiteTotal = "";

            if (SitePath.IndexOf(@"/BasicMgt/User") != -1)
            {
                SiteTotal = " > <a href='../BasicMgt/UserPowerList.aspx' >用户权限</a>";
            }
            // Unlike the other tests this one matches "Model" anywhere in the path.
            if (SitePath.IndexOf("Model") != -1)
            {
                SiteTotal = " > <a href='../BasicMgt/ModelPageList.aspx' >模版管理</a>";
            }
            if (SitePath.IndexOf(@"/SysMgt/Tool") != -1)
            {
                SiteTotal = " > <a href='../SysMgt/ToolTypeList.aspx' >功能管理</a>";
            }
            if (SitePath.IndexOf(@"/SysMgt/WebItem") != -1)
            {
                SiteTotal = " > <a href='../SysMgt/WebItemList.aspx' >项目管理</a>";
            }
            if (SitePath.IndexOf(@"/BasicMgt/SiteMenu") != -1)
            {
                SiteTotal = " > <a href='../BasicMgt/SiteMenuList.aspx' >菜单管理</a>";
            }
            if (SitePath.IndexOf(@"/BasicMgt/WebInfo") != -1)
            {
                SiteTotal = " > <a href='../BasicMgt/WebInfoList.aspx' >站点信息</a>";
            }
            if (SitePath.IndexOf(@"/BasicMgt/SiteSkin") != -1 || SitePath.IndexOf(@"/BasicMgt/Style") != -1 || SitePath.IndexOf(@"/BasicMgt/CssImgUp") != -1)
            {
                SiteTotal = " > <a href='../BasicMgt/SiteSkinItem.aspx' >皮肤设置</a>";
            }
            if (SitePath.IndexOf(@"/UserMgt") != -1)
            {
                SiteTotal = " > <a href='../UserMgt/UserInfoMgt.aspx' >用户管理</a>";
            }
            if (SitePath.IndexOf(@"/LicenseMgt") != -1)
            {
                SiteTotal = " > <a href='../LicenseMgt/LicenseView.aspx' >证书管理</a>";
            }
            SiteNav = SiteFirst + SiteTotal;
        }

        /// <summary>
        /// Widths are strings put straight into the markup.
        /// </summary>
        private void SetPlace()
        {
            switch (Place)
            {
                // Percentages summing to 100.
                case 1:
                    //left main right 比例
                    LeftWidth = "20%";
                    CenterWidth = "79%";
                    RightWidth = "1%";
                    break;
                // Cases 2–8 sum to 746 (e.g. 156 + 430 + 160), case 9 to 756 and case 10 to 750.
                case 2:
                    //left main right 比例
                    LeftWidth = "156";
                    CenterWidth = "430";
                    RightWidth = "160";
                    break;
                case 3:
                    //left main right 比例
                    LeftWidth = "0";
                    CenterWidth = "590";
                    RightWidth = "156";
                    break;
                case 4:
                    //left main right 比例
                    LeftWidth = "0";
                    CenterWidth = "746";
                    RightWidth = "0";
                    break;
                case 5:
                    //left main right 比例
                    LeftWidth = "186";
                    CenterWidth = "560";
                    RightWidth = "0";
                    break;
                case 6:
                    //left main right 比例
                    LeftWidth = "0";
                    CenterWidth = "560";
                    RightWidth = "186";
                    break;
                case 7:
                    //left main right 比例
                    LeftWidth = "156";
                    CenterWidth = "295";
                    RightWidth = "295";
                    break;
                case 8:
                    //left main right 比例
                    LeftWidth = "295";
                    CenterWidth = "295";
                    RightWidth = "156";
                    break;
                case 9:
                    //left main right 比例
                    LeftWidth = "206";
                    CenterWidth = "550";
                    RightWidth = "0";
                    break;
                case 10:
                    //left main right 比例
                    LeftWidth = "250";
                    CenterWidth = "500";
                    RightWidth = "0";
                    break;

            }
        }

        /// <summary>
        /// Only ever switches panels on, so visibility set elsewhere is never undone here.
        /// </summary>
        private void TableVisible()
        {
            if (blChpLeft0)
            {
                tbLeft0.Visible = true;
            }
            if (blChpLeft1)
            {
                tbLeft1.Visible = true;
            }
            if (blChpLeft2)
            {
                tbLeft2.Visible = true;
            }
            if (blChpLeft3)
            {
                tbLeft3.Visible = true;
            }
            if (blChpLeft4)
            {
                tbLeft4.Visible = true;
            }
            if (blChpLeft5)
            {
                tbLeft5.Visible = true;
            }
            if (blChpCenter1)
            {
                tbCenter1.Visible = true;
            }
            if (blChpCenter2)
            {
                tbCenter2.Visible = true;
            }
            if (blChpCenter3)
            {
                tbCenter3.Visible = true;
            }
            if (blChpCenter4)
            {
                tbCenter4.Visible = true;
            }
            if (blChpCenter5)
            {
                tbCenter5.Visible = true;
            }
            if (blChpCenter6)
            {
                tbCenter6.Visible = true;
            }
            if (blChpCenter7)
            {
                tbCenter7.Visible = true;
            }
            if (blChpRight1)
            {
                tbRight1.Visible = true;
            }
            if (blChpRight2)
            {
                tbRight2.Visible = true;
            }
            if (blChpRight3)
            {
                tbRight3.Visible = true;
            }

        }
    }
}
