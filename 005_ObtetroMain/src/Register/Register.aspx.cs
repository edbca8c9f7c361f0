/*
 * Handles a posted registration form. Page_Load acts only when a captcha field is posted: it
 * compares the field with the code that the noise image stored in session. When user name,
 * password and email are all present, it calls DoUserAdd, which validates them through SetInfo,
 * inserts the user, signs the user in through session and redirects. Every failure ends in a
 * redirect that carries a message ID, and sometimes a message word, for the target page to show.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.Register
{
    public partial class Register_Register : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected global::Obtetro.Main.AjaxFileInfo.AjaxFileInfo_NoiseImage NoiseImage1;
        private int UserPowerID;
        private int UpdateID;
        private string UserName;
        private string Password;
        private string Email;
        private byte Sex;
        private string GoPage;
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
        public StringHelper oStringHelper = new StringHelper();
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Default target after a successful registration; SetInfo switches it to Register.aspx
            // on validation failures.
            GoPage = "/Main/Default.aspx";
            if (Request.Params["txtCode"] != null)
            {
                // The session code is stored in lower case, so lowering the typed code makes the
                // check case-insensitive. A missing or already cleared code always fails.
                if (Session["ImgCode"] == null || Session["ImgCode"].ToString() == "" || Session["ImgCode"].ToString() != Request.Params["txtCode"].ToLower())
                {
                    oStringHelper.MessageID = 6;
                    Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID, true);
                }
                if (Request.Params["txtUserName"] != null && Request.Params["txtPassword"] != null && Request.Params["txtEmail"] != null)
                {
                    UserName = Request.Params["txtUserName"];
                    Password = Request.Params["txtPassword"];
                    Email = Request.Params["txtEmail"];                    
                    DoUserAdd();
                }
            }
        }

        private void SetInfo()
        {
            // Each failed check redirects with endResponse true, which ends the request, so later
            // checks and the insert never run.
            if (!oStringHelper.IsStringForm(UserName))
            {
                oStringHelper.MessageID = 11;
                GoPage = "Register.aspx";
                Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID, true);
            }
            if (IsReg(UserName))
            {
                oStringHelper.MessageID = 7;
                oStringHelper.MessWord = "用户名";
                GoPage = "Register.aspx";
                Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord, true);
            }
            // IsMatch is not anchored, so any text that contains an address-shaped part passes.
            if (!Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
            {
                oStringHelper.MessageID = 12;
                GoPage = "Register.aspx";
                Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID, true);
            }
            oUserInfo.UserName = UserName;
            string PassWordMethod;
            // The stored form depends on the PassWordMethod setting: an MD5 hash when it is "md5",
            // otherwise SEncryptString. Sign-in must apply the same transform for the values to
            // match.
            PassWordMethod = System.Configuration.ConfigurationSettings.AppSettings["PassWordMethod"];
            if (PassWordMethod == "md5")
            {
                oUserInfo.Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "md5");
            }
            else
            {
                oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            }
            oUserInfo.Email = Email;
            // New accounts always get power ID 2.
            oUserInfo.UserPowerID = 2;
        }
        private bool IsReg(string UserName)
        {
            // A lookup that returns without throwing is taken to mean the name is already in use;
            // any exception counts as the name being free.
            UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                oUserInfoCollection.GetUserInfoByUserName(UserName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void DoUserAdd()
        {
            try
            {
                SetInfo();
                // Clearing the code right after validation stops the same captcha from being used
                // for a second registration.
                Session["ImgCode"] = "";
                oUserInfoCollection.Add(ref oUserInfo);
                Session["UserInfoID"] = oUserInfo.UserInfoID;
                Session["UserPowerID"] = oUserInfo.UserPowerID;
                oStringHelper.MessageID = 55;
                // This redirect ends the request, so the redirect after the catch is reached only
                // when a SqlException was caught.
                Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID);
            }
            catch (SqlException exc)
            {
                // 2627 is SQL Server's unique-key violation, reported with the same
                // duplicate-user-name message as the IsReg check.
                if (exc.Number == 2627)
                {
                    oStringHelper.MessageID = 7;
                    oStringHelper.MessWord = "用户名";
                }
                else
                {
                    oStringHelper.MessageID = 1;
                }
            }
            Response.Redirect(GoPage + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);

        }
    }
}
