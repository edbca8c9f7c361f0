/*
 * Acts as an admin entry control that checks the site license, requires a logged-in session and a
 * config file, and then sends the browser on to the configured management start page. Page_Load
 * calls ChkLicense first. ChkLicense uses IsLicense to read and decrypt a license file, compare it
 * with the current host, serial values and clock, and redirect to the license upload page on any
 * nonzero code. Each Response.Redirect ends the request, so later steps run only when the earlier
 * checks pass.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.SysMgt
{
	/// <summary>
	/// Description of SysMgt.
	/// </summary>
	public class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
	{
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Filled from the session value "UserPowerID" on load, and left at 0 when the user is
        /// redirected for having no session.
        /// </summary>
        public int UserPowerID;

        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;
        public StringHelper oStringHelper = new StringHelper();
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The license check runs before the session check, so an unlicensed site redirects
            // even users who are logged in.
            ChkLicense();
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect(("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath)) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // The config file sits in the site path folder under the web root. If it is missing,
            // the stored install step is dropped from the session before the browser is sent to
            // the installer.
            string path = Server.MapPath("/") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\Obtetro.config";
            if(false == System.IO.File.Exists(path))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx");
            }
            ConfigHelper oConfigHelper = new ConfigHelper (path);
            // The "MgtDefault" value is a path fragment without extension, and ".aspx" is appended
            // to it. For example, a value "/SysMgt/Main" gives "/{site path}/SysMgt/Main.aspx".
            Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + oConfigHelper.GetVale("MgtDefault") + ".aspx"); 
        }

        /// <summary>
        /// 壮态状态检查
        /// </summary>
        private void ChkLicense()
        {
            // Code 1 (no license file) gets message 23, and codes 2 to 7 get message 24 with the
            // code in MessWord. For example, an expired license sends "No.#:6". The session is
            // cleared and abandoned first, so the user must sign in again.
            byte RetVal = IsLicense();
            if (RetVal == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            if (RetVal > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + RetVal;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
 
        }

        /// <summary>
        /// 检查授权正确性
        /// 0.正常, 1.无授权文件，2.授用域名不符,3.授权IP不符，4.类型不符，5.版本不符，6.过期，7.验证失败
        /// </summary>
        /// <returns></returns>
        private byte IsLicense()
        {
            IOHelper oIOHelper = new IOHelper();
            byte RetVal = 0;
            string Path = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/Obtetro.License";
            if (false == System.IO.File.Exists(Path))
            {
                RetVal = 1;
            }
            else
            {
                string sContent = "";
                try
                {
                    // The file is read as gb2312 text and passed through SDecryptString twice. Any
                    // exception leaves sContent empty, so code 7 is returned and no further checks
                    // run.
                    sContent = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(Path, "gb2312")));
                }
                catch
                {
                    RetVal = 7;
                }
                if (sContent.Length > 0)
                {
                    // The fields are comma-separated: 3 and 4 are the serial values, 7 the expiry
                    // date, 8 the allowed domains and 9 the allowed server IPs. Fewer than ten
                    // fields, or an unparsable date, throws out of this method.
                    string[] strLicense = sContent.Split(',');

                    string SerialNumberE = strLicense[3];
                    string SerialNumberC = strLicense[4];
                    DateTime ExpDate = DateTime.Parse(strLicense[7]);
                    string DomainName = strLicense[8];
                    string ServerIP = strLicense[9];

                    string mDomainName = Request.ServerVariables["Server_Name"];
                    string mServerIP = Dns.GetHostName();
                    string mLocalIP = "";
                    String aSerialNumberE = SiteHelper.GetSiteBasic(1);
                    String aSerialNumberC = SiteHelper.GetSiteBasic(2);

                    // The local IP is the first address in the DNS entry for the machine's host
                    // name, and it stays empty if resolution fails.
                    try
                    {
                        //取得本地局域网IP地址

                        IPHostEntry lhe = Dns.Resolve(mServerIP);

                        IPAddress[] ipAddress = lhe.AddressList;
                        mLocalIP = ipAddress[0].ToString();
                    }
                    catch 
                    {
                        ;
                    }
                    // This is a substring match, so the field can list several domains. The
                    // literal compared here turns the check off.
                    if (DomainName != "不限")
                    {
                        if (DomainName.IndexOf(mDomainName) == -1)
                        {
                            RetVal = 2;
                        }
                    }
                    if (ServerIP != "不限")
                    {
                        if (ServerIP.IndexOf(mLocalIP) == -1)
                        {
                            RetVal = 3;

                        }
                    }
                    // The checks are not exclusive, because each failure overwrites RetVal and the
                    // last failing check wins. For example, a wrong domain on an expired license
                    // returns 6.
                    if (SerialNumberE != aSerialNumberE )
                    {
                        RetVal = 4;
                    }
                    if (SerialNumberC != aSerialNumberC)
                    {
                        RetVal = 5;
                    }

                    // The expiry is compared with the server's local time. A date with no time
                    // part parses as midnight, so it fails from the start of that day.
                    if (ExpDate < DateTime.Now)
                    {
                        RetVal = 6;
                    }
                }
            }
            return RetVal;
        }
    }
}
