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
    /// Summary description for COPMgt_COPSortList.
    /// </summary>
    public class COPMgt_COPSortList : System.Web.UI.Page
    {
        protected COPMgt_COPSortList_1 COPSortList_1_1;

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
            // The cast throws InvalidCastException when the master is not a DefaultMaster.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// PreInit is the last point where the theme can be set; after it InvalidOperationException
        /// is thrown.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "分类列表";
            // Carries the title text again.
            Master.strChpCenter3 = "分类列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
