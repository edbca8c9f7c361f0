/*
 * Hosts the web item editing control inside the DefaultMaster layout. The page applies the shared
 * theme in PreInit and implements IRequiresSessionState so session is available. In Load it sets
 * the placement value, writes one heading into the title and the center banner, sets the style
 * fields to "1" and shows the banner.
 */
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    ///		SysMgt_WebItemMgt 的摘要说明。
    /// </summary>
    public class SysMgt_WebItemMgt : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// WebItemMgt_1 控件。
        /// </summary>
        protected SysMgt_WebItemMgt_1 WebItemMgt_1_1;

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            // PreInit is required here, since ASP.NET throws if the theme is set later in the
            // lifecycle.
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Master.Page is this page, so the title below is this page's own.
            Master.Place=1;
            Master.Page.Title="项目管理";
            Master.strChpCenter3="项目管理";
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
        /// Casts the master to DefaultMaster; this throws InvalidCastException when the page has a
        /// master of another type.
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
