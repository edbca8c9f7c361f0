/*
 * Footer control that, on every load including postbacks, sets lblVersion to the value
 * SiteHelper.GetSiteBasic returns for 3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.MiniCtrl
{
    public class MiniCtrl_MiniFoot : System.Web.UI.UserControl
    {
        protected Label lblVersion;

        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so the label is refreshed on every request.
            lblVersion.Text = SiteHelper.GetSiteBasic(3);
        }
    }
}
