/*
 * Site header control. During Init it redirects to the install page when Obtetro.config is missing
 * under the app pack folder, then, unless IsChk is in the query, redirects to a generated static
 * HTML copy of the current URL if one exists on disk. On Load it fills the middle menu and the
 * web-item table that GetMenuUrl and GetClass read. SitePath, set in Init, is shared by the
 * redirect check and GetClass; SMItemID and FLItemID stay 0 unless the host sets them.
 */
namespace Obtetro.AppPack.SiteGeneral
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;
    using Obtetro.AppPack.SiteConfig;

    /// <summary>
	///		SiteGeneral_SiteHead 的摘要说明。
	/// </summary>
	public partial class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        SysCode.WebItemCollection oWebItemCollection = new SysCode.WebItemCollection();
        StringHelper oStringHelper = new StringHelper();
        SysCode.SiteServiceCollection oSiteServiceCollection = new SysCode.SiteServiceCollection();

        private int HCServiceID = (int)SiteServiceEnum.HtmlCreat;
        private DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        private string SitePath;

        public string SiteTitle;
        public string SiteLink;
        public int SMItemID;
        public int FLItemID;



        #region 检验安装
        /// <summary>
        /// 初始化程序
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            SitePath = Request.FilePath;

            // The install check runs first, so a redirect to the installer happens before any
            // static-page lookup.
            ChkInstall();
            // Any IsChk value skips the static-page redirect and keeps the request on the dynamic
            // page.
            if (Request.QueryString["IsChk"] == null)
            {
                //检验Html是否生成
                ChkHtmlCreat(SitePath);
            }
        }
        /// <summary>
        /// 检验安装
        /// </summary>
        private void ChkInstall()
        {
            // True here means the redirect to the installer must run; it is set only when no flag
            // was cached and the config file is missing.
            bool isInstalled = false;
            //根据缓存来检验是否安装
            if (Cache["IsIntall" + SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)] == null)
            {
                //获取Qihezi.config文件路径
                string Configpath = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteBasicEnum.AppPackName) + "\\" + "Obtetro.config";
                // Site root, then the AppPackName folder, then Obtetro.config. A missing file
                // means the site is not installed.
                if (File.Exists(Configpath) == false)
                {
                    // This entry is removed again below before redirecting, so only a false value
                    // (file present) stays cached and later requests skip the disk check.
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)] = true;
                    isInstalled = true;
                }
                else
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)] = false;
                    isInstalled = false;
                }
            }
            else
            {
                // A cached flag never triggers the redirect: true sets isInstalled to false, and
                // false leaves it false.
                if ((bool)Cache["IsIntall" + SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)] == true)
                {
                    isInstalled = false;
                }
            }

            if (isInstalled)
            {
                //清空 Cache
                Cache.Remove("IsIntall" + SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey));
                //清空session;
                Session.Clear();
                // Cache and session are cleared first so the next request checks the file again
                // and starts with no old session values; passing true ends the response here.
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicEnum.AppPackName) + "/Install/Default.aspx", true);
            }
        }
        #endregion 

        /// <summary>
        /// 检验Html是否生成
        /// </summary>
        /// <param name="SitePath">菜单项目地址</param>
        private void ChkHtmlCreat(string SitePath)
        {
            string SiteUrl = Request.RawUrl;
            byte HCServiceOpen = oSiteServiceCollection.GetServiceOpen(HCServiceID);
            // Only a service flag of exactly 1 enables the lookup; any other value leaves the
            // request on the dynamic page.
            if (HCServiceOpen == 1)
            {
                HelperCode.CreatHtmlHelper oCreatHtmlHelper = new HelperCode.CreatHtmlHelper();
                SysCode.HtmlCreatCollection oHtmlCreatCollection = new SysCode.HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
                
                // GetHtmlUrl uses the table assigned just above; a result equal to RawUrl, which
                // keeps the query string, means no rewrite applies.
                string URLRewrite = oCreatHtmlHelper.GetHtmlUrl(SitePath, SiteUrl);

                if (URLRewrite != SiteUrl)
                {
                    string HtmlPath = Server.MapPath("/") + URLRewrite.Replace("/", "\\");
                    if (File.Exists(HtmlPath))
                    {
                        Response.Redirect(URLRewrite, true);
                    }
                }
            }
        }

        
        #region 获取菜单
        /// <summary>
        /// 获取菜单列表
        /// </summary>
        private void BindSiteMenu()
        {
            SysCode.SiteMenuCollection oSiteMenuCollection = new SysCode.SiteMenuCollection();
            // Both tables are filled only here in Page_Load, so the helpers below see empty tables
            // if called earlier.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache((int)SiteMenuEnum.MenuMiddle);
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        /// <summary>
        /// 返回菜单地址
        /// </summary>
        /// <param name="LinkUrl"></param>
        /// <returns></returns>
        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string strMenuUrl = "";
            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string ItemClip = GetItemClip(WebItemID);
                strMenuUrl = ItemClip + LinkUrl;
            }
            else
            {
                strMenuUrl = LinkUrl;
            }
            return strMenuUrl;
        }
        private string GetItemClip(int WebItemID)
        {
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                // With no matching row, id 0 maps to /Main and any other id to the app pack
                // folder.
                if (WebItemID == 0)
                { return "/Main"; }
                else
                { return "/" + SiteHelper.GetSiteBasic(SiteBasicEnum.AppPackName); }
            }
        }
        /// <summary>
        /// 返回菜单打开形式
        /// </summary>
        /// <param name="TargetMode"></param>
        /// <returns></returns>
        public string GetTarget(Byte TargetMode)
        {
            string strTarget = "";
            // 0 opens in the same window; every other value opens a new one.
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
        #endregion

        #region 获取菜单样式
        /// <summary>
        /// 根据是否高亮显示菜单
        /// </summary>
        /// <param name="LinkUrl">菜单地址</param>
        /// <param name="WebItemID">项目ID</param>
        /// <param name="TableID">二级菜单ID</param>
        /// <param name="TableName">菜单表名</param>
        /// <param name="HighLight">菜单编号</param>
        public string GetClass(string LinkUrl, int WebItemID, int TableID, string TableName, int HighLight)
        {
            string strClass = "m";
            // TableID 0 marks a top-level entry: it gets "s" when its link equals SitePath
            // ignoring case, or when HighLight equals the numeric CacheKey setting; otherwise it
            // stays "m".
            if (TableID == 0)
            {
                if (SitePath.ToLower() == LinkUrl.ToLower())
                {
                    strClass = "s";
                }

                // The CacheKey setting is parsed as an int here and below, so it must hold a
                // number.
                if (HighLight == int.Parse(SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)))
                {
                    strClass = "s";
                }
            }
            else
            {
                // Submenu entries need both the web item and the row id to match: SMItem rows
                // compare against SMItemID, FLItem rows against FLItemID; any other TableName
                // stays "m".
                if (TableName == "SMItem")
                {
                    if (WebItemID == int.Parse(SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)))
                    {
                        if (TableID == SMItemID)
                        {
                            strClass = "s";
                        }
                    }
                }

                if (TableName == "FLItem")
                {
                    if (WebItemID == int.Parse(SiteHelper.GetSiteBasic(SiteBasicEnum.CacheKey)))
                    {
                        if (TableID == FLItemID)
                        {
                            strClass = "s";
                        }
                    }
                }
            }

            return strClass;
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BindSiteMenu();
        }
    }
    
}
