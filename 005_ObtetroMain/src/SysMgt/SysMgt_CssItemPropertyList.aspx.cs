/*
 * Hosts the control that lists CSS item properties inside the DefaultMaster layout. The page sets
 * the theme during PreInit. During Load it copies its heading into both the page title and the
 * master's center banner, sets the two style fields to "1" and turns the banner on.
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
    ///		SysMgt_CssItemPropertyList 的摘要说明。
    /// </summary>
    public class SysMgt_CssItemPropertyList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_CssItemPropertyList_1 CssItemPropertyList_1_1;

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            // Set at PreInit because ASP.NET throws if Page.Theme is changed at a later stage.
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Master.Page is this same page, so the title set on the next line is this page's
            // title.
            Master.Place=1;
            Master.Page.Title="CSS项目属性列表";
            Master.strChpCenter3="CSS项目属性列表";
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
        /// Cast to DefaultMaster so the banner fields can be used; it fails with
        /// InvalidCastException under a master of any other type.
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
