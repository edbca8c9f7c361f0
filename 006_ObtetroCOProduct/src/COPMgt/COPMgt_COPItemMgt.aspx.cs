using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.SysCode;

namespace Obtetro.COProduct.COPMgt
{
    /// <summary>
    /// Product management page. The editing is done by COPItemMgt_1_1; this page only fills in
    /// master settings.
    /// </summary>
    public class COPMgt_COPItemMgt : System.Web.UI.Page
    {
        protected COPMgt_COPItemMgt_1 COPItemMgt_1_1;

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
            // The cast fails with InvalidCastException if the page is bound to a different master.
            get { return ((DefaultMaster)(base.Master)); }
        }

        /// <summary>
        /// Must stay in PreInit, because assigning Page.Theme later throws
        /// InvalidOperationException.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "产品管理";
            // Uses the same text as the title.
            Master.strChpCenter3 = "产品管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
