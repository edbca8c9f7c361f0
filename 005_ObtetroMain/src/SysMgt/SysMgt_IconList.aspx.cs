/*
 * Displays the icon list control inside the DefaultMaster layout. Load writes the page heading
 * into the title and the master's center banner, sets the fixed "1" style values and turns the
 * banner on. There is no PreInit handler here, so the master's theme is not assigned by this page.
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
	///		SysMgt_IconList 的摘要说明。
	/// </summary>
	public class SysMgt_IconList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected SysMgt_IconList_1 IconList_1_1;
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
        /// Typed master cast; it throws InvalidCastException if the page runs under a master other
        /// than DefaultMaster.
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
            // Master.Page is this page, so the title set next belongs to this page.
            Master.Place=1;
            Master.Page.Title="图标列表";
            Master.strChpCenter3="图标列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
