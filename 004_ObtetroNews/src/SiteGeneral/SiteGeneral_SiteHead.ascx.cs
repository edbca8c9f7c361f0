/*
 * Site header control. In Page_Init it sends the visitor to the install page while the site config
 * file is missing. When the static-page service is on, it redirects to an existing generated HTML
 * copy of the requested page. On load it reads the cached header menu and web items. The markup
 * then calls GetMenuUrl, GetTarget and GetClass for each menu row, and GetClass relies on the
 * SitePath captured in Page_Init.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;
using System.IO;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        private StringHelper oStringHelper = new StringHelper();
        private SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        /// <summary>
        /// Service ID passed to GetServiceOpen to check whether static-page redirects are switched
        /// on.
        /// </summary>
        private int HCServiceID = 10601;
        private DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        private string SitePath;
        public string SiteTitle;
        public string SiteLink;
        public int NWSiteID;
        public int NWSortID;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected SiteGeneral_MessageInfo MessageInfo1;

        private void Page_Init(object sender, EventArgs e)
        {
            // Captured in Init so that ChkHtmlCreat and, later, GetClass compare against the
            // requested file path.
            SitePath = Request.FilePath;
            //检查是否安装
            ChkInstall();
            // Any IsChk query value, even an empty one, skips the static redirect and serves this
            // dynamic page.
            if (Request.QueryString["IsChk"] == null)
            {
                ChkHtmlCreat(SitePath);
            }
        }

        /// <summary>
        /// 检查是否安装
        /// </summary>
        private void ChkInstall()
        {
            bool blReturn = false;
            // The cache key includes site basic entry 5, so each value of that entry has its own
            // flag.
            if (Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] == null)
            {
                string FilePath = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\Obtetro.config";
                // A missing Obtetro.config under the site root means the site is not installed
                // yet.
                if (!System.IO.File.Exists(FilePath))
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = true;
                    blReturn = true;
                }
                else
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = false;
                    blReturn = false;
                }
            }
            else
            {
                // A cached false means the config file was found before, so no file check is
                // needed on this request.
                if (!(bool)Cache["IsIntall" + SiteHelper.GetSiteBasic(5)]) 
                {
                    blReturn = false;
                }
            }

            // A true flag is removed before the redirect, so only false stays cached, and the file
            // check repeats on each request until the config exists.
            if (blReturn)
            {
                Cache.Remove("IsIntall" + SiteHelper.GetSiteBasic(5));
                Session.Clear();
                // Passing true ends the response, so no later step of this page runs.
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx",true);
            }
        }

        private void ChkHtmlCreat(string SitePath)
        {
            // The raw URL includes the query string, which GetHtmlUrl receives together with the
            // file path.
            string strReturn = Request.RawUrl;

            //检查服务是否开启
            byte bServiceState = oSiteServiceCollection.GetServiceOpen(HCServiceID);

            // A state of 1 means the service is open; any other value leaves the request on the
            // dynamic page.
            if (bServiceState == 1)
            {
                //开始处理
                CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();

                //获取生成规则
                HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();

                string strHtmlLink = oCreatHtmlHelper.GetHtmlUrl(SitePath, strReturn);

                // An unchanged URL means no generation rule matched the request.
                if (strHtmlLink != strReturn)
                {
                    // Replaces / with \ to append the link to the physical root. The redirect
                    // happens only when that HTML file exists on disk, so an ungenerated page
                    // falls back to the dynamic one.
                    string HtmlFilePath = Server.MapPath("/") + strHtmlLink.Replace("/", "\\");
                    if (File.Exists(HtmlFilePath))
                    {
                        Response.Redirect(strHtmlLink, true);
                    }
                } 
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }

        private void BindSiteMenu()
        {
            SiteMenuCollection objSiteMenuCollection = new SiteMenuCollection();
            // Menu list 1 feeds this header; the footer reads list 2.
            dtSiteMenu = objSiteMenuCollection.ListSiteMenuCache(1);
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string strUrl = "";
            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string ItemClip = GetItemClip(WebItemID);
                strUrl = ItemClip + LinkUrl;
            }
            else
            {
                strUrl = LinkUrl;
            }
            return strUrl;
        }

        private string GetItemClip(int WebItemID)
        {
            // The lookup runs against the cached web items loaded in BindSiteMenu, so this must be
            // called after Page_Load.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                //如果是隐藏节点0
                if (WebItemID == 0)
                {
                    return "/Main";
                }
                else
                {
                    // An unknown nonzero item falls back to the site root folder.
                    return "/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot);
                }
            }
        }

        /// <summary>
        /// Mode 0 opens the link in the same window, and any other value opens a new one.
        /// </summary>
        public string GetTarget(byte TargetMode)
        {
            string strTarget = "";
            if (TargetMode == 0)
            {
                strTarget = "_self";
            }
            else
            {
                strTarget = "_blank";
            }
            return strTarget;
        }

        /// <summary>
        /// Returns "s" for a highlighted menu item and "m" otherwise.
        /// </summary>
        public string GetClass(string LinkUrl, int WebItemID, int TableID, string TableName, int HighLight)
        {
            string strClass = "m";
            //如果是自定义菜单
            if (TableID == 0)
            {
                // Custom menus (TableID 0) match on the requested path, ignoring case, or on
                // HighLight being equal to site basic entry 5.
                if (SitePath.ToLower() == LinkUrl.ToLower())
                {
                    strClass = "s";
                }
                // int.Parse throws if site basic entry 5 is not numeric.
                if (HighLight == int.Parse(SiteHelper.GetSiteBasic(5)))
                {
                    strClass = "s";
                }
            }
            else
            {
                // Table-bound items are highlighted when they belong to the current web item and
                // point at the NWSortID or NWSiteID set by the host.
                if (WebItemID == int.Parse(SiteHelper.GetSiteBasic(5)) && TableID == NWSortID)
                {
                    strClass = "s";
                }
                if (WebItemID == int.Parse(SiteHelper.GetSiteBasic(5)) && TableID == NWSiteID)
                {
                    strClass = "s";
                }
            }

            return strClass;
        }
    }
}
