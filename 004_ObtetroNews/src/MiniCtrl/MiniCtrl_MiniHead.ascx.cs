/*
 * Header control whose code-behind has an empty load handler and sets nothing from code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.News.MiniCtrl
{
    public partial class MiniCtrl_MiniHead : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
