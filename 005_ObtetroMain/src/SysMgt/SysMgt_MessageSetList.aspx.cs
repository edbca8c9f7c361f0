/*
 * Shows the prompt message list control inside the DefaultMaster layout. Load sets the placement
 * value and sends one heading to both the page title and the master's center banner, with the
 * fixed "1" style values and the banner turned on. No theme is set by this page because there is
 * no PreInit handler.
 */
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    ///		SysMgt_MessageSetList 的摘要说明。
    /// </summary>
    public class SysMgt_MessageSetList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_MessageSetList_1 MessageSetList_1_1;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return (HttpApplication)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Typed master view needed by Page_Load; the cast throws if the master is not a
        /// DefaultMaster.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Master.Page refers to this page, so its Title is this page's title.
            Master.Place=1;
            Master.Page.Title="提示信息列表";
            Master.strChpCenter3="提示信息列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3=true;
        }
    }
}
