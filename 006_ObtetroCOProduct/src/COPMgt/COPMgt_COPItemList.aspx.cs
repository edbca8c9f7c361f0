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
    /// Product list page. COPItemList_1_1 renders the list; this page only sets header values on
    /// the master.
    /// </summary>
    public class COPMgt_COPItemList : System.Web.UI.Page
    {
        protected COPMgt_COPItemList_1 COPItemList_1_1;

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
            // InvalidCastException results if the master page is anything other than
            // DefaultMaster.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// The theme has to be chosen here, since a later assignment throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "产品列表";
            // Matches the title text.
            Master.strChpCenter3 = "产品列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
