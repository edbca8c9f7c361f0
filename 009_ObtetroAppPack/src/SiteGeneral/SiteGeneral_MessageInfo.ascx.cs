/*
 * Shows a language-table message picked by the MessageID query value, with the encoded MessWord
 * value in its {0} slot, and hides the MessV container when MessageID is absent.
 */
namespace Obtetro.AppPack.SiteGeneral
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;

    /// <summary>
	///		SiteGeneral_MessageInfo 的摘要说明。
	/// </summary>
	public partial class SiteGeneral_MessageInfo : System.Web.UI.UserControl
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
					// Encoded because the label emits Text as raw HTML.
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
            // Nothing is caught, so an exception from the lookup or from string.Format leaves
            // Page_Load.
            return string.Format(LanguageHelper.GetLanContent(intMessageID), MessWord);
		}
	}
}
