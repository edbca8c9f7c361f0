/*
 * Left-side control whose code-behind does no work, since Page_Load is empty, so it adds no
 * server-side behavior of its own.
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
    public class MiniCtrl_MiniLeft : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
