/*
 * Admin entry control that ends each path with a redirect. Page_Load first runs the license check,
 * then requires a UserPowerID in session. It then sends the user to the install page when
 * Obtetro.config is missing, or to the page named by the config's MgtDefault key. ChkLicense maps
 * the code from IsLicense to a redirect to the license upload page: 1 means the license file is
 * missing, 2 to 7 mean a failed check, 0 lets the request continue. IsLicense reads, decrypts and
 * splits the license file, then compares its fields with the host and site settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack.SysMgt
{
    public class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        public int UserPowerID;
        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;
        public StringHelper oStringHelper = new StringHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the session check, so a license failure redirects even a logged-in user.
            ChkLicense();
            if (Session["UserPowerID"] != null)
            {
                // The unboxing cast throws InvalidCastException if the stored value is not an int.
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                // The one-argument Redirect ends the response, so the config check below runs only
                // for a session that has UserPowerID.
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            string ConfigPath = Server.MapPath("/") + SiteHelper.GetSiteBasic(7) + "\\Obtetro.config";
            if (!System.IO.File.Exists(ConfigPath))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            else
            {
                ConfigHelper oConfigHelper = new ConfigHelper(ConfigPath);
                // MgtDefault sits between the site folder and ".aspx", so it needs a leading '/'.
                // "/SysMgt/Home" becomes "/" + GetSiteBasic(7) + "/SysMgt/Home.aspx".
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + oConfigHelper.GetVale("MgtDefault") + ".aspx");
            }
        }
        private void ChkLicense()
        {
            byte IsLic = IsLicense();
            // The session is cleared and abandoned before each redirect, so a license failure
            // leaves no logged-in state behind.
            if (IsLic == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            else if (IsLic > 1)
            {
                Session.Clear();
                Session.Abandon();
                // The failure code travels in MessWord, e.g. "No.#:6" for an expired date. For
                // code 1 the MessWord of oStringHelper is sent as it stands.
                oStringHelper.MessWord = "No.#:" + IsLic;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }

        }
        /// <summary>
        /// Returns 0 when the license passes. 1 means no file, 7 means reading or decrypting
        /// failed, and 2 to 6 mean a field check failed. The field checks run in order and each
        /// failure overwrites the code, so the last failing check wins: a wrong server name (2)
        /// plus an expiry (6) returns 6.
        /// </summary>
        private byte IsLicense()
        {
            IOHelper oIOHelper = new IOHelper();
            byte IsLic = 0;
            string LicensePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/" + "Obtetro.License";
            if (!System.IO.File.Exists(LicensePath))
            {
                IsLic = 1;
            }
            else
            {
                string LicenseStr = "";
                try
                {
                    // The file is read as gb2312 text and decrypted twice. Any exception gives 7
                    // and leaves LicenseStr empty, so the field checks below are skipped.
                    LicenseStr = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(LicensePath, "gb2312")));
                }
                catch
                {
                    IsLic = 7;
                }
                if (LicenseStr.Length > 0)
                {
                    // Fields are positional: index 3 is compared with GetSiteBasic(1), 4 with
                    // GetSiteBasic(2), 7 is the expiry date, 8 the allowed server names and 9 the
                    // allowed IPs. Fewer than ten fields, or a date that does not parse, throws
                    // here uncaught.
                    string[] LicArr = LicenseStr.Split(',');
                    string CustomerID = LicArr[3];
                    string ProductID = LicArr[4];
                    DateTime LimitSiteTime = DateTime.Parse(LicArr[7]);
                    string LimitServerName = LicArr[8];
                    string LimitIP = LicArr[9];
                    string ServerName = Request.ServerVariables["Server_Name"];
                    string ServerIP = System.Net.Dns.GetHostName();
                    string SiteIP = "";
                    string SiteCustomerID = SiteHelper.GetSiteBasic(1);
                    string SiteProductID = SiteHelper.GetSiteBasic(2);
                    try
                    {
                        // Takes the first address the machine's host name resolves to; a failed
                        // lookup leaves SiteIP empty.
                        System.Net.IPHostEntry iphostentry = System.Net.Dns.Resolve(ServerIP);
                        System.Net.IPAddress[] ipaddress = iphostentry.AddressList;
                        SiteIP = ipaddress[0].ToString();
                    }
                    catch { }
                    // These are substring tests: the request's Server_Name, or the resolved IP,
                    // must appear somewhere in the listed value. A field equal to the literal
                    // shown skips its test.
                    if (LimitServerName != "不限")
                    {
                        if (LimitServerName.IndexOf(ServerName) == -1)
                        {
                            IsLic = 2;
                        }
                    }
                    if (LimitIP != "不限")
                    {
                        if (LimitIP.IndexOf(SiteIP) == -1)
                        {
                            IsLic = 3;
                        }
                    }
                    if (CustomerID != SiteCustomerID)
                    {
                        IsLic = 4;
                    }
                    if (ProductID != SiteProductID)
                    {
                        IsLic = 5;
                    }
                    // Compared with local server time; an expiry earlier than now gives 6.
                    if (LimitSiteTime < DateTime.Now)
                    {
                        IsLic = 6;
                    }
                }
            }
            return IsLic;
        }
    }
}
