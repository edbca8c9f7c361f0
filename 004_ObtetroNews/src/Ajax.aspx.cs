/*
 * Loads the user control named by the AjaxTemplate request parameter and adds it to
 * AjaxCallBackForm, so the response renders only that control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.News
{
    public partial class _Ajax : System.Web.UI.Page
    {
        protected HtmlGenericControl AjaxCallBackForm;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params["AjaxTemplate"] != null)
            {
                try
                {
                    // A name without an .ascx ending (checked case-insensitively) gets one
                    // appended. Any load failure is swallowed, leaving the form empty.
                    AjaxCallBackForm.Controls.Add(LoadControl((Request.Params["AjaxTemplate"].ToLower().EndsWith(".ascx") ? Request.Params["AjaxTemplate"] : Request.Params["AjaxTemplate"] + ".ascx")));
                }
                catch { }
            }

        }
    }
}
