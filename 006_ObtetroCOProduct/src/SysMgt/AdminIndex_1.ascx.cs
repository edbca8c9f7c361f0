/*
 * This admin index control works as a gate with checks in order: first the license file, then the
 * session's power, then the site config file. If all pass, it redirects to the config's MgtDefault
 * page. Each failed step redirects, so later steps run only when earlier ones pass. IsLicense
 * returns a code from 0 to 7, and ChkLicense turns any nonzero code into a redirect to the license
 * page with a message ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;//取得主机名及IP
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.SysMgt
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

        /// <summary>
        /// Helper类：对字符串的操作
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();

        //##============================================================

        #region"业务控制--页面"

        /// <summary>
        /// 用户管理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ChkLicense();

            if (Session["UserPowerID"] != null)
            {
                UserPowerID =(int) Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;//请先登录网站
                // A missing power sends message 5. Site setting 7 supplies the folder part of the
                // path.
                Response.Redirect("/"+SiteHelper.GetSiteBasic(7)+"/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }


            // The config file sits in the site folder under the web root. When it is missing, the
            // install wizard is started fresh.
            string SitePath = Server.MapPath("/") + SiteHelper.GetSiteBasic(7) + "\\Obtetro.config";
            if (!System.IO.File.Exists(SitePath))
            {
                Session.Remove("InstallStep");
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            ConfigHelper oConfigHelper = new ConfigHelper(SitePath);
            // Every load that passes the checks ends here with a redirect, so this control renders
            // nothing of its own.
            Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + oConfigHelper.GetVale("MgtDefault") + ".aspx");
        }

        #endregion



        #region "License验证"

        private void ChkLicense()
        {
            byte blCheckSiteLicense = IsLicense();
            // Code 1 means there is no license file and sends message 23 with whatever MessWord
            // already holds. Codes 2 to 7 send message 24 with "No.#:" and the code, for example
            // "No.#:6" for an expired license.
            if (blCheckSiteLicense == 1)
            {
                // The session is cleared and abandoned before the redirect, which logs the user
                // out.
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessageID = 23;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);

            }
            if (blCheckSiteLicense > 1)
            {
                Session.Clear();
                Session.Abandon();
                oStringHelper.MessWord = "No.#:" + blCheckSiteLicense;
                oStringHelper.MessageID = 24;
                Response.Redirect(this.ResolveUrl("/" + SiteHelper.GetSiteBasic(7) + "/LicenseMgt/LicenseUp.aspx") + "?MessageId=" + oStringHelper.MessageID+ "&MessWord="+oStringHelper.MessWord);
            }
        }

        private byte IsLicense()
        {
            /*
             * 针对Qihezi.License,返回0至7；
             * No.#0：License验证正确；   
             * No.#1：License文件不存在；   
             * No.#2：域名不符；   
             * No.#3：IP不符；   
             * No.#4：产品名称不符；   
             * No.#5：产品版本不符；   
             * No.#6：License已过期；   
             * No.#7：License无法解密
             * 
             * */
            IOHelper oIOHelper = new IOHelper();
            byte ChkIsLicense = 0;

            string LicenseFile = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/") + "LicenseMgt/Obtetro.License";

            if (!System.IO.File.Exists(LicenseFile))
            {
                ChkIsLicense = 1;//License文件不存在
            }
            else
            {
                string SiteLicense = "";
                try
                {
                    // The file is read as gb2312 text and decrypted twice. If that fails, the code
                    // is set to 7 and SiteLicense stays empty, so the field checks below are
                    // skipped.
                    SiteLicense = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(LicenseFile, "gb2312")));//站点注册信息

                }
                catch
                {
                    ChkIsLicense = 7;
                }
                if (SiteLicense.Length > 0)
                {
                    // The fields are comma-separated: index 3 is the product name, 4 the version,
                    // 7 the expiry date, 8 the allowed domains and 9 the allowed IPs. Fewer than
                    // 10 fields makes the indexing throw.
                    string[] SiteArrLisence = SiteLicense.Split(',');
                    string Copyright = SiteArrLisence[3];
                    string ProductVersion = SiteArrLisence[4];
                    DateTime ExpiryDate = DateTime.Parse(SiteArrLisence[7]);
                    string SiteDomainName = SiteArrLisence[8];
                    string SiteMAC = SiteArrLisence[9];

                    string HttpHost = Request.ServerVariables["Server_Name"];
                    string HostName = Dns.GetHostName(); //取本地主机名
                    string HostIP = "";
                    string GetproductName = SiteHelper.GetSiteBasic(1);
                    string GetproductVersion=SiteHelper.GetSiteBasic(2);

                    try
                    {
                        // Uses the first address of the local host. If resolving fails, HostIP
                        // stays empty.
                        IPHostEntry local = Dns.Resolve(HostName);//通过主机名取IP
                        IPAddress[] IPAdrs = local.AddressList;
                        HostIP = IPAdrs[0].ToString();
                    }
                    catch
                    {
                    }



                    // The value "不限" skips this check. Otherwise the request host must appear
                    // somewhere in the domain field; for example, "a.com,b.com" accepts the host
                    // "b.com".
                    if (SiteDomainName != "不限")
                    {
                        if (SiteDomainName.IndexOf(HttpHost) == -1)
                        {
                            ChkIsLicense = 2;
                        }

                    }

                    if (SiteMAC != "不限")
                    {
                        if (SiteMAC.IndexOf(HostIP) == -1)
                        {
                            ChkIsLicense = 3;
                        }
                    }

                    // Each later failing check overwrites the code, so the last failure wins: a
                    // wrong domain together with a past expiry date returns 6.
                    if (Copyright != GetproductName)
                    {
                        ChkIsLicense = 4;
                    }
                    if (ProductVersion != GetproductVersion)
                    {
                        ChkIsLicense = 5;
                    }

                    if (ExpiryDate < DateTime.Now)
                    {
                        ChkIsLicense = 6;
                    }

                }
            }
            return (ChkIsLicense);
        }
        #endregion
    }
}
