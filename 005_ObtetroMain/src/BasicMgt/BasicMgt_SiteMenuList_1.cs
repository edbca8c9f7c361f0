/*
 * Loads the site menu management lists and supplies display labels for their codes. Page_Load
 * fills dtSiteMenu and dtSiteMenu1 from ListSiteMenuMgt with arguments 1 and 2, plus the web items
 * offered for menus, into public tables the markup reads. When any MessageId is present, it also
 * clears the SiteMenuHead and SiteMenuTail cache entries; other requests leave those entries
 * alone.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_SiteMenuList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSiteMenu = new DataTable();
        public DataTable dtSiteMenu1 = new DataTable();
        public DataTable dtWebItem = new DataTable();
        WebItemCollection oWebItemCollection = new WebItemCollection();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
            BindWebItem();
            if (Request.QueryString["MessageId"] != null)
            {
                Cachehelper oCache = new Cachehelper();
                oCache.DoCacheClear("SiteMenuHead");
                oCache.DoCacheClear("SiteMenuTail");
            }
        }
        private void BindWebItem()
        {
            dtWebItem = oWebItemCollection.ListWebItemForMenu();
        }
        private void BindList()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(1);
            dtSiteMenu1 = oSiteMenuCollection.ListSiteMenuMgt(2);
        }
        /// <summary>
        /// 链接目标
        /// </summary>
        /// <param name="TargetMode"></param>
        /// <returns></returns>
        public string GetTargetName(byte TargetMode)
        {
            // TargetMode 0 gets the same-page label; every other value gets the new-window label.
            string TargetName = "";
            if (TargetMode == 0)
            {
                TargetName = "本页";
            }
            else
            {
                TargetName = "新窗";
            }
            return TargetName;
        }
        /// <summary>
        /// 显示位置
        /// </summary>
        /// <param name="ShowMode"></param>
        /// <returns></returns>
        public string GetModeName(byte ShowMode)
        {
            string ShowName = "";
            // Only 1 (page head) and 2 (page foot) have labels; any other ShowMode is shown as an
            // empty string.
            switch (ShowMode)
            {
                case 1:
                    ShowName = "页首";
                    break;
                case 2:
                    ShowName = "页尾";
                    break;

            }
            return ShowName;
        }
    }
}
