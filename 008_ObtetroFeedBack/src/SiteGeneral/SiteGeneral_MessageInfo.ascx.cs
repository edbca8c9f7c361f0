/*
 * Shows a text message picked by the MessageID query value, or hides the MessV container when that
 * value is absent. The text comes from LanguageHelper.GetLanContent and is used as a format
 * string. Its {0} slot is filled with the optional MessWord query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.SiteGeneral
{
    public class SiteGeneral_MessageInfo : System.Web.UI.UserControl
    {
        protected Label lblMessage;
        protected HtmlGenericControl MessV;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["MessageID"] != null)
            {
                string MessWord = "";
                if(Request.QueryString["MessWord"] != null)
                {
                    MessWord = Request.QueryString["MessWord"];
                }
                // int.Parse throws FormatException when MessageID is not numeric.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }
        private string getMessage(int intMessageID, string MessWord)
        {
            // MessWord is HTML-encoded before insertion; the looked-up format text goes into the
            // label unchanged. A format string with no {0} simply ignores MessWord.
            return string.Format(LanguageHelper.GetLanContent(intMessageID), HttpUtility.HtmlEncode(MessWord));
        }
    }
}
