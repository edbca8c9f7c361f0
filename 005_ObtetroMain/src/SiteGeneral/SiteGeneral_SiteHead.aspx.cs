/*
 * Site header control. During Init it first sends the visitor to the installer when the site root
 * has no Web.config. Then, unless IsChk is in the query, it redirects to a generated static HTML
 * copy of the page when that service is open and the file exists. Page_Load loads the header menu
 * rows and the channel table. GetMenuUrl, GetTarget and GetClass then turn each menu row into a
 * link, a target and a CSS class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using SiteServiceCollection = Obtetro.AppPack.SysCode.SiteServiceCollection;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.Main.SiteGeneral
{
    public class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        protected HtmlHead Head1;
        protected SiteGeneral_MessageInfo MessageInfo1;

        /// <summary>
        /// Filled in Page_Load, and GetItemClip reads it. Channel prefixes therefore resolve only
        /// after Page_Load has run.
        /// </summary>
        DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        WebItemCollection oWebItemCollection = new WebItemCollection();
        StringHelper oStringHelper = new StringHelper();
        string SitePath;
        public string SiteTitle;
        public string SiteLink;
        public int SiteID;
        SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        int HCServiceID = 10601;

        private void Page_Init(object sender, EventArgs e)
        {
            // The path without the query string. GetClass compares it against menu links.
            SitePath = Request.FilePath;
            // The install check runs first, so a site without Web.config redirects before any
            // service lookup.
            ChkInstall();
            if (Request.QueryString["IsChk"] == null)
            {
                ChkHtmlCreat(SitePath);
            }
        }

        #region ChkInstall 检查是否安装
        private void ChkInstall()
        {
            bool IsReload = false;
            // The result is cached per WebItemID. Web.config is looked for only when no cached
            // value exists.
            if (Cache["IsIntall" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] == null)
            {
                string sPath = Server.MapPath("/") + "Web.config";
                if (!File.Exists(sPath))
                {
                    // A missing file stores true and requests the redirect. Because the key is
                    // removed before redirecting, each later request without Web.config checks the
                    // file again.
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] = true;
                    IsReload = true;
                }
                else
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] = false;
                    IsReload = false;
                }
            }
            else
            {
                // A cached value never leads to the redirect.
                if ((bool)Cache["IsIntall" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)])
                {
                    IsReload = false;
                }
            }
            if (IsReload)
            {
                Cache.Remove("IsIntall" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID));
                Session.Clear();
                // Passing true ends the current response right after the redirect.
                Response.Redirect("/Main/Install/Default.aspx", true);
            }
        }
        #endregion

        #region ChkHtmlCreat 检查是否有Html生成
        private void ChkHtmlCreat(string SitePath)
        {
            string CurrentUrl = Request.RawUrl;
            // The static-page feature counts as enabled only when the service state for
            // HCServiceID is 1.
            byte IsService = oSiteServiceCollection.GetServiceOpen(HCServiceID);
            if (IsService == 1)
            {
                CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();
                HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
                string HtmlUrl = oCreatHtmlHelper.GetHtmlUrl(SitePath, CurrentUrl);
                // Redirects only when the mapped URL differs from the current one and the file
                // exists. The URL's slashes are turned into backslashes and appended to the
                // physical root path to find that file.
                if (HtmlUrl != CurrentUrl)
                {
                    string sFileName = Server.MapPath("/") + HtmlUrl.Replace("/", "\\");
                    if (File.Exists(sFileName))
                    {
                        Response.Redirect(HtmlUrl, true);
                    }
                }
            }
        } 
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }

        #region BindSiteMenu 绑定站点频道
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(1);

            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        #endregion

        #region GetMenuUrl 获得菜单Url
        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string MenuUri = "";
            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string MenuUrl = GetItemClip(WebItemID);
                MenuUri = MenuUrl + LinkUrl;
            }
            else
            {
                MenuUri = LinkUrl;
            }
            return MenuUri;
        }
        #endregion

        #region GetItemClip 获得频道短名
        private string GetItemClip(int WebItemID)
        {
            // Filters the channel table with an expression such as "WebItemID=5" and uses the
            // first matching row.
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (dr.Length > 0)
            {
                return "/" + dr[0]["ItemClip"].ToString();
            }
            else
            {
                // Channels not found in the table fall back to the /Main prefix.
                return "/Main";
            }   
        }
        #endregion

        #region GetTarget 获得Target
        public string GetTarget(byte TargetMode)
        {
            string Target = "";
            // 0 gives _self, and every other value gives _blank.
            if (TargetMode == 0)
            {
                Target = "_self";
            }
            else
            {
                Target = "_blank";
            }
            return Target;
        }
        #endregion

        #region GetClass 获得菜单Class
        public string GetClass(string LinkUrl, int WebItemID, int TableID, string TableName)
        {
            string LiClass = "m";
            // "s" marks the current item: the row's TableID must be 0 and its link must equal the
            // current path, ignoring case. Every other row gets "m".
            if (TableID == 0)
            {
               if (SitePath.ToLower() == LinkUrl.ToLower())
               {
                   LiClass = "s";
               }
            }
            return LiClass;
        }
        #endregion
    }
}
