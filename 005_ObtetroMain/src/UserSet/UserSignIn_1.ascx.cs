/*
 * Sign-in control. On load it sends the site to the install wizard if the root Web.config is
 * missing. The sign-in button checks the captcha and transforms the password the same way
 * registration stored it. After a user row matches, it loads the user's name, power ID and power
 * name into session, checks the license file for power IDs above 1000, refreshes the cached web
 * items and writes an encrypted user-ID cookie. It then redirects to a local NextPage or to the
 * default page for that power level.
 */
using System;
using System.Data;
using System.Configuration;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.IO;
namespace Obtetro.Main.UserSet
{
    public partial class UserSet_UserSignIn_1 : System.Web.UI.UserControl
    {
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected TextBox txtCode;
        protected global::Obtetro.Main.AjaxFileInfo.AjaxFileInfo_NoiseImage NoiseImage1;
        protected Button btnSend;
        public StringHelper oStringHelper = new StringHelper();
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();
        public string GoPage;
        private void Page_Load(object sender, EventArgs e)
        {
            // A missing Web.config at the site root is taken to mean the site is not installed, so
            // the wizard restarts from its first step.
            String strDefFile = Server.MapPath("/") + "Web.config";
            if (!File.Exists(strDefFile))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/Main/Install/Default.aspx");
            }
        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            string Code = txtCode.Text;
            // The session code is lower-case, so the typed code is lowered for a case-insensitive
            // match. A missing or empty code always fails.
            if (Session["ImgCode"] == null || Session["ImgCode"].ToString() == "" || Session["ImgCode"].ToString() != Code.ToLower())
            {
                oStringHelper.MessageID = 6;
                Response.Redirect("/Main/MiniDefault.aspx?MessageId=" + oStringHelper.MessageID, true);
            }
            string Password = txtPassword.Text;
            string PassWordMethod;
            // This must match the transform used at registration, or the hashed or encrypted value
            // will not equal the stored one.
            PassWordMethod = System.Configuration.ConfigurationManager.AppSettings["PassWordMethod"];
            if (PassWordMethod == "md5")
            {
                Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "md5");
            }
            else
            {
                Password = SecurityHelper.SEncryptString(Password);
            }

            DataTable dt = oUserInfoCollection.UserInfoSignIn(txtUserName.Text, Password);
            if (dt.Rows.Count > 0)
            {
                Session["UserInfoID"] = (int)dt.Rows[0]["UserInfoID"];
                // GetUserInfo puts UserPowerID into session, and the next check reads it; if
                // loading fails, GetUserInfo redirects instead.
                GetUserInfo((int)Session["UserInfoID"]);

                string MgtDefault="";
                // Only power IDs above 1000 are checked against the license. State 0 passes, 1
                // means the license file is missing, and higher values name the failed check.
                // Either failure clears the session before redirecting.
                if ((int)Session["UserPowerID"] > 1000)
                {
                    byte LicenseState = IsLicense();
                    if (LicenseState == 1)
                    {
                        Session.Clear();
                        Session.Abandon();
                        oStringHelper.MessageID = 23;
                        Response.Redirect(ResolveUrl("/Main/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    if (LicenseState > 1)
                    {
                        Session.Clear();
                        Session.Abandon();
                        oStringHelper.MessWord = "No.#:" + LicenseState;
                        oStringHelper.MessageID = 24;
                        Response.Redirect(ResolveUrl("/Main/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    // The configured MgtDefault path is prefixed with /Main, and ".aspx" is
                    // appended at the redirect.
                    MgtDefault = "/Main" + System.Configuration.ConfigurationManager.AppSettings["MgtDefault"];
                }
                else
                {
                    MgtDefault = "/Main/Default";
                }
                WebItemCollection oWebItemCollection = new WebItemCollection();
                // The ordered web-item list is recached on every successful sign-in.
                Cache["WebItem"] = oWebItemCollection.ListWebItemOrd();
                WriteCookie((int)dt.Rows[0]["UserInfoID"]);
                oStringHelper.MessageID = 54;
                // NextPage is followed only when IsLocalUrl accepts it; otherwise the user goes to
                // MgtDefault with message 54.
                if (Request.QueryString["NextPage"] != null && IsLocalUrl(Request.QueryString["NextPage"]))
                {
                    string strNextPage = Request.QueryString["NextPage"];
                    Response.Redirect(strNextPage);
                }
                else
                {
                    Response.Redirect(MgtDefault + ".aspx?MessageId=" + oStringHelper.MessageID);
                }
            }
            else
            {
                oStringHelper.MessageID = 2;
                Response.Redirect("/Main/MiniDefault.aspx?MessageId=" + oStringHelper.MessageID);
            }

        }
        private void GetUserInfo(int UserInfoID)
        {
            bool IsGo = true;
            try
            {

                // Any exception while loading the user or writing session ends in a redirect to
                // message 3.
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);
                Session["UserName"] = oUserInfo.UserName;
                Session["UserPowerID"] = oUserInfo.UserPowerID;
                Session["UserPowerName"] = GetUserPower(oUserInfo.UserPowerID);
                IsGo = true;
            }
            catch
            {
                IsGo = false;
            }
            if (!IsGo)
            {
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");
            }
        }
        private String GetUserPower(int UserPowerID)
        {
            UserPower oUserPower = new UserPower();
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            try
            {
                // An exception during the lookup yields an empty power name rather than failing
                // the sign-in.
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                return oUserPower.PowerName;
            }
            catch
            {
                return "";
            }
        }
        private void WriteCookie(int UserInfoID)
        {

            HttpCookie userInfoCookie = Request.Cookies["UserInfoID"];
            // The new cookie replaces whatever the browser sent. Its value is the encrypted user
            // ID, and an Expires of DateTime.MinValue sends no expiry, so the cookie lasts only
            // for the browser session.
            userInfoCookie = new HttpCookie("UserInfoID", SecurityHelper.SEncryptString(UserInfoID.ToString()));
            userInfoCookie.Expires = DateTime.MinValue;
            Response.AppendCookie(userInfoCookie);
        }
        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url)) return false;
            string path = url.Split('?', '#')[0].Replace('\\', '/').Replace("\t", "").Replace("\r", "").Replace("\n", "").Trim();
            return path.IndexOf(':') == -1 && !path.StartsWith("//");
        }
        protected void btnReg_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Main/Register/Register.aspx", true);
        }
        /// <summary>
        /// The license file is decrypted twice and split on commas. Fields 3 and 4 must equal
        /// site-basic values 1 and 2, field 7 is the expiry date, and fields 8 and 9 list the
        /// allowed server names and IPs, or hold "不限" for no limit. The checks run in sequence and
        /// a later failure overwrites an earlier one, so a wrong server name on an expired license
        /// yields 6. A decryption error gives 7 and leaves the text empty, so no field check runs.
        /// </summary>
        private byte IsLicense()
        {
            IOHelper oIOHelper = new IOHelper();
            byte LicenseState = 0;
            string strLicenseFile = Server.MapPath("/Main/") + "LicenseMgt/Obtetro.License";
            if (!File.Exists(strLicenseFile))
            {
                LicenseState = 1;
            }
            else
            {
                string strLicense = "";
                try
                {
                    strLicense = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(strLicenseFile, "gb2312")));
                }
                catch
                {
                    LicenseState = 7;
                }
                if (strLicense.Length > 0)
                {
                    string[] LicenseItems = strLicense.Split(',');
                    string LicBasic1 = LicenseItems[3];
                    string LicBasic2 = LicenseItems[4];
                    DateTime LicExpire = DateTime.Parse(LicenseItems[7]);
                    string LicServerNames = LicenseItems[8];
                    string LicServerIPs = LicenseItems[9];
                    // The server IP is the first address of this host's DNS entry; if resolving
                    // fails it stays empty.
                    string ServerName = Request.ServerVariables["Server_Name"];
                    string HostName = Dns.GetHostName();
                    string ServerIP = "";
                    string SiteBasic1 = SiteHelper.GetSiteBasic(1);
                    string SiteBasic2 = SiteHelper.GetSiteBasic(2);
                    try
                    {
                        IPHostEntry oHostEntry = Dns.Resolve(HostName);
                        IPAddress[] AddressList = oHostEntry.AddressList;
                        ServerIP = AddressList[0].ToString();
                    }
                    catch
                    {
                    }
                    if (LicServerNames != "不限")
                    {
                        // The check is a substring test, so the name passes when it appears
                        // anywhere inside the listed text.
                        if (LicServerNames.IndexOf(ServerName) == -1)
                        {
                            LicenseState = 2;
                        }
                    }
                    if (LicServerIPs != "不限")
                    {
                        if (LicServerIPs.IndexOf(ServerIP) == -1)
                        {
                            LicenseState = 3;
                        }
                    }
                    if (LicBasic1 != SiteBasic1)
                    {
                        LicenseState = 4;
                    }
                    if (LicBasic2 != SiteBasic2)
                    {
                        LicenseState = 5;
                    }
                    if (LicExpire < DateTime.Now)
                    {
                        LicenseState = 6;
                    }
                }
            }
            return LicenseState;
        }

    }
}
