/*
 * Side control with an empty load handler; it only exposes the context profile as DefaultProfile
 * and the application instance.
 */
using System;
using System.Web.Profile;

namespace Obtetro.HtmlCreater.MiniCtrl
{
    public class MiniCtrl_MiniLeft : System.Web.UI.UserControl
    {
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
