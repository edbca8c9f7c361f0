/*
 * Site footer control that, on each load, fills dtSiteMenu from
 * SiteMenuCollection.ListSiteMenuCache(2) and dtWebItem from the cached web item list. GetMenuUrl
 * and GetTarget then turn a menu row's fields into a link and a target window.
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

namespace Obtetro.Help.SiteGeneral
{
    public class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }
        #region 站点菜单函数
        public DataTable dtSiteMenu = new DataTable();
        private DataTable dtWebItem = new DataTable();
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        /// <summary>
        /// 绑定站点菜单
        /// </summary>
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(2);
            // dtWebItem must be filled before GetMenuUrl runs, since GetItemClip filters it by
            // WebItemID.
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        /// <summary>
        /// 获得路径
        /// </summary>
        /// <param name="LinkUrl"></param>
        /// <returns></returns>
        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string strMenu = "";
            // Absolute http or https links pass through unchanged. Relative ones get the item
            // folder prefix, so /b.aspx for a row with ItemClip Help becomes /Help/b.aspx.
            if (LinkUrl.IndexOf("http://") == -1 && LinkUrl.IndexOf("https://") == -1)
            {
                string ItemClip = GetItemClip(WebItemID);
                strMenu = ItemClip + LinkUrl;
            }
            else
            {
                strMenu = LinkUrl;
            }
            return strMenu;
        }
        /// <summary>
        /// 获得源码路径
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        private string GetItemClip(int WebItemID)
        {
            DataRow[] aR = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (aR.Length > 0)
            {
                return "/" + aR[0]["ItemClip"].ToString();
            }
            else
            {
                // Any WebItemID without a matching row, 0 included, falls back to /Main.
                return "/Main";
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
            // 0 maps to _self; every other value maps to _blank.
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
        #endregion
    }
}
