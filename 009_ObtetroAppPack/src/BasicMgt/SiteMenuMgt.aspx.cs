/*
 * Menu editing page that sets the theme in PreInit and fills the shared master's title, header
 * text and header flags on load, with no other logic.
 */
namespace Obtetro.AppPack.BasicMgt
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;

    /// <summary>
    /// SiteMenuMgt 的摘要说明。
    /// </summary>
    public partial class BasicMgt_SiteMenuMgt : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public DefaultMaster Master
        {
            // The cast throws unless the page's master is a DefaultMaster.
            get { return (DefaultMaster)base.Master; }
        }
        /// <summary>
        /// 搞定页面的皮肤
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Only PreInit or earlier may assign Page.Theme.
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
    }
}
