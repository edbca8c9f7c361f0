/*
 * Gives the site-layout page, built from head and tail controls, a MessageID taken from the query
 * string; it matches MiniMessage except for the layout controls.
 */
namespace Obtetro.AppPack
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Message 的摘要描述。
	/// </summary>
	public class _Message : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		public Int32 MessageID;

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
			if (Request.QueryString["MessageID"]!=null)
			{
				// MessageID stays 0 without the parameter; Int32.Parse throws on text that is not
				// a number or is out of range, such as "abc", and fails the request.
				MessageID = Int32.Parse(Request.QueryString["MessageID"]);
			}
		}
	}
}
