/*
 * Footer user control that writes a site setting, read through SiteHelper, into its version label
 * on each load.
 */
namespace Obtetro.AppPack.MiniCtrl
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;
    using Obtetro.AppPack.SiteConfig;

    /// <summary>
	///		MiniCtrl_MiniFoot 的摘要说明。
	/// </summary>
	public partial class MiniCtrl_MiniFoot : System.Web.UI.UserControl
	{
		protected Label lblVersion;
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Called on every load, postbacks included.
            lblVersion.Text = SiteHelper.GetSiteBasic(SiteBasicEnum.MiniVersion);
		}
	}
}
