/*
 * Page shell for managing message settings. It applies DefaultMaster's theme in PreInit and fills
 * the master's title and header fields on load; the editing itself is done by the
 * MessageSetMgt_1_1 control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_MessageSetMgt : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_MessageSetMgt_1 MessageSetMgt_1_1;
        /// <summary>
        /// Typed access to the master page; the cast throws if the page runs under any other master
        /// type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }
        /// <summary>
        /// The theme can only be assigned during PreInit or earlier, so it is set here and not in
        /// Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = Obtetro.Main.DefaultMaster.Theme;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "提示信息管理";
            Master.strChpCenter3 = "提示信息管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

    }
}
