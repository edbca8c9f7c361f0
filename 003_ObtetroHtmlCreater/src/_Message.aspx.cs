/*
 * Reads the numeric message code from the query string into MessageID for the site message page,
 * which is framed by the general head and tail controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.SiteGeneral;

namespace Obtetro.HtmlCreater
{
    public class _Message : System.Web.UI.Page
    {
        protected new SiteGeneral_SiteHead SiteHead1;
        protected new SiteGeneral_SiteTail SiteTail1;
        /// <summary>
        /// Remains 0 when no MessageID parameter is given.
        /// </summary>
        public new int MessageID = 0;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-numeric value makes int.Parse throw, so the request fails instead of using 0.
            if (Request.QueryString["MessageID"] != null)
                { MessageID =int.Parse(Request.QueryString["MessageID"]); }
        }

    }
}
