/*
 * Loads the user control named by the AjaxTemplate request parameter into AjaxCallBackForm during
 * page load. Only paths resolving inside the page's own directory are loaded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.HtmlCreater
{
    public class _Ajax : System.Web.UI.Page
    {
        protected new HtmlGenericControl AjaxCallBackForm;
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
            if (Request.Params["AjaxTemplate"] != null)
            {
                // Any exception from resolving or loading is swallowed, leaving the form empty.
                try
                {
                    // Appends ".ascx" unless already present, checked case-insensitively: "list"
                    // becomes "list.ascx", "List.ASCX" stays.
                    string template = Request.Params["AjaxTemplate"].ToLower().EndsWith(".ascx") ? Request.Params["AjaxTemplate"] : Request.Params["AjaxTemplate"] + ".ascx";
                    string baseDir = VirtualPathUtility.ToAppRelative(AppRelativeTemplateSourceDirectory);
                    string controlPath = VirtualPathUtility.ToAppRelative(VirtualPathUtility.Combine(baseDir, template));
                    // Combine resolves "../" segments, so "../x.ascx" lands outside baseDir and is
                    // skipped.
                    if (controlPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        AjaxCallBackForm.Controls.Add(this.LoadControl(controlPath));
                }
                catch
                {
                }
            }

        }
    }
}
