/*
 * Puts the string returned by SiteHelper.GetSiteBasic(3) into lblVersion on every load, postbacks
 * included, so the label is refreshed with each request.
 */
namespace Obtetro.SiteStats.MiniCtrl
{
	using System;
	using System.Web.UI.WebControls;
	using SiteStats;	
	using SiteStats.SysCode;
	using SiteStats.HelperCode;

	/// <summary>
	///		MiniCtrl_MiniFoot 的摘要说明。
	/// </summary>
	public class MiniCtrl_MiniFoot : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblVersion;
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			lblVersion.Text = SiteHelper.GetSiteBasic(3);
		}
	}
}
