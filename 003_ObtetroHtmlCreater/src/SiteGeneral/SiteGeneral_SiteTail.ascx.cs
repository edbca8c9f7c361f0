/*
 * Site footer control with no server-side behaviour: its load handler is empty, and it only
 * exposes the context profile cast to DefaultProfile and the context's application instance.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.HtmlCreater.SiteGeneral
{
    public class SiteGeneral_SiteTail : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        #endregion
    }
}
