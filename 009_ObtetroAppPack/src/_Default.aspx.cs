/*
 * Page behind the site's default view, made up of the site head and tail controls. Its load
 * handler does nothing, so the page sets no state of its own, and the StringHelper field is
 * created anew with each page instance.
 */
namespace Obtetro.AppPack
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Obtetro.AppPack.HelperCode;
	/// <summary>
	///		Default 的摘要描述。
	/// </summary>
	public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		public StringHelper oStringHelper = new StringHelper();
		protected Obtetro.AppPack.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
		protected Obtetro.AppPack.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get
			{ 
				return this.Context.ApplicationInstance;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{

	    }
	}
}
