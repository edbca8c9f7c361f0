/*
 * User control that gates the back office: it checks a license file, then the session, then
 * whether the install config exists, and finally redirects to the configured management page.
 * IsLicense returns a code, which is 0 when every check passes. ChkLicense turns any nonzero code
 * into a cleared session and a redirect to the license upload page. Each failing step ends the
 * request through Response.Redirect, so later steps run only when earlier ones pass. Even when
 * everything passes, the last step always redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.SiteStats.SysCode;
using Obtetro.SiteStats.HelperCode;
using Obtetro.SiteStats.XmlCode;
using Obtetro.SiteStats.LogCode;
using System.Net;

namespace Obtetro.SiteStats.SysMgt
{
    public partial class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        #region 页变量
        /// <summary>
        /// Carries MessageID and MessWord into the redirect URLs built below.
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();
        public int UserPowerID;
        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;
        #endregion

        #region override
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// The license is checked first, since a failing license clears the session that the next
        /// step reads.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            //检查证书
            ChkLicense();

            #region 检查Session
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            #endregion

            #region 检查是否安装过
            // The config file sits in the site's folder under the web root. Its absence is taken
            // as not installed, so the install step is cleared and the caller is sent to the
            // install page.
            string xmlFile = Server.MapPath("/") + SiteHelper.GetSiteBasic(7) + "\\Obtetro.config";
            if (!File.Exists(xmlFile))//服务器上无配置文件
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }

            ConfigHelper CnfgHelper = new ConfigHelper(xmlFile);
            // Reached only when the config exists; its MgtDefault value completes the target path.
            Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + CnfgHelper.GetVale("MgtDefault") + ".aspx");
            #endregion
        }

        #region 检查证书
        private void ChkLicense()
        {
            // 0 means the license passed; only nonzero codes redirect.
            byte i = IsLicense();
            //未找到证书
            if (i == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                // Nothing here assigns MessWord in this case, so the URL carries whatever
                // oStringHelper already held.
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            //证书未通过
            else if (i > 1)
            {
                Session.Clear();
                Session.Abandon();
                // The code itself travels in the message text; for example, an expired license
                // sends "No.#:6".
                oStringHelper.MessWord = "No.#:" + i;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
        }

        /// <summary>
        /// Returns 1 when the license file is missing, 7 when it cannot be decrypted, 2 to 6 for a
        /// failed domain, IP, site type, key or date check, and 0 otherwise. The checks run in that
        /// order and each failure overwrites the code, so the last failing one wins: a wrong domain
        /// on an expired license gives 6.
        /// </summary>
        private byte IsLicense()
        {
            IOHelper IO = new IOHelper();
            byte i = 0;
            string LicPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/Obtetro.License";
            if (File.Exists(LicPath))
            {
                string EncryptStr = "";
                try
                {
                    // The file is read as gb2312 text and decrypted twice. If that throws,
                    // EncryptStr stays empty, the field checks are skipped and 7 is returned.
                    EncryptStr = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(IO.ReadText(LicPath, "gb2312")));
                }
                catch
                {
                    i = 7;
                }
                if (EncryptStr.Length > 0)
                {
                    // The decrypted text must hold at least ten comma-separated fields; only
                    // indexes 3, 4, 7, 8 and 9 are read.
                    string[] strs = EncryptStr.Split(',');
                    string strSiteTypeID = strs[3];
                    string strUsersKey = strs[4];
                    DateTime dtLiceDate = DateTime.Parse(strs[7]);
                    string strDomainName = strs[8];
                    string strIP = strs[9];

                    //当前服务器的
                    string DomainName = Request.ServerVariables["Server_Name"];
                    string HostName = Dns.GetHostName();
                    //获得IP地址，自主获取
                    string HostIP = "";
                    string cSiteTypeID = SiteHelper.GetSiteBasic(1);
                    string cUsersKey = SiteHelper.GetSiteBasic(2);
                    try
                    {
                        // Takes the first resolved address of the host; if resolution throws,
                        // HostIP stays empty.
                        IPHostEntry ipEntry = Dns.Resolve(HostName);
                        IPAddress[] Addr = ipEntry.AddressList;
                        HostIP = Addr[0].ToString();
                    }
                    catch
                    {
                    }

                    // The literal 不限 skips the domain check. Otherwise the test is a substring
                    // search, so the field passes when the current server name appears anywhere
                    // within it.
                    if (strDomainName != "不限")
                    {
                        if (strDomainName.IndexOf(DomainName) == -1)
                        {
                            i = 2;
                        }
                    }

                    if (strIP != "不限")
                    {
                        if (strIP.IndexOf(HostIP) == -1)
                        {
                            i = 3;
                        }
                    }

                    // Site type and key must exactly equal the values GetSiteBasic(1) and
                    // GetSiteBasic(2) return.
                    if (strSiteTypeID != cSiteTypeID)
                    {
                        i = 4;
                    }

                    if (strUsersKey != cUsersKey)
                    {
                        i = 5;
                    }

                    // The license holds up to the parsed moment; any time after it counts as
                    // failed.
                    if (dtLiceDate < DateTime.Now)
                    {
                        i = 6;
                    }
                }
            }
            else
            {
                i = 1;
            }

            return i;
        }
        #endregion
    }
}
