/*
 * Admin editing page that takes its theme from DefaultMaster in PreInit and, on every load, sets
 * the master's place, page title, header text and header flags; beyond that the class holds no
 * state or logic.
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
    using System.Web.Security;

    /// <summary>
    /// DefaultModelMgt 的摘要说明。
    /// </summary>
    public partial class BasicMgt_DefaultModelMgt : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {   
        public DefaultMaster Master
        {
            // Hides Page.Master with a typed cast so the assignments below compile; a different
            // master type makes the cast throw.
            get { return (DefaultMaster)base.Master; }
        }
        /// <summary>
        /// 搞定页面的皮肤
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "模块编辑";
            Master.strChpCenter3 = "模块编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
