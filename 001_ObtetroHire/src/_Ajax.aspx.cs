/*
 * Loads a user control named by the AjaxTemplate request parameter into the AjaxCallBackForm
 * container, so the page renders only that control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Hire
{
    public partial class _Ajax : System.Web.UI.Page
    {
        protected HtmlGenericControl AjaxCallBackForm;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params["AjaxTemplate"] != null)
            {
                // Any error while resolving or loading the control is swallowed, leaving the
                // container empty.
                try
                {
                    // The .ascx extension is appended unless already present (checked
                    // case-insensitively); e.g. "List" becomes "List.ascx".
                    string template = Request.Params["AjaxTemplate"].ToLower().EndsWith(".ascx") ? Request.Params["AjaxTemplate"] : Request.Params["AjaxTemplate"] + ".ascx";
                    string baseDir = VirtualPathUtility.ToAppRelative(AppRelativeTemplateSourceDirectory);
                    string controlPath = VirtualPathUtility.ToAppRelative(VirtualPathUtility.Combine(baseDir, template));
                    // A control is loaded only if its resolved path stays under this page's
                    // directory; a name like "../x" resolves outside it and is skipped.
                    if (controlPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        AjaxCallBackForm.Controls.Add(LoadControl(controlPath));
                }
                catch
                {
                }
            }
        }
    }
}
