/*
 * Gives the mini-layout page, built from head, message, left and foot controls, a MessageID taken
 * from the query string.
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
	///		MiniMessage 的摘要描述。
	/// </summary>
	public class MiniMessage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Stays 0 when the query string carries no MessageID.
		/// </summary>
		public Int32 MessageID;

		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
	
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
				// Int32.Parse throws on text that is not a whole number or lies outside the Int32
				// range, e.g. "abc" or "3000000000", so such a request fails with an error.
				MessageID = Int32.Parse(Request.QueryString["MessageID"]);
			}
		}
	}
}
