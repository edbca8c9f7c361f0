/*
 * Shows the value of site setting 3 in the footer label on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.FeedBack.MiniCtrl
{
    public class MiniCtrl_MiniFoot : System.Web.UI.UserControl
    {
        protected Label lblVersion;

        protected void Page_Load(object sender, EventArgs e)
        {
            lblVersion.Text = Obtetro.FeedBack.HelperCode.SiteHelper.GetSiteBasic(3);
        }
    }
}
