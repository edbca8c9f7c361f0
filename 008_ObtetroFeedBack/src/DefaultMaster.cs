/*
 * Master page for the management pages. Every load resolves the visitor's power id from session
 * and cookie, then refuses the request unless that power grants the tool mapped to the current
 * URL, and only then lays out the page. Content pages set Place and the blChp, strChp, cssChp and
 * bgChp fields in their own Page_Load, which ASP.NET runs before this master's Load, so SetPlace
 * and TableVisible already see those values. A MessageID query value opens centre panel 2 with the
 * looked-up text. The web item table, tool panel and navigation strings are filled last into
 * public fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack;
using Obtetro.FeedBack.SysCode;
using MessageSet = Obtetro.AppPack.SysCode.MessageSet;
using MessageSetCollection = Obtetro.AppPack.SysCode.MessageSetCollection;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack
{
    /// <summary>
    /// name:DefaultMaster
    /// Description:bind the website to master page,tools list to user power
    /// createtime:2005-12-06
    /// </summary>
    public class DefaultMaster : System.Web.UI.MasterPage
    {
        //网站的样式
        public static string Theme;

        #region    table width
        //table表格宽度
        public string LeftWidth;
        /// <summary>
        /// Width strings are set only by SetPlace; they hold either percentages (Place 1) or bare
        /// pixel numbers, and they stay null for a Place that has no case.
        /// </summary>
        public string CenterWidth;
        public string RightWidth;

        #endregion

        #region 面板名称
        /// <summary>
        /// One title string per panel slot; a content page sets the ones for the panels it turns
        /// on.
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

        #endregion

        #region 面板显示控制
        /// <summary>
        /// These flags can only turn panels on in TableVisible; a false flag leaves that panel's
        /// Visible value unchanged.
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
        #endregion

        #region 面板背景样式
        /// <summary>
        /// Background and title style values are plain strings; the message branch and SetUserTool
        /// set their own panels' values to 1.
        /// </summary>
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
        #endregion

        #region 面板标题样式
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
        #endregion

        #region 网站变量
        public string SitePath;
        public string MgtDefault;
        public string SiteNav;
        public string SiteBar;
        /// <summary>
        /// Set by GetSiteNav from the FBItemID query value, and 0 when that value is absent.
        /// </summary>
        public int FBItemID;
        public string SiteName;
        /// <summary>
        /// Layout selector read by SetPlace; content pages assign it before this master loads.
        /// </summary>
        public int Place; //页面位置

        #endregion

        #region web controls
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter2;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter4;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter5;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter6;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter6;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter7;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter7;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight2;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft0;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft0;
        protected Obtetro.FeedBack.CtrlSys.CtrlSys_ToolTypeList_2 ToolTypeList_2_1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft2;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft4;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft5;
        protected System.Web.UI.HtmlControls.HtmlForm DefaultForm;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected System.Web.UI.WebControls.Label lblVersion;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Power is resolved and checked before anything else is set up; a refused check
            // redirects and ends the request, so the rest of this load never runs.
            int UserPowerID = ChkUserSession();
            CheckPower(UserPowerID);

            lblVersion.Text = SiteHelper.GetSiteBasic(3);
            // The same MgtDefault setting is read again by GetSiteNav to build the first
            // navigation link.
            MgtDefault = ConfigurationManager.AppSettings["MgtDefault"];
            SitePath = Request.FilePath;

            SetPlace(); //页面位置
            TableVisible(); //面板标题/显示控制

            // Theme is static, so the value stored here is shared by all requests and is what
            // content pages' PreInit handlers read on later requests.
            Theme = System.Configuration.ConfigurationManager.AppSettings["Theme"];


            //信息提示
            if (Request.QueryString["MessageID"] != null)
            {
                // Reached when a MessageID key is present; the lookup ignores case, so MessageId
                // links match too. This branch shows centre panel 2 whatever blChpCenter2 holds.
                tbCenter2.Visible = true;
                cssChpCenter2 = "1";
                strChpCenter2 = "信息";
                bgChpCenter2 = "1";
                String MessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    // MessWord is HTML-encoded before it is formatted into the message text that
                    // lblMessage shows.
                    MessWord = HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
                }
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }

            //绑定栏目
            BindWebItem();

            //绑定工具
            SetUserTool();

            //Web_Nav
            GetSiteNav();
        }

        /// <summary>
        /// 检测session
        /// 默认是【1】游客
        /// </summary>
        /// <returns>UserPowerID</returns>
        private int ChkUserSession()
        {
            // The cookie is only consulted when the IsChkAdminPower setting exists, whatever its
            // value; otherwise only a power already stored in the session counts.
            int UserPowerID = 1;

            if (System.Configuration.ConfigurationManager.AppSettings["IsChkAdminPower"] != null)
            {
                //检测cookie
                if (Request.Cookies["UserInfoID"] != null)
                {
                    int RCookieUserInfoID = 0;
                    int LogUserInfoID = 0;
                    try
                    {
                        // A cookie that fails to decrypt or to parse as an integer sends the user
                        // to message 3.
                        RCookieUserInfoID = int.Parse(SecurityHelper.SDecryptString(Request.Cookies["UserInfoID"].Value));
                    }
                    catch
                    {
                        //cookie错误！
                        Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
                    }

                    // BlChk marks that the session must be rebuilt: either no user id is in the
                    // session yet, or the cookie now names a different user.
                    bool BlChk = false;
                    if (Session["UserInfoID"] != null)
                    {
                        //检测2个session是否一致
                        LogUserInfoID = (int)Session["UserInfoID"];
                        if (RCookieUserInfoID != LogUserInfoID)
                        {
                            BlChk = true;
                        }
                    }
                    else
                    {
                        BlChk = true;
                    }

                    //重设Session
                    if (BlChk)
                    {
                        // The cookie id is stored first so that GetUserInfo loads the name and
                        // power for that user, and the power read below then belongs to the same
                        // user.
                        Session["UserInfoID"] = RCookieUserInfoID;
                        GetUserInfo((int)Session["UserInfoID"]);
                    }

                }
            }

            //检测管理员
            if (Session["UserPowerID"] != null)
            {
                // Falls back to 1 whenever no power was stored, for example when the setting is
                // absent or no cookie was sent.
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }

            return UserPowerID;
        }

        /// <summary>
        /// get userinfo list
        /// </summary>
        private void GetUserInfo(int UserInfoID)
        {
            bool blChk = true;
            Obtetro.FeedBack.SysCode.UserInfo oUserInfo = new UserInfo();
            Obtetro.FeedBack.SysCode.UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                // On success the session gets the user name, power id and power name together; any
                // lookup failure redirects to message 3.
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);
                Session["UserName"] = oUserInfo.UserName;
                Session["UserPowerID"] = oUserInfo.UserPowerID;
                Session["UserPowerName"] = GetUserPower(oUserInfo.UserPowerID);
                blChk = true;
            }
            catch
            {
                blChk = false;
            }
            if (!blChk)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }
        /// <summary>
        /// get userpower list
        /// </summary>
        private string GetUserPower(int UserPowerID)
        {
            Obtetro.FeedBack.SysCode.UserPower oUserPower = new UserPower();
            Obtetro.FeedBack.SysCode.UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            try
            {
                // Returns an empty name instead of failing when the power record cannot be loaded.
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                return oUserPower.PowerName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// CheckPower
        /// </summary>
        /// <param name="UserPowerID"></param>
        private void CheckPower(int UserPowerID)
        {
            // blChk stays false unless a matching id is found, so the default outcome of this
            // check is a redirect.
            bool blChk = false;
            string SitePath = Request.FilePath;
            Obtetro.FeedBack.SysCode.Tool oTool = new Tool();
            Obtetro.FeedBack.SysCode.ToolCollection oToolCollection = new ToolCollection();
            // GetSiteBasic(5) must parse as an integer, because it is used as the tool type id for
            // the URL lookup.
            int TypeID = int.Parse(SiteHelper.GetSiteBasic(5));
            string SiteDomain = SiteHelper.GetSiteBasic(7);

            // Example: with SiteDomain FeedBack (8 characters) and FilePath
            // /FeedBack/FBMgt/FBTypeMgt.aspx, Remove(0, 9) leaves FBMgt/FBTypeMgt.aspx, the form
            // passed to GetToolByUrl.
            SitePath = SitePath.Remove(0, SiteDomain.Length + 1); //move first style

            try
            {
                oTool = oToolCollection.GetToolByUrl(SitePath, TypeID);

                //get userpowertool
                Obtetro.FeedBack.SysCode.UserPowerTool oUserPowerTool = new UserPowerTool();
                Obtetro.FeedBack.SysCode.UserPowerToolCollection oUserPowerToolCollection = new UserPowerToolCollection();
                oUserPowerTool = oUserPowerToolCollection.GetUserPowerToolByUserPower(UserPowerID, oTool.ToolTypeID);
                // ToolID holds a comma-separated id list, e.g. 3,7,12; the page passes when one
                // entry equals the tool's id, such as 7.
                string strToolID = oUserPowerTool.ToolID;
                string[] arrToolID = strToolID.Split(',');
                //check userpower
                for (int i = 0; i < arrToolID.Length; i++)
                {
                    if (int.Parse(arrToolID[i]) == oTool.ToolID)
                    {
                        blChk = true;
                    }
                }
            }
            catch
            {
                // Any failure counts as no permission. This includes no tool for the URL, no power
                // record, or an entry that is not a number, which also covers an empty entry from
                // a list like 3,,7.
                blChk = false;
            }

            if (!blChk)
            {
                //权限错误！
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }

        /// <summary>
        /// get web dataTable
        /// </summary>
        public DataTable dtWebItem = new DataTable();
        private void BindWebItem()
        {
            //web_Item cache
            WebItemCollection oWebItemCollection = new WebItemCollection();
            // The public dtWebItem is replaced on every load with the table from ListWebItemCache.
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// getUserTool
        /// </summary>      
        public void SetUserTool()
        {
            string theUrl = Request.Path;
            theUrl = Regex.Match(theUrl, @"(?<=/)\w*(?=/)").ToString();
            // Left panel 1 is always shown with the function menu title, whatever blChpLeft1 the
            // content page set.
            tbLeft1.Visible = true;
            //信息提示
            cssChpLeft1 = "1";
            strChpLeft1 = "功能菜单";
            bgChpLeft1 = "1";
        }

        /// <summary>
        /// link messageset
        /// </summary>
        private string getMessage(int intMessageID, String MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);

                // The stored content is a format string whose {0} receives MessWord; a missing
                // message, or content with other placeholders, makes the method return the error
                // text.
                return string.Format(oMessageSet.Content, MessWord);
            }
            catch
            {
                return "错误！";
            }
        }

        private void GetSiteNav()
        {
            // The first link always points at the MgtDefault setting with .aspx appended, relative
            // to the parent folder.
            string FirstNav = "<a href='" + ".." + ConfigurationManager.AppSettings["MgtDefault"] + ".aspx'>反馈</a>";
            string SecondNav = "";
            // FBItemID is reset on every load, so it reflects only the current query.
            FBItemID = 0;
            if (Request.QueryString["FBItemID"] != null)
            {
                FBItemID = int.Parse(Request.QueryString["FBItemID"]);
                //FBItem
                FBItem oFBItem = new FBItem();
                FBItemCollection oFBItemCollection = new FBItemCollection();
                try
                {
                    // A failed lookup is ignored, so the link then uses the ItemName of a newly
                    // created FBItem.
                    oFBItem = oFBItemCollection.FBItem(FBItemID);
                }
                catch { }

                this.SiteName = oFBItem.ItemName;
                SecondNav = " > <a href=" + "../FBMgt/FBTopicList.aspx?FBItemID=" + FBItemID + " >" + oFBItem.ItemName + "</a>";
            }
            
            //as use system
            if (Request.QueryString["imgname"] != null)
            {
                // An imgname value replaces any item link, so it wins when both query keys are
                // present; it is HTML-encoded before it goes into the link text.
                SecondNav = " > <a href=" + "../FBMgt/StyleMgt.aspx>样式设定</a> > " + HttpUtility.HtmlEncode(Request.QueryString["imgname"]);
            }

            // SiteBar is the same trail without the leading first link.
            SiteNav = FirstNav + SecondNav;
            SiteBar = SecondNav;
        }

        /// <summary>
        /// 页面类型
        /// </summary>
        private void SetPlace()
        {
            // Cases 2 to 8 split a 746-pixel row, e.g. 156 + 430 + 160, and a width of 0 marks an
            // unused column. Place 0, the default, matches no case and leaves all widths null.
            switch (Place)
            {
                case 1:   //运维管理
                    LeftWidth = "20%";
                    CenterWidth = "79%";
                    RightWidth = "1%";
                    break;
                case 2:
                    LeftWidth = "156";
                    CenterWidth = "430";
                    RightWidth = "160";
                    break;
                case 3:   //2列右
                    LeftWidth = "0";
                    CenterWidth = "590";
                    RightWidth = "156";
                    break;
                case 4:   //无列
                    LeftWidth = "0";
                    CenterWidth = "746";
                    RightWidth = "0";
                    break;
                case 5:    //2列
                    LeftWidth = "186";
                    CenterWidth = "560";
                    RightWidth = "0";
                    break;
                case 6:    //2列右
                    LeftWidth = "0";
                    CenterWidth = "560";
                    RightWidth = "186";
                    break;
                case 7:    //2列双列
                    LeftWidth = "156";
                    CenterWidth = "295";
                    RightWidth = "295";
                    break;
                case 8:    //2列双列右
                    LeftWidth = "295";
                    CenterWidth = "295";
                    RightWidth = "156";
                    break;
                case 9:    //2列
                    LeftWidth = "206";
                    CenterWidth = "550";
                    RightWidth = "0";
                    break;
                case 10:    //2列
                    LeftWidth = "250";
                    CenterWidth = "500";
                    RightWidth = "0";
                    break;
            }
        }

        private void TableVisible()
        {

            #region  每个表格【td】的显示Visible
            // Each flag can only switch its panel on; later steps in Page_Load, namely the
            // MessageID branch and SetUserTool, can also switch panels on.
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

            #endregion
        }
    }

}
