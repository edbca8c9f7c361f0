/*
 * Page with an empty load handler. It only exposes the request's profile, cast to DefaultProfile,
 * and the current application instance. The cast throws if the configured profile is of another
 * type.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#endregion

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_XieYi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
