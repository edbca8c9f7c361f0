/*
 * Footer menu control: Page_Load fills the lower menu list and the web-item table, and the public
 * helpers turn each menu row's link into a URL prefixed with its item folder and pick its link
 * target.
 */
namespace Obtetro.AppPack.SiteGeneral
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;
    using Obtetro.AppPack.SiteConfig;

    /// <summary>
	///		SiteGeneral_SiteTail 的摘要说明。
	/// </summary>
	public partial class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {
        private DataTable dtWebItem = new DataTable();
        public DataTable dtSiteMenu=new DataTable();
        private SysCode.WebItemCollection oWebItemCollection = new SysCode.WebItemCollection();

		protected void Page_Load(object sender, System.EventArgs e)
		{
            BindSiteMenu();
		}

        #region 获取菜单
        /// <summary>
        /// 获取菜单列表
        /// </summary>
        private void BindSiteMenu()
        {
            SysCode.SiteMenuCollection oSiteMenuCollection = new SysCode.SiteMenuCollection();
            // Both tables start empty and are filled only here, so GetMenuUrl called before Load
            // gets the /Main fallback for every relative link.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuCache((int)SiteMenuEnum.MenuDown);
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
            // The filter string is built from the integer, e.g. WebItemID=5; only the first match
            // is used.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                // Any id without a matching row, including 0, falls back to /Main.
                return "/Main";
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
            // TargetMode 0 gives _self; any other byte value gives _blank.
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
