/*
 * Shows a message picked by the MessageID query value. The text comes from the language resources,
 * with the HTML-encoded MessWord value filling {0}. With no MessageID, the MessV block is hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_MessageInfo : System.Web.UI.UserControl
    {
        protected Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MessV;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                string MessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    MessWord = Request.QueryString["MessWord"];
                }
                // A non-integer MessageID makes int.Parse throw, and nothing here catches it.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }
            else
            { 
                MessV.Visible= false;
            }
        }

        private string getMessage(int intMessageID, string MessWord)
        {
            // MessageID is passed straight to GetLanContent as the entry number. An entry with a
            // placeholder above {0} makes string.Format throw.
            return string.Format(LanguageHelper.GetLanContent(intMessageID), HttpUtility.HtmlEncode(MessWord));
        }
    }
}
