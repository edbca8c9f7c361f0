/*
 * Hosts the skin management list control in the DefaultMaster layout. The page applies the shared
 * theme during PreInit. During Load it sets the placement value, writes one heading into both the
 * title and the center banner, sets the style fields to "1" and turns the banner on.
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
    ///		SysMgt_SiteSkinList 的摘要说明。
    /// </summary>
    public class SysMgt_SiteSkinList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_SiteSkinList_1 SiteSkinList_1_1;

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
        /// The cast lets Page_Load use Place and the banner fields, and it throws
        /// InvalidCastException under any other master class.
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
            // PreInit is the last point at which ASP.NET accepts a theme change.
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // These assignments only change values held by the master.
            Master.Place=1;
            Master.Page.Title="皮肤管理";
            Master.strChpCenter3="皮肤管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3=true;
        }
    }
}
