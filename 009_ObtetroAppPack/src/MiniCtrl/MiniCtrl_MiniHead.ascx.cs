/*
 * User control with an empty load handler, so its code-behind does no work per request and adds
 * nothing to UserControl.
 */
namespace Obtetro.AppPack.MiniCtrl
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
	///		MiniCtrl_MiniHead 的摘要说明。
	/// </summary>
	public partial class MiniCtrl_MiniHead : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
