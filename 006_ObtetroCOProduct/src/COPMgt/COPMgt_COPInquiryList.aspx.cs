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
    /// Inquiry list page. COPInquiryList_1_1 shows the inquiries; this page only passes header
    /// values to the master.
    /// </summary>
    public class COPMgt_COPInquiryList : System.Web.UI.Page
    {
        protected COPMgt_COPInquiryList_1 COPInquiryList_1_1;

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
            // If the page has a master other than DefaultMaster, this cast throws
            // InvalidCastException.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// Set in PreInit because a theme assigned after it throws InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "询单管理";
            // Same wording as the title.
            Master.strChpCenter3 = "询单管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
