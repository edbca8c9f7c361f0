/*
 * Shows a stored message chosen by the MessageID query value and fills its placeholder with the
 * MessWord value. When MessageID is absent, the whole MessV container is hidden instead.
 */
namespace Obtetro.SiteStats.MiniCtrl
{
	using System;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SiteStats;	
	using SiteStats.SysCode;
	using SiteStats.HelperCode;
	
	/// <summary>
	///		MiniCtrl_MiniMessage 的摘要说明。
	/// </summary>
	public class MiniCtrl_MiniMessage : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MessV;
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["MessageID"]!=null)
			{
				string MessWord="";
				// A missing MessWord becomes an empty string, so the placeholder is filled with
				// nothing.
				if(Request.QueryString["MessWord"]!=null)
				{
					MessWord=Request.QueryString["MessWord"];
				}
				lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]),MessWord);	
			}
			else
			{
				MessV.Visible=false;
			}
		}
		/// <summary>
		/// Looks up the message by id and uses its Content as a format string. Content "Saved {0}"
		/// with MessWord "&lt;b&gt;" gives "Saved &amp;lt;b&amp;gt;". Only MessWord is
		/// HTML-encoded; Content is inserted as stored. Any exception, such as an unknown id or a
		/// bad format string, returns a fixed error text instead.
		/// </summary>
		private string getMessage(int intMessageID,string MessWord)
		{
			MessageSet oMessageSet = new MessageSet();
			MessageSetCollection oMessageSetCollection = new MessageSetCollection();
			try
			{
				oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
				return string.Format(oMessageSet.Content,Server.HtmlEncode(MessWord));
			}
			catch
			{
				return "错误！";
			}
		}
	}
}
