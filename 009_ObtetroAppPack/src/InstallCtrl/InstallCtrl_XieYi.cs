/*
 * A standalone page with an empty load handler. Implementing IRequiresSessionState gives it
 * session access, and it exposes the same typed Profile and ApplicationInstance accessors as the
 * install controls.
 */
namespace Obtetro.AppPack.InstallCtrl
{
    using System;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web;
    using System.Web.Profile;
    
    
    public class InstallCtrl_XieYi : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
