/*
 * Sets up the type list page by applying the shared theme before controls are built and writing
 * its title and header settings into the DefaultMaster on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.SiteGeneral;
using Obtetro.FeedBack.App_Code;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.FBMgt
{
    public partial class FBMgt_FBTypeList : System.Web.UI.Page
    {
        protected FBMgt_FBTypeList_1 FBTypeList_1_1;

        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        /// <summary>
        /// Moving this into Page_Load would make ASP.NET throw, since Theme is only writable up to
        /// PreInit.
        /// </summary>
        private void Page_PreInit(System.Object sender, System.EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "类型列表";
            Master.strChpCenter3 = "类型列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
