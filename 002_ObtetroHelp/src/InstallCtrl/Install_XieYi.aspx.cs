/*
 * Page class for an install-wizard page; its empty Page_Load adds no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_XieYi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
