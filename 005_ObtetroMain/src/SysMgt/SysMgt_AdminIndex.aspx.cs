/*
 * Hosts the admin home user control inside the DefaultMaster layout. PreInit applies the master's
 * shared theme before the page is built. Load then fills the master's header fields, and the
 * center banner text is the site name from SiteHelper.GetSiteBasic(1) followed by the page title.
 */
namespace Obtetro.Main.SysMgt
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
    using Obtetro.Main.HelperCode;

    /// <summary>
    ///		SysMgt_AdminIndex 的摘要说明。
    /// </summary>
    public class SysMgt_AdminIndex : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// AdminIndex_1 控件。
        /// </summary>
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        public int UserPowerID;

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
        /// Typed view of the master page so Page_Load can set DefaultMaster's own fields; the cast
        /// throws InvalidCastException if this page is given a master of another type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            // Has to run in PreInit, because ASP.NET refuses Page.Theme changes made later in the
            // page lifecycle.
            Page.Theme = DefaultMaster.Theme;
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            // Master.Page points back to this page, so the next line sets this page's own title.
            Master.Place = 1;
            Master.Page.Title = "网站内容管理系统";
            Master.strChpCenter3 = SiteHelper.GetSiteBasic(1) + "网站内容管理系统";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
	}
}
