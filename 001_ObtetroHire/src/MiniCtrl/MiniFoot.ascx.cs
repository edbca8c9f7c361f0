/*
 * Footer control whose only work on load is to put the site setting at index 3 from
 * SiteHelper.GetSiteBasic into lblVersion; Profile and ApplicationInstance expose the current
 * request's profile and application.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire.MiniCtrl
{
    public partial class MiniCtrl_MiniFoot : System.Web.UI.UserControl
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            lblVersion.Text = HelperCode.SiteHelper.GetSiteBasic(3);
        }
    }
}
