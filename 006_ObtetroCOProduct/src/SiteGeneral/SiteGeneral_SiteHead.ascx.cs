/*
 * Runs on each request as the site header. During Init it sends the visitor to the installer when
 * Obtetro.config is missing. Unless the query string carries IsChk, it also redirects to a
 * generated static HTML copy of the page when that service is on and the file exists. During Load
 * it fills the menu and web item tables, which GetMenuUrl, GetTarget and GetClass use to build
 * each menu link, its target and its CSS class. SitePath is captured first in Page_Init, and both
 * the HTML check and GetClass rely on it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Obtetro.COProduct.SiteGeneral
{
    public class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected SiteGeneral_MessageInfo MessageInfo1;

        Obtetro.COProduct.SysCode.WebItemCollection oWebItemCollection = new Obtetro.COProduct.SysCode.WebItemCollection();
        Obtetro.COProduct.HelperCode.StringHelper oStringHelper = new Obtetro.COProduct.HelperCode.StringHelper();
        Obtetro.COProduct.SysCode.SiteServiceCollection oSiteServiceCollection = new Obtetro.COProduct.SysCode.SiteServiceCollection();

        /// <summary>
        /// Site service ID whose flag decides whether static HTML redirects are active.
        /// </summary>
        int HCServiceID = 10601;

        /// <summary>
        /// Filled only in BindSiteMenu; GetItemClip looks up rows here, so GetMenuUrl gives the
        /// right prefixes only after Page_Load.
        /// </summary>
        DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();

        private string SitePath;
        public string SiteTitle;
        public string SiteLink;
        /// <summary>
        /// Compared with menu TableID values in GetClass; stays 0 unless set from outside this
        /// class.
        /// </summary>
        public int COPSiteID;
        public int COPSortID;

        /// <summary>
        /// The DefaultProfile object that represents the currently
        /// logged in user's profile for the page.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
        }

        /// <summary>
        /// The HttpApplication object for the page.
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            // Request.FilePath excludes the query string, so SitePath can be compared with plain
            // link paths in GetClass and passed to GetHtmlUrl alongside RawUrl.
            SitePath = Request.FilePath;
            
            // The install check runs before the HTML check, so a site without its config file goes
            // to the installer even when a static page exists.
            ChkInstall();

            // Any IsChk parameter, whatever its value, skips the static HTML redirect and serves
            // the dynamic page.
            if (Request.QueryString["IsChk"] == null)
            {
                ChkHtmlCreat(SitePath);
            }
        }

        /// <summary>
        /// 安装检测
        /// </summary>
        private void ChkInstall()
        {
            bool bIsInstall = false;

            // The result is cached under "IsIntall" plus GetSiteBasic(5), so the file system is
            // checked only when that entry is missing.
            if (Cache["IsIntall" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)] == null)
            {
                string SiteFile = Server.MapPath("/") + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(7) + "\\Obtetro.config";

                if (!System.IO.File.Exists(SiteFile))
                {
                    Cache["IsIntall" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)] = true;
                    bIsInstall = true;
                }
                else
                {
                    Cache["IsIntall" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)] = false;
                    bIsInstall = false;
                }
            }
            else
            {
                // A cached value leaves bIsInstall false in both cases, so only a request that
                // finds no cache entry and no Obtetro.config redirects to the installer.
                if (!(bool)Cache["IsIntall" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)])
                {
                    bIsInstall = false;
                }
            }

            if (bIsInstall)
            {
                // The entry is removed before redirecting, so the next request checks the file
                // again instead of reading a cached true.
                Cache.Remove("IsIntall" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5));
                Session.Clear();
                // Passing true ends the response, so Page_Load and the rest of the page do not
                // run.
                Response.Redirect("/" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx", true);
            }
        }
        /// <summary>
        /// Html生成检测
        /// </summary>
        private void ChkHtmlCreat(string SitePath)
        {
            string RawUrl = Request.RawUrl;
            byte HCServiceOpen = oSiteServiceCollection.GetServiceOpen(HCServiceID);

            // Only a flag of exactly 1 enables the redirect; any other value keeps the dynamic
            // page.
            if (HCServiceOpen == 1)
            {
                Obtetro.COProduct.HelperCode.CreatHtmlHelper oCreatHtmlHelper = new Obtetro.COProduct.HelperCode.CreatHtmlHelper();

                Obtetro.COProduct.SysCode.HtmlCreatCollection oHtmlCreatCollection = new Obtetro.COProduct.SysCode.HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();

                // A result equal to RawUrl counts as no mapping and never redirects.
                string HtmlUrl = oCreatHtmlHelper.GetHtmlUrl(SitePath,RawUrl);

                if (HtmlUrl != RawUrl)
                {
                    // Appends the URL to the site root with slashes turned into backslashes, e.g.
                    // "/a/b.html" adds "\a\b.html"; the redirect happens only if that file exists.
                    string HtmlPath = Server.MapPath("/") + HtmlUrl.Replace("/", "\\");
                    if (File.Exists(HtmlPath))
                    {
                       Response.Redirect(HtmlUrl, true);
                    }
                }

            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BindSiteMenu();
        }

        private void BindSiteMenu()
        {
            Obtetro.COProduct.SysCode.SiteMenuCollection oSiteMenuCollection = new Obtetro.COProduct.SysCode.SiteMenuCollection();
            // Both tables come from cached list methods; dtWebItem must be loaded here before any
            // call to GetMenuUrl.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(1);

            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        /// <summary>
        /// 菜单路径
        /// </summary>
        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string strReturn = "";

            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string strUrl = GetItemClip(WebItemID);
                strReturn = strUrl + LinkUrl;
            }
            else
            {
                strReturn = LinkUrl;
            }

            return strReturn;
        }

        private string GetItemClip(int WebItemID)
        {
            // WebItemID is an int, so the filter is always numeric; only the first matching row's
            // ItemClip is used.
            DataRow[] rows = dtWebItem.Select("WebItemID=" + WebItemID + "", "");

            if (rows.Length > 0)
            {
                return "/" + rows[0]["ItemClip"].ToString();   
            }
            else
            {
                // With no matching row, ID 0 falls back to "/Main" and any other ID falls back to
                // the folder from GetSiteBasic(7).
                if (WebItemID == 0)
                {
                    return "/Main";
                }
                else
                {
                    return "/" + Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(7);
                }
            }
        }

        public string GetTarget(byte TargetMode)
        {
            string strReturn = "";

            // 0 opens the link in the same window; any other value opens a new one.
            if (TargetMode == 0)
            {
                strReturn = "_self";
            }
            else
            {
                strReturn = "_blank";
            }

            return strReturn;
        }

        public string GetClass(string LinkUrl,int WebItemID, int TableID, string TableName, int HighLight)
        {
            // "m" is the default class; "s" is returned when the item matches the current page.
            string strReturn = "m";

            // A TableID of 0 marks a plain link, which matches when its URL equals SitePath
            // ignoring case, or when HighLight equals the number from GetSiteBasic(5); int.Parse
            // throws if that value is not numeric.
            if (TableID == 0)
            {
                if (SitePath.ToLower()==LinkUrl.ToLower())
                {
                    strReturn = "s";
                }
                if (HighLight == int.Parse(Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)))
                {
                    strReturn = "s";
                }
            }
            else
            {
                // Otherwise the item matches when its WebItemID equals that same number and its
                // TableID equals COPSortID or COPSiteID.
                if (WebItemID == int.Parse(Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)) && TableID==COPSortID)
                {
                    strReturn = "s";
                }
                if (WebItemID == int.Parse(Obtetro.COProduct.HelperCode.SiteHelper.GetSiteBasic(5)) && TableID == COPSiteID)
                {
                    strReturn = "s";
                }
            }

            return strReturn;
        }
    }
}
