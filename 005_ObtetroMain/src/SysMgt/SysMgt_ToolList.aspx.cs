/*
 * Wraps the function list control in the DefaultMaster layout. Load sets the placement value, puts
 * one heading into both the page title and the master's center banner, sets the style fields to
 * "1" and turns the banner on. Without a PreInit handler, this page sets no theme of its own.
 */
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Web;

    /// <summary>
    ///		SysMgt_ToolList 的摘要说明。
    /// </summary>
    public class SysMgt_ToolList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// ToolList_1 控件。
        /// </summary>
        protected SysMgt_ToolList_1 ToolList_1_1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Master resolves through the typed property below, so these lines need the page's
            // master to be a DefaultMaster.
            Master.Place=1;
            Master.Page.Title="功能列表";
            Master.strChpCenter3="功能列表";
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
        /// The cast throws InvalidCastException if the page is bound to a master of another class.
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
