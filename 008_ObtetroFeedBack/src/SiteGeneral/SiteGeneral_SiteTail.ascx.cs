/*
 * On every load, fetches the cached menu for argument 2 and the web item table into fields. The
 * markup then builds each link through GetMenuUrl and GetTarget, so both helpers depend on
 * Page_Load having run first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using SiteMenuCollection = Obtetro.AppPack.SysCode.SiteMenuCollection;

namespace Obtetro.FeedBack.SiteGeneral
{
    public class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {
        private DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu = new DataTable();
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindSiteMenu();
        }
        private void BindSiteMenu()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache(2);
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        public string GetMenuUrl(string LinkUrl, int WebItemID)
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
        /// Any WebItemID not found in dtWebItem falls back to "/Main", whatever its value.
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
                return "/Main";
            }
        }
        /// <summary>
        /// TargetMode 0 gives "_self"; any other value gives "_blank".
        /// </summary>
        public string GetTarget(byte TargetMode)
        {
            string Target = "";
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
    }
}
