/*
 * Shows a stored message chosen by the MessageID query value, filling its {0} slot with the
 * optional MessWord value, or hides the message container when no MessageID is given.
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
	///		MiniCtrl_MiniMessage 的摘要说明。
	/// </summary>
	public partial class MiniCtrl_MiniMessage : System.Web.UI.UserControl
	{
		protected Label lblMessage;
		protected HtmlGenericControl MessV;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["MessageID"]!=null)
			{
				string MessWord="";
				if(Request.QueryString["MessWord"]!=null)
				{
					// Label renders Text without encoding, so the query text is encoded before it
					// reaches the page.
					MessWord=HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
				}
				lblMessage.Text=getMessage(int.Parse(Request.QueryString["MessageID"]),MessWord);
			}
			else
			{
				MessV.Visible=false;	
			}
		}
		
		private string getMessage(int intMessageID,string MessWord)
		{
			SysCode.MessageSet oMessageSet=new SysCode.MessageSet();
			SysCode.MessageSetCollection oMessageSetCollection=new SysCode.MessageSetCollection();
			// Any exception in lookup or formatting returns the fixed error text instead; content
			// "Saved {0}" with MessWord "abc" gives "Saved abc".
			try
			{ 
				oMessageSet= oMessageSetCollection.MessageSet(intMessageID);
                return string.Format(oMessageSet.Content, MessWord);
			}
			catch
			{
				return "错误！";
			}
		}
	}
}
