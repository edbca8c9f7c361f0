/*
 * Header control shared by the hire pages. In Init it records the request's file path and
 * redirects to the install page when Obtetro.config is missing. When service HCServiceID is open,
 * it also redirects to the static file that GetHtmlUrl maps the URL to, if that file exists. In
 * Load it reads menu group 1 and the cached web item table. GetMenuUrl, GetTarget and GetClass
 * turn menu row values into link address, window target and CSS class. Host pages fill SiteTitle,
 * SiteLink and HRItemID in their own Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.SysCode;


namespace Obtetro.Hire.SiteGeneral
{
    public partial class SiteGeneral_SiteHead : System.Web.UI.UserControl
    {
        #region "参数"
        WebItemCollection oWebItemCollection = new WebItemCollection();
        StringHelper oStringHelper = new StringHelper();
        SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();

        public string SiteTitle;
        public string SiteLink;
        /// <summary>
        /// Set by the host page; GetClass compares it with a menu row's TableID to mark the current
        /// item.
        /// </summary>
        public int HRItemID;

        /// <summary>
        /// Service id whose open flag, read in ChkHtmlCreat, turns the static-page redirect on when
        /// it equals 1.
        /// </summary>
        int HCServiceID = 10601;

        /// <summary>
        /// 当前页地址
        /// </summary>
        string SitePath;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        #endregion       
        
        private void Page_Init(object sender, EventArgs e)
        {
            SitePath = Request.FilePath;

            ChkInstall();
            //如果有静态化需要，进入串换静化地址
            if (Request.QueryString["IsChk"] == null)
            {
                ChkHtmlCreat(SitePath);
            }
        }

        #region 检测程序安装
        /// <summary>
        /// The cache key ends with site setting 5. With no cached entry, the config file is
        /// checked. If the file is present, false is cached and the file is not checked again while
        /// the entry lives. If it is missing, the entry is removed, the session cleared and the
        /// request redirected to the install page, so every later request checks again until the
        /// file exists.
        /// </summary>
        private void ChkInstall()
        {
            bool InstallFlag = false;
            if (Cache["IsIntall" + HelperCode.SiteHelper.GetSiteBasic(5)] == null)
            {
                //检查安装标示
                string IstallUrl = Server.MapPath("/") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\Obtetro.config";
                if (System.IO.File.Exists(IstallUrl) == false)
                {
                    Cache["IsIntall" + HelperCode.SiteHelper.GetSiteBasic(5)] = true;
                    InstallFlag = true;
                }
                else
                {
                    Cache["IsIntall" + HelperCode.SiteHelper.GetSiteBasic(5)] = false;
                    InstallFlag = false;
                }
            }
            else
            {
                if (Convert.ToBoolean(Cache["IsIntall" + HelperCode.SiteHelper.GetSiteBasic(5)]) == true)
                {
                    InstallFlag = false;
                }
            }

            if (InstallFlag == true)
            {
                Cache.Remove("IsIntall" + HelperCode.SiteHelper.GetSiteBasic(5));
                Session.Clear();
                // Passing true ends the response here, so no later Init or Load code runs for this
                // request.
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx", true);
            }
        }
        #endregion

        #region 客户端脚本处理
        private void ChkHtmlCreat(string SitePath)
        {
            string RawUrl = Request.RawUrl;
            byte intHC = oSiteServiceCollection.GetServiceOpen(HCServiceID);

            if (intHC == 1)
            {
                //判断生成静化文件
                HelperCode.CreatHtmlHelper ch = new HelperCode.CreatHtmlHelper();

                SysCode.HtmlCreatCollection hc = new SysCode.HtmlCreatCollection();
                ch.dtHtmlCreat = hc.ListHtmlCreatForCache();//缓存获取

                //获取静态页面
                string HtmlUrl = ch.GetHtmlUrl(SitePath, RawUrl);
                // An unchanged URL means there is no static mapping. A mapped URL is only used
                // when its file exists, checked with slashes turned into backslashes under the
                // site root, so a missing file falls through to the dynamic page.
                if (HtmlUrl != RawUrl)
                {
                    string htmlPath = Server.MapPath("/") + HtmlUrl.Replace("/", "\\");
                    //跳转静态
                    if (System.IO.File.Exists(htmlPath) == true)
                    {
                        Response.Redirect(HtmlUrl, true);
                    }
                }
            }
        }
        #endregion

        #region  "菜单创建"
        public DataTable dtSiteMenu = new DataTable();
        DataTable dtWebItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }

        /// <summary>
        /// 绑定菜单
        /// </summary>
        private void BindSiteMenu()
        {
            SiteMenuCollection smc = new SiteMenuCollection();
            dtSiteMenu = smc.ListSiteMenuCache(1);

            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 获取栏目地址
        /// </summary>
        /// <param name="LinkUrl"></param>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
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

        /// <summary>
        /// 获取栏目别名
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        private string GetItemClip(int WebItemID)
        {
            // Unknown ids fall back to "/Main" for 0 and to the site path setting for any other
            // id.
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
                    return "/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath);
                }
            }
        }

        /// <summary>
        /// 获取打开链接方式
        /// </summary>
        /// <param name="TargetMode"></param>
        /// <returns></returns>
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
        /// 设置选中菜单
        /// </summary>
        /// <param name="LinkUrl"></param>
        /// <param name="WebItemID"></param>
        /// <param name="TableID"></param>
        /// <param name="TableName"></param>
        /// <param name="HighLight"></param>
        /// <returns></returns>
        public string GetClass(string LinkUrl, int WebItemID, int TableID, string TableName, int HighLight)
        {
            // Returns "s" for a selected entry and "m" otherwise. A row with TableID 0 is selected
            // when its LinkUrl matches the current path ignoring case, or its HighLight equals
            // site setting 5. A row with a TableID is selected only when its WebItemID equals that
            // setting and its TableID equals HRItemID, so HRItemID 3 selects the row with TableID
            // 3.
            string strClass = "m";
            if (TableID == 0)
            {
                if (SitePath.ToLower() == LinkUrl.ToLower())
                {
                    strClass = "s";
                }
                if (HighLight == int.Parse(SiteHelper.GetSiteBasic(5)))
                {
                    strClass = "s";
                }
            }
            else
            {
                if ((WebItemID == int.Parse(SiteHelper.GetSiteBasic(5))) && (TableID == HRItemID))
                {
                    strClass = "s";
                }
            }
            return strClass;            
        }
        #endregion
    }
}
