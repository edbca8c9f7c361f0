/*
 * Page shell for a menu-editing user control. PreInit applies DefaultMaster's theme. Page_Load,
 * which also runs on postbacks, fills in the master's title and the third-level heading
 * properties.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;


namespace Obtetro.FeedBack.BasicMgt
{
    public class BasicMgt_SiteMenuMgt : System.Web.UI.Page
    {
        protected BasicMgt_SiteMenuMgt_1 SiteMenuMgt_1_1;
        /// <summary>
        /// Assigning Theme any later than PreInit throws InvalidOperationException, so it cannot
        /// move into Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "菜单编辑";
            Master.strChpCenter3 = "菜单编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
        public DefaultMaster Master
        {
            // Throws InvalidCastException when base.Master is not a DefaultMaster.
            get { return (DefaultMaster)base.Master; }
        }
    }
}
