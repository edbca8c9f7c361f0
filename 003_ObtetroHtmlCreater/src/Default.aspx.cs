/*
 * Gates the front page on installation. When Obtetro.config is absent under /HtmlCreater, the
 * visitor is sent to the installer. Otherwise the page renders with its head and tail controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.SiteGeneral;
using Obtetro.HtmlCreater.HelperCode;

namespace Obtetro.HtmlCreater
{
    public class _Default : System.Web.UI.Page
    {
        protected new SiteGeneral_SiteHead SiteHead1;
        protected new SiteGeneral_SiteTail SiteTail1;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        public StringHelper oStringHelper = new StringHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            string DbFileName = Server.MapPath("/HtmlCreater\\") + "Obtetro.config";
            if (!System.IO.File.Exists(DbFileName))
            {
                // Clearing InstallStep first means the installer sees no step left over from an
                // earlier visit in this session.
                Session.Remove("InstallStep");
                Response.Redirect("/HtmlCreater/Install/Default.aspx");
            }
        }
    }
}
