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
    /// Summary description for COPMgt_COPItemSearch.
    /// </summary>
    public class COPMgt_COPItemSearch : System.Web.UI.Page
    {
        protected COPMgt_COPItemSearch_1 COPItemSearch_1_1;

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
            // Throws InvalidCastException when the page's master is not a DefaultMaster.
            get { return ((DefaultMaster)(base.Master)); }
        }


        /// <summary>
        /// Page.Theme accepts a value only up to PreInit; setting it afterwards throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "产品搜索";
            // Repeats the page title.
            Master.strChpCenter3 = "产品搜索";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
