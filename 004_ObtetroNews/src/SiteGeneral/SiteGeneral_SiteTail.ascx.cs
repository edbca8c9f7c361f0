/*
 * Site footer control. On load it reads cached site menu list 2 and the cached web items, and the
 * markup calls GetMenuUrl and GetTarget for each menu row to build the footer links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.SysCode;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_SiteTail : System.Web.UI.UserControl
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
            SiteMenuCollection objSiteMenuCollection = new SiteMenuCollection();
            // List 2 is the footer menu; the header reads list 1.
            dtSiteMenu = objSiteMenuCollection.ListSiteMenuCache(2);
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        public string GetMenuUrl(string LinkUrl, int WebItemID)
        {
            string strUrl = "";
            // Absolute http or https links are kept as they are; relative ones get the item folder
            // in front, so "/a.aspx" with ItemClip "Help" becomes "/Help/a.aspx".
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
            // It searches the cached web items, so BindSiteMenu must run first.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");

            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                // Any item ID not found in the cache, zero or not, falls back to "/Main".
                return "/Main";
            }
        }

        /// <summary>
        /// 0 keeps the link in the same window, and any other mode opens a new one.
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
    }
}
