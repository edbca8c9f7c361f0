/*
 * Applies the site-wide theme to an admin page and, on load, hands the shared master its place,
 * title and header-block settings; the page itself holds no other state or logic.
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
    /// DefaultModelItem 的摘要说明。
    /// </summary>
    public partial class BasicMgt_DefaultModelItem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {   
        public DefaultMaster Master
        {
            // The cast throws if the page is bound to a master of another type.
            get { return (DefaultMaster)base.Master; }
        }
        /// <summary>
        /// 搞定页面的皮肤
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // A theme can be assigned only in PreInit or earlier; setting Page.Theme later in the
            // lifecycle throws.
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The same fixed values are set on every load, postbacks included.
            Master.Place = 1;
            Master.Page.Title = "模块绑定项目";
            Master.strChpCenter3 = "模块绑定项目";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
