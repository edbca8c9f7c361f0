/*
 * Guards the admin entry point and then forwards to the configured management page, so it renders
 * no content of its own. On each load it checks the license file, requires a UserPowerID in the
 * session, requires the Obtetro.config file under the app folder, and finally redirects to the
 * page named by the MgtDefault setting. Each failed check redirects elsewhere, and a redirect ends
 * the request, so later checks run only when earlier ones pass. IsLicense returns a numeric code
 * that ChkLicense turns into a message for the license upload page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysMgt
{
    public partial class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        public int UserPowerID;
        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;

        protected void Page_Load(object sender, EventArgs e)
        {
            ChkLicense();
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // A missing config file is taken as a sign the app is not installed: the install step
            // is cleared from the session and the browser goes to the installer.
            string strMapFile = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "\\Obtetro.config";
            if (!System.IO.File.Exists(strMapFile))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Install/Default.aspx");
            }

            ConfigHelper configHelper = new ConfigHelper(strMapFile);
            // The MgtDefault value is appended directly after the app folder name and before
            // ".aspx", so it needs its own leading slash and no extension.
            Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + configHelper.GetVale("MgtDefault") + ".aspx");

        }

        private void ChkLicense()
        {
            // Code 0 passes. Code 1 (no license file) and every higher code clear and abandon the
            // session before redirecting. Codes above 1 also put "No.#:" plus the code into
            // MessWord, so code 6 sends "No.#:6".
            byte PassType = IsLicense();
            if (PassType == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            if (PassType > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + PassType;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
        }

        private byte IsLicense()
        {
            IOHelper oIOHelper = new IOHelper();
            // Later checks overwrite earlier ones, so when several fail the last failing check
            // decides the code; a domain mismatch together with a past date gives 6.
            byte PassType = 0;
            string strLicenseFile = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/Obtetro.License";
            if (!System.IO.File.Exists(strLicenseFile))
            {
                PassType = 1;
            }
            else
            {
                string strConfig = "";
                try
                {
                    // The file is read as gb2312 text and decrypted twice. A failure at any stage
                    // sets code 7 and leaves strConfig empty, so the field checks are skipped.
                    strConfig = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(strLicenseFile, "gb2312")));
                }
                catch
                {
                    PassType = 7;
                }

                if (strConfig.Length > 0)
                {
                    // Fields are taken by position from the comma-split text: 3 is compared as the
                    // site URL, 4 as the site path, 7 as a date, 8 as the allowed domains and 9 as
                    // the allowed IPs.
                    string[] strArray = strConfig.Split(',');
                    string strSiteUrl = strArray[3];
                    string strSitePath = strArray[4];
                    DateTime NetTimeAl = DateTime.Parse(strArray[7]);
                    string LimitDomain = strArray[8];
                    string LimitIP = strArray[9];
                    string Domain = Request.ServerVariables["Server_Name"];
                    string HOSTNAME = System.Net.Dns.GetHostName();
                    string HOST_IP = "";
                    string strSiteUrlNot = SiteHelper.GetSiteBasic(1);
                    string strSitePathNot = SiteHelper.GetSiteBasic(2);

                    try
                    {
                        // HOST_IP is the first address the local host name resolves to; resolution
                        // errors are ignored.
                        System.Net.IPHostEntry HOST_NAME = System.Net.Dns.Resolve(HOSTNAME);
                        System.Net.IPAddress[] HOST_IPS = HOST_NAME.AddressList;
                        HOST_IP = HOST_IPS[0].ToString();
                    }
                    catch { }

                    // "不限" turns a limit off. Otherwise the check is a substring match, so the
                    // server name only has to appear somewhere in the list; "b.com" passes against
                    // "a.b.com,c.com".
                    if (LimitDomain != "不限")
                    {
                        if (LimitDomain.IndexOf(Domain) == -1)
                        {
                            PassType = 2;
                        }
                    }
                    if (LimitIP != "不限")
                    {
                        if (LimitIP.IndexOf(HOST_IP) == -1)
                        {
                            PassType = 3;
                        }
                    }
                    // Codes 4 and 5 are set when the license's URL or path equals the values
                    // GetSiteBasic returns for 1 and 2.
                    if (strSiteUrl == strSiteUrlNot)
                    {
                        PassType = 4;
                    }
                    if (strSitePath == strSitePathNot)
                    {
                        PassType = 5;
                    }
                    // Code 6 is set when the date in field 7 is already past, compared with the
                    // server's local time.
                    if (NetTimeAl < System.DateTime.Now)
                    {
                        PassType = 6;
                    }
                }
            }
            return PassType;
        }


    }
}
