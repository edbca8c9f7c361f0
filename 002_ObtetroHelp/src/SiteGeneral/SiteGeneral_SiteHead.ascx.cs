/*
 * Site header control. During Init, it redirects to the install wizard when Obtetro.config is
 * missing. When the page generation service is open, it also redirects to an existing static copy
 * of the requested URL. During Load, it fills dtSiteMenu and dtWebItem from cached lists. The
 * public GetMenuUrl, GetTarget and GetClass turn each menu row's fields into a link, a target
 * window and a CSS class name. SitePath, set in Page_Init, is shared by the HTML check and
 * GetClass.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

using System.IO;
using System.Data.SqlClient;

namespace Obtetro.Help.SiteGeneral
{
    public class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        protected HtmlHead Head1;
        protected SiteGeneral_MessageInfo MessageInfo1;

        private WebItemCollection oWebItemCollection = new WebItemCollection();
        private StringHelper oStringHelper = new StringHelper();
        private string SitePath;

        private void Page_Init(object sender, System.EventArgs e)
        {
            // Request.FilePath has no query string; the HTML check also reads RawUrl, which keeps
            // it.
            SitePath = Request.FilePath;//获得站点相对地址
            //安装验检
            ChkInstall();
            //Html验检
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
            bool isInstalled = false;//是否安装
            // The cache key includes GetSiteBasic(5), so each value of it gets its own entry.
            if (Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] == null)
            {
                //读取配置信息文件
                string strFile = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "\\Obtetro.config";
                // A missing Obtetro.config is what marks the site as not installed; the install
                // wizard's last step writes this file.
                if (!File.Exists(strFile))
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = true;
                    isInstalled = true;
                }
                else
                {
                    Cache["IsIntall" + SiteHelper.GetSiteBasic(5)] = false;
                    isInstalled = false;
                }
            }
            else
            {
                // On a cache hit isInstalled stays false whatever value is cached, so no redirect
                // happens; only a request that finds the file missing redirects.
                if ((bool)Cache["IsIntall" + SiteHelper.GetSiteBasic(5)])
                {
                    isInstalled = false;
                }
            }


            if (isInstalled)
            {
                // The cache entry is removed before redirecting, so the next request checks the
                // file again. Redirect with true ends the request.
                Cache.Remove("IsIntall" + SiteHelper.GetSiteBasic(5));
                Session.Clear();
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx", true);
            }
        }
        /// <summary>
        /// Html验检
        /// </summary>
        private void ChkHtmlCreat(string SitePath)
        {
            //获得请求网址
            string bc = Request.RawUrl;
            //验检服务开关
            byte OpenStatus = oSiteServiceCollection.GetServiceOpen(HCServiceID);
            // Only an OpenStatus of 1 enables the check. HCServiceID and oSiteServiceCollection
            // are set by field initializers, which run before Page_Init.
            if (OpenStatus == 1)//验证Html生成服务
            {
                CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();
                HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
                string newurl = oCreatHtmlHelper.GetHtmlUrl(SitePath, bc);//获得新页面url
                // Redirects only when the mapped URL differs and the file exists under the site
                // root. For example, /Help/a.html is looked up as the root path plus \Help\a.html.
                // Otherwise the requested page renders as usual.
                if (newurl != bc)//如果URL地址不一致则生成Html页面
                {
                    string FullPath = Server.MapPath("/") + newurl.Replace("/", "\\");//全名
                    if (File.Exists(FullPath))//如果目录已经存在则跳转到新页面
                    {
                        Response.Redirect(newurl, true);
                    }
                }
            }
        }
        #region 站点菜单函数
        public DataTable dtSiteMenu = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();

        }
        private DataTable dtWebItem = new DataTable();
        /// <summary>
        /// 绑定站点菜单
        /// </summary>
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            // dtWebItem must be filled here before GetMenuUrl is used, since GetItemClip filters
            // this table by WebItemID.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(1);
			dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        /// <summary>
        /// 获得路径
        /// </summary>
        /// <param name="LinkUrl"></param>
        /// <returns></returns>
        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
			string strMenu="";
			if(LinkUrl.IndexOf("http://")==-1 && LinkUrl.IndexOf("https://")==-1)
			{
				string ItemClip=GetItemClip(WebItemID);
				strMenu=ItemClip+LinkUrl;
			}
			else
			{
			    strMenu = LinkUrl;
			}
			return strMenu;
        }
		/// <summary>
		///获得源码路径
		/// </summary>
		/// <param name="WebItemID"></param>
		/// <returns></returns>
		private string GetItemClip(int WebItemID)
		{
			DataRow[] aR=dtWebItem.Select("WebItemID="+WebItemID,"");
			if(aR.Length>0)
			{
				return "/"+aR[0]["ItemClip"].ToString();
			}
            else
            {
                // With no matching row, WebItemID 0 falls back to /Main and any other ID to this
                // site's own folder.
                if (WebItemID == 0)
                {
                    return "/Main";
                }
                else
                {
                    return "/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName);
                }
            }
		}
        /// <summary>
        /// 获得打开方式
        /// </summary>
        /// <param name="TargetMode"></param>
        /// <returns></returns>
        public string GetTarget(byte TargetMode)
        {
            string strReturn = "";
            // 0 opens in the same window; every other value gives _blank.
            if (TargetMode == 0)
            {
                strReturn = "_self";
            }
            else
            {
                strReturn = "_blank";
            }
            return strReturn;        }
        /// <summary>
        /// 获得菜单样式
        /// </summary>
        /// <returns></returns>
        public string GetClass(string LinkUrl, int WebItemID, int TableID, string TableName, int HighLight)
        {
			// m is the default class and s the selected one.
			string strClass="m";
			if(TableID==0)
			{
				// For TableID 0, a row is selected when its LinkUrl equals the current path
				// ignoring case, or when HighLight equals GetSiteBasic(5) as a number. int.Parse
				// throws if that value is not numeric.
				if(SitePath.ToLower()==LinkUrl.ToLower())
				{
					strClass="s";
				}
				if(HighLight==int.Parse(SiteHelper.GetSiteBasic(5)))
				{
					strClass="s";
				}
			}
			else
			{
				// Rows with a non-zero TableID are selected only when WebItemID matches
				// GetSiteBasic(5) and TableID equals HPSiteID.
				if(WebItemID==int.Parse(SiteHelper.GetSiteBasic(5))&&TableID==HPSiteID)
				return "s";
			}
		   return strClass;
        }
        #endregion
        
        #region 变量定义
        #region 安装参数
        private int HCServiceID = 10601;//页面生成服务ID
        private SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();

        #endregion
        #endregion
        #region 页面参数
        public string SiteTitle;//站点名称
        public string SiteLink;//站点链接
        /// <summary>
        /// GetClass compares TableID with HPSiteID; the field starts at 0.
        /// </summary>
        public int HPSiteID = 0;//首页缺省Main
        public int HPSortID = 0;//首页缺省栏目

        #endregion


    }
}
