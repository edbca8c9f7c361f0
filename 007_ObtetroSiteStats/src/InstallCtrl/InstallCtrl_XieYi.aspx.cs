/*
 * The Page_Load is empty, so the page's content comes entirely from its markup;
 * IRequiresSessionState gives it read and write access to the session.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Web;
	using SiteStats.HelperCode;

		
	/// <summary>
	///		XieYi 的摘要说明。
	/// </summary>
	public class InstallCtrl_XieYi : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		
		}


	}
}
