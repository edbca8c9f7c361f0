/*
 * Code-behind with no server logic of its own; it only opts in to session state through
 * IRequiresSessionState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_XieYi : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
