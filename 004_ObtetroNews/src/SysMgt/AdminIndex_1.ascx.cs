/*
 * Guards entry to the admin area with a chain of checks, each ending in a redirect on failure. The
 * checks run in order: license, then a power ID in session, then the site config file. If all
 * pass, the user goes to the management default page named in that config. IsLicense decrypts the
 * license file and compares its comma-separated fields with the host, local IP, site settings and
 * current date. It returns a status code, and ChkLicense clears the session and sends the user to
 * the license update page for any non-zero code.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysMgt
{
    public class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public int UserPowerID = 0;
        public String PowerName;
        public String PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public Boolean IsShow;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The license is checked first, so an unlicensed site never reaches the session or
            // config checks.
            ChkLicense();

            if (Session["UserPowerID"] != null)
            {
               UserPowerID =  (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            String strCfgPath = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) +"\\"+ "Obtetro.config";
            if (File.Exists(strCfgPath) == false)
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx");
            }

            ConfigHelper oConfig = new ConfigHelper(strCfgPath);
            // The MgtDefault value is appended directly after the site root, with .aspx added. A
            // value of /SysMgt/Main therefore yields /root/SysMgt/Main.aspx.
            Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + oConfig.GetVale("MgtDefault") + ".aspx");
        }

        /// <summary>
        ///检查授权，不通过时转到授权更新页
        /// </summary>
        private void ChkLicense()
        {
            Byte GB = IsLicense();
            // Code 1 (no license file) is reported as message 23 with no number. Any larger code
            // goes out as message 24 with the code in MessWord; for example, 6 becomes No.#:6.
            if (GB == 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            if (GB > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + GB;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
        }

        /// <summary>
        ///license序列号检查
        /// </summary>
        ///<returns>授权状态码，0 为正常</returns>
        private Byte IsLicense()
        {
            IOHelper oIO = new IOHelper();
            // ig keeps only the last failing check, because later checks overwrite earlier ones.
            // An expired license on an unlisted domain therefore returns 6, not 2.
            Byte ig = 0;
            String GF = (Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/")) + "LicenseMgt/Obtetro.License"; //授权文件名
            if (File.Exists(GF) == false)
            {
                ig = 1;//未授权
            }
            else
            {
                String SN = "";
                try
                {
                    SN = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIO.ReadText(GF, "gb2312")));
                }
                catch
                {
                    // When decryption throws, SN stays empty, so the field checks below are
                    // skipped and 7 is returned.
                    ig = 7;
                }

                if (SN.Length > 0)
                {
                    // Fields 3 and 4 must equal site settings 1 and 2, field 7 is the expiry date,
                    // and fields 8 and 9 list the allowed domains and IPs.
                    String[] K1 = SN.Split(',');
                    String Db = K1[3];
                    String Fa = K1[4];
                    DateTime Dd = DateTime.Parse(K1[7]);//到期日
                    String Co = K1[8];//授权域名      
                    String Cp = K1[9];//授权IP
                    String fk = Request.ServerVariables["Server_Name"];
                    String fc = System.Net.Dns.GetHostName();//获取本机电脑名
                    String DeAdd = "";
                    String SiteAdd = SiteHelper.GetSiteBasic(1);
                    String LedAdd = SiteHelper.GetSiteBasic(2);
                    try
                    {
                        System.Net.IPHostEntry fb = System.Net.Dns.Resolve(fc);
                        System.Net.IPAddress[] fd = fb.AddressList;
                        // Only the first address resolved for the local host name is used in the
                        // IP check below.
                        DeAdd = fd[0].ToString(); //获取本机IP
                    }
                    catch
                    {
                    }
                    // The literal 不限 disables this check. Otherwise the request's server name must
                    // occur as a substring of the licensed domain list, so one field can hold
                    // several domains.
                    if (Co != "不限")
                    {
                        if (Co.IndexOf(fk) == -1)
                        {
                            ig = 2;//超出授权域名
                        }
                    }
                    // The IP check works the same way: 不限 skips it, and otherwise the local
                    // address must appear somewhere in the licensed IP text.
                    if (Cp != "不限")
                    {
                        if (Cp.IndexOf(DeAdd) == -1)
                        {
                            ig = 3;//超出授权IP
                        }
                    }
                    if (Db != SiteAdd)
                    {
                        ig = 4;
                    }
                    if (Fa != LedAdd)
                    {
                        ig = 5;
                    }
                    // A date without a time parses to midnight, so a license dated D counts as
                    // expired from the start of day D.
                    if (Dd < DateTime.Now)
                    {
                        ig = 6;//授权已到期
                    }
                }
            }

            return (ig);
        }
    }
}
