/*
 * Runs on every hiring admin page and first works out the user's power level from the session.
 * When the session and an encrypted cookie disagree, it refreshes that level from the cookie. It
 * then redirects to a message page unless that level grants the tool mapped to the current URL,
 * and after that lays the page out. Content pages push layout choices into its public fields
 * during their own Load, which ASP.NET runs before the master's Load, so SetPlace and TableVisible
 * already see them. It also fills a message box from MessageID and builds a breadcrumb from
 * HRItemID or HRTypeID.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.HelperCode;
using System.Text.RegularExpressions;
using Obtetro.Hire.App_Code;

namespace Obtetro.Hire
{
    public class DefaultMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// BindWebItem replaces this table on every load; the initializer only makes sure the field
        /// is a non-null empty table before then.
        /// </summary>
        public DataTable dtWebItem = new DataTable();
        /// <summary>
        /// Static, so one value is shared by every request and thread. The master writes it from
        /// AppSettings during Load, but content pages read it in PreInit, which runs earlier, so
        /// they get the value stored by a previous request.
        /// </summary>
        public static string Theme;
        /// <summary>
        /// 左栏宽度
        /// </summary>
        public string LeftWidth;
        /// <summary>
        /// 中栏宽度
        /// </summary>
        public string CenterWidth;
        /// <summary>
        /// 右栏宽度
        /// </summary>
        public string RightWidth;
        /// <summary>
        /// Per-panel settings, with one field of each prefix for every panel slot. The str field
        /// holds the panel title, bl asks TableVisible to show the panel, and the pages shown set
        /// bg and css to "1". Content pages assign them through their typed Master property before
        /// the master's Load runs.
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
        /// Read only by TableVisible; true makes the matching tb control visible, while false
        /// leaves whatever visibility the markup gave it.
        /// </summary>
        public bool blChpLeft0;
        public bool blChpLeft1;
        public bool blChpLeft2;
        public bool blChpLeft3;
        public bool blChpLeft4;
        public bool blChpLeft5;
        public bool blChpLeft6;
        public bool blChpCenter1;
        public bool blChpCenter2;
        public bool blChpCenter3;
        public bool blChpCenter4;
        public bool blChpCenter5;
        public bool blChpCenter6;
        public bool blChpCenter7;
        public bool blChpRight1;
        public bool blChpRight2;
        public bool blChpRight3;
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
        /// 站点路径
        /// </summary>
        public string SitePath;
        /// <summary>
        /// 管理页
        /// </summary>
        public string MgtDefault;
        /// <summary>
        /// Breadcrumb HTML built by GetSiteNav: a root link followed by optional item and type
        /// links.
        /// </summary>
        public string SiteNav;
        public string SiteBar;
        /// <summary>
        /// Set by GetSiteNav from the query string, or overwritten by GetTypeString with the type's
        /// parent item; it stays 0 when neither parameter is present.
        /// </summary>
        public int HRItemID;
        HRItem oHRItem = new HRItem();
        HRItemCollection oHRItemCollection = new HRItemCollection();
        public string SiteName;
        /// <summary>
        /// 窗体样式:1全宽,2 900位置1,3 900位置2,4 900全宽,5 760位置1,6 760位置2,7 600位置1,8 600位置2,9 746(无右栏),10 750(无右栏位置);
        /// </summary>
        public int Place;

        /// <summary>
        /// Each chp placeholder is paired with a tb container whose Visible flag is switched by
        /// TableVisible, SetUserTool and the message block.
        /// </summary>
        protected Label lblMessage;
        protected ContentPlaceHolder chpCenter2;
        protected HtmlGenericControl tbCenter2;
        protected ContentPlaceHolder chpCenter1;
        protected HtmlGenericControl tbCenter1;
        protected ContentPlaceHolder chpCenter3;
        protected HtmlGenericControl tbCenter3;
        protected ContentPlaceHolder chpCenter4;
        protected HtmlGenericControl tbCenter4;
        protected ContentPlaceHolder chpCenter5;
        protected HtmlGenericControl tbCenter5;
        protected ContentPlaceHolder chpCenter6;
        protected HtmlGenericControl tbCenter6;
        protected ContentPlaceHolder chpCenter7;
        protected HtmlGenericControl tbCenter7;
        protected ContentPlaceHolder ChpRight1;
        protected HtmlGenericControl tbRight1;
        protected ContentPlaceHolder ChpRight2;
        protected HtmlGenericControl tbRight2;
        protected ContentPlaceHolder ChpRight3;
        protected HtmlGenericControl tbRight3;
        protected ContentPlaceHolder chpLeft0;
        protected HtmlGenericControl tbLeft0;
        protected CtrlSys.CtrlSys_ToolTypeList_2 ToolTypeList_2_1;
        protected ContentPlaceHolder chpLeft1;
        protected HtmlGenericControl tbLeft1;
        protected ContentPlaceHolder chpLeft2;
        protected HtmlGenericControl tbLeft2;
        protected ContentPlaceHolder chpLeft3;
        protected HtmlGenericControl tbLeft3;
        protected ContentPlaceHolder chpLeft4;
        protected HtmlGenericControl tbLeft4;
        protected ContentPlaceHolder chpLeft5;
        protected HtmlGenericControl tbLeft5;
        protected HtmlForm DefaultForm;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected Label lblVersion;

        /// <summary>
        /// The steps run in a fixed order. The power check needs the level ChkUserSession returns,
        /// and SetPlace and TableVisible need the fields the content page has already set. The
        /// message block runs after TableVisible, so its forced tbCenter2 display does not depend
        /// on blChpCenter2.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            int UserPowerID = ChkUserSession();
            // Redirects to the message page when the level lacks the tool for this URL.
            CheckPower(UserPowerID);


            lblVersion.Text = SiteHelper.GetSiteBasic(((int)SiteBasic.SiteVersion));
            MgtDefault = ConfigurationManager.AppSettings["MgtDefault"];
            SitePath = Request.FilePath;

            SetPlace();
            //给表格赋可见。
            TableVisible();

            Theme = ConfigurationManager.AppSettings["Theme"];


            // Any MessageID forces the centre-2 panel on with a fixed title; int.Parse throws
            // FormatException for a non-numeric value, and nothing here catches it.
            if (Request.QueryString["MessageID"] != null)
            {
                tbCenter2.Visible = true;

                cssChpCenter2 = "1";

                strChpCenter2 = "信息";
                bgChpCenter2 = "1";

                string strMessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    // Only the caller-supplied word is HTML-encoded; the template text from
                    // getMessage is used as stored.
                    strMessWord = HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
                }
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strMessWord);

            }

            BindWebItem();
            SetUserTool();


            GetSiteNav();
        }


        /// <summary>
        /// 检查UserSessionID和UserCookieID是否匹配
        /// </summary>
        private int ChkUserSession()
        {
            // Level 1 is the fallback whenever the session holds no UserPowerID.
            int UserPowerID=1;

            //系统设置，要求检查，则检查。
            if (ConfigurationManager.AppSettings["IsChkAdminPower"] != null)
            {
                // The cookie check runs whenever the IsChkAdminPower key exists, whatever its
                // value; without a UserInfoID cookie the session is used as it stands.
                HttpCookie UserInfoIDCookie = Request.Cookies["UserInfoID"];
                //检查是否有cookie对象。
                if (UserInfoIDCookie != null)
                {
                    //取得cookie帮的id。
                    int UserInfoIDCookieValue = 0;
                    // A cookie that fails to decrypt or to parse as an integer sends the user to
                    // the message page with MessageId 3.
                    try
                    {
                        UserInfoIDCookieValue = int.Parse(SecurityHelper.SDecryptString(UserInfoIDCookie.Value));
                    }
                    catch
                    {
                        Response.Redirect("~/MiniMessage.aspx?MessageId=3");
                    }



                    //检查Session是否为空，以及是否与cookie一致，为空或不一致时才重新读取用户信息。
                    bool blChkUserInfoID = false;
                    // User details are reloaded only when the session has no UserInfoID or holds a
                    // different one. For example, cookie 42 with session 17 reloads user 42, while
                    // a matching pair skips the lookup.
                    if (Session["UserInfoID"] == null)
                    {
                        blChkUserInfoID = true;
                    }
                    else
                    {
                        if (UserInfoIDCookieValue != (int)Session["UserInfoID"])
                        {
                            blChkUserInfoID = true;
                        }
                    }
                    if (blChkUserInfoID)
                    {
                        Session["UserInfoID"] = UserInfoIDCookieValue;

                        // GetUserInfo also writes UserPowerID into the session, which the lines
                        // below then read.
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
        /// Copies the user's name, power ID and power name into the session. Any exception from the
        /// user lookup leads to the MessageId 3 redirect, which sits outside the try so the catch
        /// does not swallow it.
        /// </summary>
        private void GetUserInfo(int UserInfoID)
        {
            bool blGetUserInfo = true;
            UserInfo uUserInfo = new UserInfo();
            UserInfoCollection uUserInfoController = new UserInfoCollection();
            try
            {
                uUserInfo = uUserInfoController.UserInfo(UserInfoID);

                Session["UserName"] = uUserInfo.UserName;
                Session["UserPowerID"] = uUserInfo.UserPowerID;
                Session["UserPowerName"] = GetUserPower(uUserInfo.UserPowerID);
                blGetUserInfo = true;
            }
            catch
            {
                blGetUserInfo = false;
            }

            if (!blGetUserInfo)
            {
                Response.Redirect("~/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// Returns the power's display name, or an empty string if the lookup throws.
        /// </summary>
        private string GetUserPower(int UserPowerID)
        {
            UserPower uUserPower = new UserPower();
            UserPowerCollection uUserPowerController = new UserPowerCollection();

            try
            {

                uUserPower = uUserPowerController.UserPower(UserPowerID);

                return uUserPower.PowerName;
            }
            catch
            {
                return "";
            }
        }



        /// <summary>
        /// Allows the request only when the tool found for this URL appears in the comma-separated
        /// ToolID list granted to the user's power for that tool's type; every failure along the
        /// way counts as a denial.
        /// </summary>
        private void CheckPower(int UserPowerID)
        {
            bool blChkPower = false;
            string SitePath = Request.FilePath;

            Tool uTool = new Tool();
            ToolCollection uToolController = new ToolCollection();
            int SiteIsChkPower = int.Parse(SiteHelper.GetSiteBasic((int)SiteBasic.SiteIsCheckPower));
            string strSitePath = SiteHelper.GetSiteBasic((int)SiteBasic.SitePath);

            // Strips the configured site path plus one more character from the front. With a
            // 5-character site path such as /Hire, /Hire/HireMgt/X.aspx becomes HireMgt/X.aspx.
            // This runs before the try, so a shorter path throws instead of redirecting.
            SitePath = SitePath.Remove(0, strSitePath.Length + 1);


            try
            {
                uTool = uToolController.GetToolByUrl(SitePath, SiteIsChkPower);
                UserPowerToolCollection uUserPowerToolController = new UserPowerToolCollection();
                UserPowerTool uUserPowerTool = new UserPowerTool();
                uUserPowerTool = uUserPowerToolController.GetUserPowerToolByUserPower(UserPowerID, uTool.ToolTypeID);


                string strToolStr = uUserPowerTool.ToolID;
                // A ToolID string of 3,7,12 grants tool 7. An empty string splits into one empty
                // entry, whose parse throws and ends in a denial.
                string[] strToolID = (strToolStr).Split(',');
                for (int i = 0; i < strToolID.Length; i++)
                {
                    if (int.Parse(strToolID[i]) == uTool.ToolID)
                    {
                        blChkPower = true;
                    }
                }
            }
            catch
            {
                blChkPower = false;
            }


            if (!blChkPower)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// 绑定站点功能
        /// </summary>
        private void BindWebItem()
        {
            WebItemCollection uWebItem = new WebItemCollection();
            // Whatever ListWebItemCache returns replaces the table the field was initialised with.
            dtWebItem = uWebItem.ListWebItemCache();
        }


        public void SetUserTool()
        {
            string url = Request.Path;

            // Keeps the first run of word characters that has a slash on both sides, so
            // /HireMgt/Page.aspx yields HireMgt; a path with no such segment yields an empty
            // string.
            url = Regex.Match(url, @"(?<=/)\w*(?=/)").ToString();


            //左1,个人功能菜单
            tbLeft1.Visible = true;
            // The left-1 menu panel is shown on every page, whatever blChpLeft1 holds.
            cssChpLeft1 = "1";
            strChpLeft1 = "功能菜单";
            bgChpLeft1 = "1";
        }

        /// <summary>
        /// 取得消息字符串
        /// </summary>
        /// <param name="intMessageID"></param>
        /// <returns></returns>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet uMessage = new MessageSet();
            MessageSetCollection uMessageController = new MessageSetCollection();
            try
            {
                uMessage = uMessageController.MessageSet(intMessageID);
                // The stored content is a format template that takes MessWord as {0}, so content
                // "Saved {0}" with word abc gives "Saved abc". A template with unbalanced braces
                // throws FormatException and lands in the catch, just like a missing message.
                return string.Format(uMessage.Content, MessWord);
            }
            catch
            {
                return "错误！";
            }
        }


        /// <summary>
        /// 取得导航条。
        /// </summary>
        private void GetSiteNav()
        {
            // This local SitePath hides the field of the same name; the root link is ../ plus the
            // MgtDefault setting plus .aspx.
            string SitePath = "<a href='.." + ConfigurationManager.AppSettings["MgtDefault"] + ".aspx'>" + "招聘" + "</a>";
            string strMenuPath = ""; ;            

            HRItemID = 0;
            //项目信息
            if (Request.QueryString["HRItemID"] != null)
            {
                // int.Parse throws on a non-numeric value, and nothing catches it here.
                HRItemID = int.Parse(Request.QueryString["HRItemID"]);
                strMenuPath = GetItemString(HRItemID);
            }

            //类型信息
            if (Request.QueryString["HRTypeID"] != null)
            {
                // Checked after HRItemID, so when both are present the type path replaces the item
                // path and GetTypeString resets HRItemID to the type's parent item.
                int HRTypeID = int.Parse(Request.QueryString["HRTypeID"]);
                strMenuPath = GetTypeString(HRTypeID);
            }

            SiteNav = SitePath + strMenuPath;
        }

        /// <summary>
        /// 取得项目的字符串。
        /// </summary>
        /// <returns></returns>
        private string GetItemString(int HRItemID)
        {
            HRItem uHRItem = new HRItem();
            HRItemCollection uHRItemController = new HRItemCollection();

            try
            {
                uHRItem = uHRItemController.HRItem(HRItemID);
                // Produces " > " and a link to HRItemList.aspx for the item; a failed lookup
                // yields an empty string, so the breadcrumb stops at the root.
                return " > " + "<a href=HRItemList.aspx?HRItemID=" + HRItemID + " >" + uHRItem.ItemName + "</a>";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 取得类型的字符串。
        /// </summary>
        /// <param name="HRTypeID"></param>
        /// <returns></returns>
        private string GetTypeString(int HRTypeID)
        {
            HRType uHRType = new HRType();
            HRTypeCollection uHRTypeController = new HRTypeCollection();

            try
            {
                uHRType = uHRTypeController.HRType(HRTypeID);
                HRItemID = uHRType.HRItemID;
                // For type 5 under item 2, the result is the item link, then " > ", then a link to
                // HRTypeList.aspx?HRItemID=2 showing the type name. The type link carries the item
                // ID, not the type ID.
                return GetItemString(HRItemID) + " > " + "<a href=HRTypeList.aspx?HRItemID=" + HRItemID + " >" + uHRType.TypeName + "</a>";

            }
            catch
            {
                return "";
            }

        }



        /// <summary>
        /// 判断窗体样式:1全宽,2 900位置1,3 900位置2,4 900全宽,5 760位置1,6 760位置2,7 600位置1,8 600位置2,9 746(无右栏);10 750(无右栏)
        /// </summary>
        private void SetPlace()
        {
            // Place 0, the default, and values above 10 match no case, which leaves all three
            // widths null. Cases 2 to 8 sum to 746 pixels, for example 156+430+160 and
            // 156+295+295. Case 9 sums to 756, case 10 to 750, and case 1 splits 20%, 79% and 1%.
            switch (Place)
            {
                case 1:
                    LeftWidth = "20%";
                    CenterWidth = "79%";
                    RightWidth = "1%";
                    break;
                case 2:
                    //900位置1
                    LeftWidth = "156";
                    CenterWidth = "430";
                    RightWidth = "160";
                    break;
                case 3:
                    //900位置2
                    LeftWidth = "0";
                    CenterWidth = "590";
                    RightWidth = "156";
                    break;

                case 4:
                    //900全宽
                    LeftWidth = "0";
                    CenterWidth = "746";
                    RightWidth = "0";
                    break;
                case 5:
                    //760位置1
                    LeftWidth = "186";
                    CenterWidth = "560";
                    RightWidth = "0";
                    break;
                case 6:
                    //760位置2
                    LeftWidth = "0";
                    CenterWidth = "560";
                    RightWidth = "186";
                    break;

                case 7:
                    //600位置1
                    LeftWidth = "156";

                    CenterWidth = "295";
                    RightWidth = "295";
                    break;
                case 8:
                    //600位置2
                    LeftWidth = "295";
                    CenterWidth = "295";
                    RightWidth = "156";
                    break;


                case 9:
                    //746无右栏
                    LeftWidth = "206";
                    CenterWidth = "550";
                    RightWidth = "0";
                    break;
                case 10:
                    //750无右栏
                    LeftWidth = "250";
                    CenterWidth = "500";
                    RightWidth = "0";
                    break;
            }
        }




        /// <summary>
        /// 给表格对应栏赋显示。
        /// </summary>
        private void TableVisible()
        {
            // Only ever turns panels on; a false flag leaves the visibility set by the markup. The
            // flags checked cover Left0 to Left5, Center1 to Center7 and Right1 to Right3.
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
