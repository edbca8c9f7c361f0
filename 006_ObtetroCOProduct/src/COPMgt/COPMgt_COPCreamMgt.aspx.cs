using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.COProduct.COPMgt
{
    /// <summary>
    /// Recommendation management page. The content comes from COPCreamMgt_1_1; this class only
    /// configures the master.
    /// </summary>
    public class COPMgt_COPCreamMgt : System.Web.UI.Page
    {
        protected COPMgt_COPCreamMgt_1 COPCreamMgt_1_1;

        /// <summary>
        /// The DefaultProfile object that represents the currently
        /// logged in user's profile for the page.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
        }

        /// <summary>
        /// The HttpApplication object for the page.
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        /// <summary>
        /// The Master object for the page.
        /// </summary>
        public new DefaultMaster Master
        {
            // Throws InvalidCastException whenever the master page is not a DefaultMaster.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// A theme may only be assigned in PreInit; any later stage throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "推荐管理";
            // Mirrors the page title text.
            Master.strChpCenter3 = "推荐管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
