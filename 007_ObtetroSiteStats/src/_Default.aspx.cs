/*
 * Sends the visitor to the installer when Obtetro.config is missing from the folder mapped from
 * /SiteStats; otherwise the page renders with nothing done in Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Obtetro.SiteStats
{
    public class _Default : System.Web.UI.Page 
    {
        public Obtetro.SiteStats.HelperCode.StringHelper oStringHelper = new Obtetro.SiteStats.HelperCode.StringHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (File.Exists(Server.MapPath("/SiteStats\\") + "Obtetro.config") == false)
            {
                // Removing InstallStep means the installer never sees a step value left in the
                // session from an earlier visit.
                Session.Remove("InstallStep");
                Response.Redirect("/SiteStats/Install/Default.aspx");
            }
        }
    }
}
