/*
 * Acts as the admin landing control and only forwards the user. Page_Load checks the licence file
 * first, then a UserPowerID in session, then Obtetro.config in the site folder. Each
 * Response.Redirect ends the request, so the first failing check decides the destination. If all
 * checks pass, the user goes to the page named by MgtDefault.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Net;
using System.Web;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.SysMgt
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

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ChkLicense();

            if (Session["UserPowerID"] != null)
            {
                // The (int) unboxing requires the session value to have been stored as an int.
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            string oldConfigPath = Server.MapPath(@"\") + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + @"\Obtetro.config";

            if (!File.Exists(oldConfigPath))//如果文件没有上传
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx");
            }
            ConfigHelper ch = new ConfigHelper(oldConfigPath);
            // The target is the site folder plus MgtDefault plus .aspx, so a MgtDefault of
            // /SysMgt/Home leads to /<site web name>/SysMgt/Home.aspx.
            Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + ch.GetVale("MgtDefault") + ".aspx");

        }

        /// 检查授权
        private void ChkLicense()
        {
            // Status 0 passes. Status 1, a missing licence file, leads to message 23. Any other
            // value is appended to MessWord as No.#:n with message 24, so an expired licence shows
            // No.#:6. The session is cleared and abandoned before either redirect, so none of its
            // values carry over.
            byte IsLicenseFlag = IsLicense();

            if (IsLicenseFlag == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            if (IsLicenseFlag > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + IsLicenseFlag;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
        }

        private byte IsLicense()
        {
            IOHelper io = new IOHelper();
            // Result codes: 0 valid, 1 no file, 7 decryption failed, and 2 to 6 a failed domain,
            // IP, licensee name, company or expiry check.
            byte IsLicenseFlag = 0;
            string LicenseFile = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/") + "LicenseMgt/Obtetro.License";
            if (!File.Exists(LicenseFile))
            {
                IsLicenseFlag = 1;
            }
            else
            {
                string LicenseStr = "";
                try
                {
                    // The file is read as gb2312 text and passed through SDecryptString twice. If
                    // either pass throws, LicenseStr stays empty, the field checks below are
                    // skipped and 7 is returned.
                    LicenseStr = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(io.ReadText(LicenseFile, "gb2312")));
                }
                catch
                {
                    IsLicenseFlag = 7;
                }
                if (LicenseStr.Length > 0)
                {
                    // The decrypted text is comma-separated and must have at least ten fields.
                    // Fields 3, 4, 7, 8 and 9 are read as licensee name, company, expiry date,
                    // domain list and IP list.
                    string[] split = LicenseStr.Split(',');
                    string LicenseName = split[3];
                    string LicenseComp = split[4];
                    DateTime ExpireDate = DateTime.Parse(split[7]);
                    string LICENSE_DOMAIN = split[8];
                    string LICENSE_IP = split[9];

                    string HostUrl = Request.ServerVariables["Server_Name"];
                    string HostName = System.Net.Dns.GetHostName();
                    string HostIP = "";
                    string NowLicenseName = SiteHelper.GetSiteBasic(SiteConfig.SiteLicenseUser);
                    string NowLicenseComp = SiteHelper.GetSiteBasic(SiteConfig.SiteLicenseComp);

                    try
                    {
                        // The server IP is taken as the first address resolved for the machine's
                        // host name; a resolution error is swallowed.
                        IPHostEntry ip = System.Net.Dns.Resolve(HostName);
                        IPAddress[] address = ip.AddressList;
                        HostIP = address[0].ToString();
                    }
                    catch
                    {

                    }

                    // The literal 不限 turns this check off. Otherwise the check is substring
                    // containment, so a domain list a.com;b.com accepts a request for b.com.
                    if (LICENSE_DOMAIN != "不限")
                    {
                        if (LICENSE_DOMAIN.IndexOf(HostUrl) == -1)
                        {
                            IsLicenseFlag = 2;
                        }
                    }
                    if (LICENSE_IP != "不限")
                    {
                        if (LICENSE_IP.IndexOf(HostIP) == -1)
                        {
                            IsLicenseFlag = 3;
                        }
                    }

                    // The checks do not stop at the first failure; each later failing check
                    // overwrites the code. A licence for the wrong domain that has also expired
                    // therefore returns 6.
                    if (LicenseName != NowLicenseName)
                    {
                        IsLicenseFlag = 4;
                    }

                    if (LicenseComp != NowLicenseComp)
                    {
                        IsLicenseFlag = 5;
                    }

                    if (ExpireDate < System.DateTime.Now)
                    {
                        IsLicenseFlag = 6;
                    }
                }
            }

            return IsLicenseFlag;
        }

    }
}
