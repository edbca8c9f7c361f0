/*
 * Always ends in a redirect and never renders content. It checks the license first, then requires
 * UserPowerID in session, then the Obtetro.config file, and finally forwards to the start page
 * named by the MgtDefault setting. Each Response.Redirect ends the request, so the first failing
 * check picks the destination. IsLicense yields a status code, and ChkLicense turns any non-zero
 * code into a redirect to the license page after discarding the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.HelperCode;

namespace Obtetro.HtmlCreater.SysMgt
{
	public class SysMgt_AdminIndex_1 : UserControl
	{
        public StringHelper oStringHelper = new StringHelper();
        public int UserPowerID = 0;
        public string PowerName;
        public string PowerMemo;
        public int IsDel = 0;
        public int ListOrder = 0;
        public int Icon = 0;
        public bool IsShow = false;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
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
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            string DbFileName = Server.MapPath("/") + SiteHelper.GetSiteBasic(7)+"\\Obtetro.config";
            if (!System.IO.File.Exists(DbFileName))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            ConfigHelper oConfigHelper = new ConfigHelper(DbFileName);
            // The target is "/" + GetSiteBasic(7) + MgtDefault + ".aspx", so MgtDefault needs a
            // leading slash and no extension. For example, setting X with MgtDefault
            // "/SysMgt/Main" gives "/X/SysMgt/Main.aspx".
            Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + oConfigHelper.GetVale("MgtDefault") + ".aspx");
        }
        /// <summary>
        /// Code 1 sends MessageId 23. Codes 2 to 7 send MessageId 24 with MessWord "No.#:" plus the
        /// code, for example "No.#:6" for an expired license. The first redirect ends the request,
        /// so the second test is not reached after it.
        /// </summary>
        private void ChkLicense()
        {
            byte LicenseRst = IsLicense();
            if (LicenseRst == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            if (LicenseRst > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + LicenseRst;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
        }
        /// <summary>
        /// Returns 0 when valid, 1 when the file is missing, 7 when decryption fails, and 2 to 6
        /// for failed checks. Each failing check overwrites state, so the last one wins: a license
        /// for the wrong domain that has also expired returns 6, not 2.
        /// </summary>
        private byte IsLicense()
        {
            IOHelper FileHelper = new IOHelper();
            byte state = 0;
            string strLicensePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/Obtetro.License";
            if (!System.IO.File.Exists(strLicensePath))
            {
                state = 1;
            }
            else
            {
                string strMiW = "";
                try
                {
                    // The file is read as gb2312 text and decrypted twice. The result is comma
                    // separated, with fields 3, 4, 7, 8 and 9 holding product URL, physical path,
                    // expiry date, authorized domains and authorized IPs.
                    strMiW = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(FileHelper.ReadText(strLicensePath, "gb2312")));
                }
                catch
                {
                    // strMiW stays empty here, so the field checks below are skipped and 7 is
                    // returned.
                    state = 7;
                }
                if (strMiW.Length > 0)
                {
                    string[] arrMiW = strMiW.Split(',');
                    string strProductUrl = arrMiW[3];
                    string strProductPath = arrMiW[4];
                    DateTime ExpDate = DateTime.Parse(arrMiW[7]);
                    string AuthoDomain = arrMiW[8];
                    string AuthoIP = arrMiW[9];

                    string LcsDomain = Request.ServerVariables["Server_Name"];
                    string strHostName = System.Net.Dns.GetHostName();
                    string strLocIP = "";
                    string ProductUrl = SiteHelper.GetSiteBasic(1);
                    string ProductPath = SiteHelper.GetSiteBasic(2);
                    try
                    {
                        System.Net.IPHostEntry me = System.Net.Dns.Resolve(strHostName);
                        System.Net.IPAddress[] myip = me.AddressList;
                        strLocIP = myip[0].ToString();
                    }
                    catch { }

                    // The value "不限" (no limit) skips the domain test. Otherwise the request's
                    // host name only has to appear somewhere in the authorized text, as a
                    // substring.
                    if (AuthoDomain != "不限")
                    {
                        if (AuthoDomain.IndexOf(LcsDomain) == -1)
                        {
                            state = 2;//未授权域名
                        }
                    }
                    if (AuthoIP != "不限")
                    {
                        if (AuthoIP.IndexOf(strLocIP) == -1)
                        {
                            state = 3;//IP未授权
                        }
                    }
                    // These are exact comparisons with the site's configured URL and path, so
                    // moving the site after licensing fails them.
                    if (strProductUrl != ProductUrl)
                    {
                        state = 4;//软件路径修改
                    }
                    if (strProductPath != ProductPath)
                    {
                        state = 5;//软件物理路径修改
                    }
                    if (ExpDate < DateTime.Now)
                    {
                        state = 6;//授权过期
                    }
                }
            }
            return state;
        }

	}
}
