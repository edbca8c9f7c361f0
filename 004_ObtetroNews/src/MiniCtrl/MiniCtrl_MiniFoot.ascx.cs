/*
 * Footer control whose only work is to put, on each load, the string that
 * SiteHelper.GetSiteBasic(3) returns into lblVersion.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;

namespace Obtetro.News.MiniCtrl
{
    public partial class MiniCtrl_MiniFoot : System.Web.UI.UserControl
    {
        protected Label lblVersion;
        protected void Page_Load(object sender, EventArgs e)
        {
            lblVersion.Text = SiteHelper.GetSiteBasic(3);
        }
    }
}
