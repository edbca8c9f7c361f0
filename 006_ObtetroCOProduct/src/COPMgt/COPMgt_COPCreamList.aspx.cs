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
    /// Recommendation list page. COPCreamList_1_1 lists the entries; the page only configures the
    /// master's header.
    /// </summary>
    public class COPMgt_COPCreamList : System.Web.UI.Page
    {
        protected COPMgt_COPCreamList_1 COPCreamList_1_1;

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
            // A master that is not a DefaultMaster makes this throw InvalidCastException.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// Assigned in PreInit because setting the theme any later throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "推荐列表";
            // Same text as the title.
            Master.strChpCenter3 = "推荐列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
