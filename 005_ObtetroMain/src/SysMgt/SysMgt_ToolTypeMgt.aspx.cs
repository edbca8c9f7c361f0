/*
 * Hosts the function group management control inside the DefaultMaster layout. PreInit applies the
 * master's shared theme. Load then copies the heading into the page title and the center banner,
 * sets both style fields to "1" and shows the banner.
 */
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Web;

    /// <summary>
    ///		SysMgt_ToolTypeMgt 的摘要说明。
    /// </summary>
    public class SysMgt_ToolTypeMgt : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_ToolTypeMgt_1 ToolTypeMgt_1_1;

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            // Set here because Page.Theme cannot be changed after PreInit.
            Page.Theme = DefaultMaster.Theme;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Master.Page is this page, so the title set next is this page's title.
            Master.Place=1;
            Master.Page.Title="功能组管理";
            Master.strChpCenter3="功能组管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3=true;
        }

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
        /// Typed master needed by Page_Load; the cast fails if the master is not a DefaultMaster.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }
    }
}
