/*
 * Footer control that loads menu group 2 and the cached web item table on Load, and turns each
 * menu row's link and target mode into an address and a window target for rendering.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;

namespace Obtetro.Hire.SiteGeneral
{
    public partial class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        #region "菜单绑定"
        DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        WebItemCollection oWebItemCollection = new WebItemCollection();

        private void BindSiteMenu()
        {
            SiteMenuCollection smc = new SiteMenuCollection();
            // Filled only in this control's Load, so dtSiteMenu is empty before then.
            dtSiteMenu = smc.ListSiteMenuCache(2);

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
            // Unlike the header, every unknown id, 0 or not, falls back to "/Main".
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

        public string GetTarget(byte TargetMode)
        {
            string strTarget = "";
            // TargetMode 0 gives "_self"; every other value from 1 to 255 gives "_blank".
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
    }
}
