/*
 * Shows a stored message picked by the MessageID query value, with the optional MessWord filled
 * in; without MessageID the MessV container is hidden instead.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obtetro.COProduct.SysCode;
using MessageSet = Obtetro.AppPack.SysCode.MessageSet;

namespace Obtetro.COProduct.MiniCtrl
{
	/// <summary>
	/// MiniMessage 的摘要说明。
	/// </summary>
	public class MiniCtrl_MiniMessage : UserControl
	{
		protected Label lblMessage;
		protected HtmlGenericControl MessV;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Request.QueryString["MessageID"]!=null)
			{
				string MessWord="";
				if (Request.QueryString["MessWord"]!=null)
				{
					MessWord=Request.QueryString["MessWord"];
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
			MessageSet om=new MessageSet();
			MessageSetCollection omc=new MessageSetCollection();

			try
			{
				om=omc.MessageSet(intMessageID);
				// Content acts as the format string and MessWord is HTML-encoded before it fills
				// the placeholder; any failure in the lookup or the formatting returns the fixed
				// error text.
				return string.Format(om.Content,Server.HtmlEncode(MessWord));
			}
			catch
			{
				return "错误！";
			}
		}
	}
}
