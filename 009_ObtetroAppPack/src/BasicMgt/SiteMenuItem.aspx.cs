/*
 * Menu-item admin page: the theme comes from DefaultMaster during PreInit, and each load,
 * postbacks included, sets the master's place, title and header-block fields to fixed values.
 */
namespace Obtetro.AppPack.BasicMgt
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Data.SqlClient;

    /// <summary>
    /// SiteMenuItem 的摘要说明。
    /// </summary>
    public partial class BasicMgt_SiteMenuItem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }
        /// <summary>
        /// 搞定页面的皮肤
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Must stay in PreInit; assigning Page.Theme after that stage throws.
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // All six assignments are fixed literals; no request data affects them.
            Master.Place = 1;
            Master.Page.Title = "菜单选项";
            Master.strChpCenter3 = "菜单选项";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
