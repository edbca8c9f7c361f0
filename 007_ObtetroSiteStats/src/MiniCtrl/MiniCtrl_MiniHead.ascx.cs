/*
 * Header control with an empty Page_Load, so its output comes wholly from its markup; the two
 * properties only expose the current context's objects.
 */
namespace Obtetro.SiteStats.MiniCtrl
{
	using System;
	using SiteStats;	
	using SiteStats.SysCode;
	using SiteStats.HelperCode;
	
	/// <summary>
	///		MiniCtrl_MiniHead 的摘要说明。
	/// </summary>
	public class MiniCtrl_MiniHead : System.Web.UI.UserControl
	{
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}
	}
}
