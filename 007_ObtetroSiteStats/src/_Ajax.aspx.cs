/*
 * Loads the user control named by the AjaxTemplate request parameter into AjaxCallBackForm, but
 * only if that control's path lies under this page's own directory. An exception during loading
 * leaves the form without the control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats
{
    public partial class _Ajax : System.Web.UI.Page
    {
        #region override
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params["AjaxTemplate"] != null)
            {
                try
                {

                    // The extension test is case-insensitive: "stats" becomes "stats.ascx", while
                    // "Stats.ASCX" is kept as given.
                    string template = Request.Params["AjaxTemplate"].ToLower().EndsWith(".ascx") ? Request.Params["AjaxTemplate"] : Request.Params["AjaxTemplate"] + ".ascx";
                    // Both paths are put in app-relative form, such as "~/", so the prefix
                    // comparison below matches like with like.
                    string baseDir = VirtualPathUtility.ToAppRelative(AppRelativeTemplateSourceDirectory);
                    string controlPath = VirtualPathUtility.ToAppRelative(VirtualPathUtility.Combine(baseDir, template));
                    // A template like "../x" resolves outside baseDir, fails this check and is not
                    // loaded.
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
