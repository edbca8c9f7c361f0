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
    /// Inquiry editing page. COPInquiryMgt_1_1 carries the form; this page only sets the master's
    /// title and header fields.
    /// </summary>
    public class COPMgt_COPInquiryMgt : System.Web.UI.Page
    {
        protected COPMgt_COPInquiryMgt_1 COPInquiryMgt_1_1;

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
            // Throws InvalidCastException if the page is given a non-DefaultMaster master.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// Page.Theme is only writable during PreInit; later writes throw
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "询单编辑";
            // Identical to the page title.
            Master.strChpCenter3 = "询单编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
