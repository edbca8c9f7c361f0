/*
 * Shows in lblMessage the message chosen by the MessageID query value, or hides the MessV
 * container when that value is absent. getMessage loads the stored message template by id and
 * fills its first placeholder with the HTML-encoded MessWord query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;

namespace Obtetro.Hire.MiniCtrl
{
    public partial class MiniCtrl_MiniMessage : System.Web.UI.UserControl
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                string strWord = "";
                // MessWord is optional; when it is absent, the template's placeholder is filled
                // with an empty string.
                if (Request.QueryString["MessWord"] != null)
                {
                    strWord = Request.QueryString["MessWord"];
                }

                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet mi = new MessageSet();
            MessageSetCollection mic = new MessageSetCollection();
            // Any exception from the lookup or the formatting returns the fixed error text
            // instead.
            try
            {
                mi = mic.MessageSet(intMessageID);
                // For a template "Hello {0}" and MessWord "<b>", the label gets "Hello &lt;b&gt;",
                // so query text is not rendered as markup.
                return String.Format(mi.Content, HttpUtility.HtmlEncode(MessWord));
            }
            catch
            {
                return "错误！";
            }
        }
    }
}
