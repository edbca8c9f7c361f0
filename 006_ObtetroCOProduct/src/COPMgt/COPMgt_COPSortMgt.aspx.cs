using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.COPMgt
{
    /// <summary>
    /// Category management page. The COPSortMgt_1_1 control does the work; this page only
    /// configures the master.
    /// </summary>
    public class COPMgt_COPSortMgt : System.Web.UI.Page
    {
        protected COPMgt_COPSortMgt_1 COPSortMgt_1_1;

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
        /// The theme can only be set during PreInit; assigning it later throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        /// <summary>
        /// The Master object for the page.
        /// </summary>
        public new DefaultMaster Master
        {
            // Throws InvalidCastException if the page uses a master other than DefaultMaster.
            get { return ((DefaultMaster)(base.Master)); }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "分类管理";
            // Kept the same as the window title.
            Master.strChpCenter3 = "分类管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
