/*
 * Site footer control that loads the footer menu rows and the channel table in Page_Load. It then
 * resolves each menu link and target for those rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SiteGeneral
{
    public class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {
        /// <summary>
        /// Filled in Page_Load and read by GetItemClip. GetMenuUrl therefore resolves channel
        /// prefixes only after Page_Load.
        /// </summary>
        DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        WebItemCollection oWebItemCollection = new WebItemCollection();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }

        #region BindSiteMenu 绑定站点频道
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(2);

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
            // Uses the first row matching a filter such as "WebItemID=5". Channels not found fall
            // back to /Main.
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (dr.Length > 0)
            {
                return "/" + dr[0]["ItemClip"].ToString();
            }
            else
            {
                return "/Main";
            }
        }
        #endregion

        #region GetTarget 获得Target
        public string GetTarget(byte TargetMode)
        {
            string Target = "";
            // 0 gives _self, and any other value gives _blank.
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
    }
}
