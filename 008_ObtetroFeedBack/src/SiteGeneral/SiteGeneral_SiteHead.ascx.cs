/*
 * Site header control. During Page_Init it redirects to the install page when Obtetro.config is
 * missing. Then, unless the IsChk query key is present, it redirects to a pre-generated static
 * HTML copy of the page when that feature is open and the file exists. On load it fetches the
 * cached menu for argument 1 and the web item table. The markup builds each menu link through
 * GetMenuUrl, GetTarget and GetClass. GetClass needs SitePath from Page_Init and FBItemID from the
 * host.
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
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using SiteMenuCollection = Obtetro.AppPack.SysCode.SiteMenuCollection;

namespace Obtetro.FeedBack.SiteGeneral
{
    public class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        protected HtmlHead Head1;
        protected SiteGeneral_MessageInfo MessageInfo1;
        private string SitePath;
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        private StringHelper oStringHelper = new StringHelper();
        private SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        /// <summary>
        /// Service ID passed to GetServiceOpen; the static-page redirect runs only when that call
        /// returns 1.
        /// </summary>
        private int HCServiceID = 10601;
        /// <summary>
        /// Filled in BindSiteMenu; GetItemClip looks up each item's folder in it, so the URL
        /// helpers need Page_Load to have run.
        /// </summary>
        private DataTable dtWebItem = new DataTable();
        private void Page_Init(object sender, EventArgs e)
        {
            // Captured first because both the static-page lookup and GetClass compare against the
            // request path.
            SitePath = Request.FilePath;
            ChkInstall();
            if (Request.QueryString["IsChk"] == null)
            {
                ChkHtmlCreat(SitePath);
            }
        }
        private void ChkInstall()
        {
            bool IsInstall = false;
            // The disk check runs only when the cache has no entry. Once the file has been found,
            // the cached false skips the check on later requests.
            if (Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] == null)
            {
                string FilePath = Server.MapPath("/") + SiteHelper.GetSiteBasic(7) + "\\Obtetro.config";
                if (!File.Exists(FilePath))
                {

                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = true;
                    IsInstall = true;
                }
                else
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = false;
                    IsInstall = false;
                }
            }
            else
            {
                if((bool)Cache["IsIntall" + SiteHelper.GetSiteBasic(5)])
                {
                    IsInstall = false;
                }

            }
            // The cache entry is removed before redirecting, so while the file is missing every
            // request checks again and is redirected. Redirect with true ends the response, so
            // nothing after it runs.
            if (IsInstall)
            {
                Cache.Remove("IsIntall" + SiteHelper.GetSiteBasic(5));
                Session.Clear();
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx", true);
            }

        }
        private void ChkHtmlCreat(string SitePath)
        {
            string RawUrl = Request.RawUrl;
            // Looks for a static HTML copy only when the service reports open (1).
            byte IsOpen = oSiteServiceCollection.GetServiceOpen(HCServiceID);
            if (IsOpen == 1)
            {
                CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();
                HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
                // An unchanged result from GetHtmlUrl means no static copy is mapped for this URL.
                string HtmlUrl = oCreatHtmlHelper.GetHtmlUrl(SitePath, RawUrl);
                if (HtmlUrl != RawUrl)
                {
                    // The URL becomes a physical path under the site root by turning '/' into '\'.
                    // Without the file, the dynamic page renders as normal.
                    string HtmlFileUrl = Server.MapPath("/") + HtmlUrl.Replace("/", "\\");
                    if (File.Exists(HtmlFileUrl))
                    {
                        Response.Redirect(HtmlUrl, true);
                    }
                }
            }
        }
        public string SiteTitle;
        public string SiteLink;
        public int FBItemID;
        public DataTable dtSiteMenu = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(1);
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        public string GetMenuUrl(string LinkUrl,int WebItemID)
        {
            string MenuUrl = "";
            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string ItemClip = GetItemClip(WebItemID);
                MenuUrl = ItemClip + LinkUrl;
            }
            else
            {
                MenuUrl = LinkUrl;
            }
            return MenuUrl;
        }
        /// <summary>
        /// An ID found in dtWebItem yields "/" plus its ItemClip. If the ID is missing from the
        /// table, 0 maps to "/Main" and any other ID to the folder from GetSiteBasic(7).
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (dr.Length > 0)
            {
                return "/" + dr[0]["ItemClip"].ToString();
            }
            else
            {
                if (WebItemID == 0)
                {
                    return "/Main";
                }
                else
                {
                    return "/" + SiteHelper.GetSiteBasic(7);
                }

            }
        }
        /// <summary>
        /// 0 opens the link in the same window; every other value opens it in a new one.
        /// </summary>
        public string GetTarget(byte TargetMode)
        {
            string Target = "";
            if(TargetMode == 0)
            {
                Target = "_self";
            }
            else
            {
                Target = "_blank";
            }
            return Target;
        }
        /// <summary>
        /// Returns "s" for the selected menu item and "m" otherwise. With TableID 0, the item is
        /// selected when its link equals SitePath ignoring case, or when HighLight equals
        /// GetSiteBasic(5) as a number. Otherwise both WebItemID must equal that number and TableID
        /// must equal FBItemID. int.Parse throws if GetSiteBasic(5) is not numeric.
        /// </summary>
        public string GetClass(string LinkUrl, int WebItemID,int TableID,string TableName,int HighLight)
        {
            string ClassName = "m";
            if (TableID == 0)
            {
                if (SitePath.ToLower() == LinkUrl.ToLower())
                {
                    ClassName = "s";
                }
                if (HighLight == int.Parse(SiteHelper.GetSiteBasic(5)))
                {
                    ClassName = "s";
                }
            }
            else
            {
                if ((WebItemID == int.Parse(SiteHelper.GetSiteBasic(5))) && TableID == FBItemID)
                {
                    ClassName = "s";
                }
            }
            return ClassName;
        }
    }
}
