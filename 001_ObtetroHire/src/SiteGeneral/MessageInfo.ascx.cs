/*
 * Shows a message looked up by the MessageID query value through LanguageHelper.GetLanContent,
 * with its first placeholder filled by the HTML-encoded MessWord value, or hides MessV when
 * MessageID is absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;

namespace Obtetro.Hire.SiteGeneral
{
    public partial class SiteGeneral_MessageInfo : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                
                string strWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    strWord = Request.QueryString["MessWord"];
                }

                // A non-numeric MessageID makes int.Parse throw here, and this control has no
                // fallback text.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        private string getMessage(int intMessageID, string MessWord)
        {
            // Errors from GetLanContent or String.Format reach the caller; a template "Done: {0}"
            // with MessWord "a&b" gives "Done: a&amp;b".
            return String.Format(Obtetro.Hire.HelperCode.LanguageHelper.GetLanContent(intMessageID), HttpUtility.HtmlEncode(MessWord));
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

    }
}
