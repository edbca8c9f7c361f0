/*
 * Shows a stored message chosen by the MessageID query value. The message content is used as a
 * format string whose {0} is filled with the HTML-encoded MessWord value. Without MessageID, the
 * MessV block is hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.SysCode;

namespace Obtetro.News.MiniCtrl
{
    public partial class MiniCtrl_MiniMessage : System.Web.UI.UserControl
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
                // A MessageID that is not an integer makes int.Parse throw here, outside the catch
                // in getMessage.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSetCollection objMessageSetCollection = new MessageSetCollection();
            MessageSet objMessageSet = new MessageSet();
            try
            {
                objMessageSet = objMessageSetCollection.MessageSet(intMessageID);
                // Only MessWord is encoded; the stored content goes out as markup. For example,
                // content "Saved {0}" with MessWord "a<b" gives "Saved a&lt;b".
                return string.Format(objMessageSet.Content, HttpUtility.HtmlEncode(MessWord));
            }
            catch
            {
                // Any exception from the lookup or from string.Format returns this fixed error
                // text instead.
                return "错误！";
            }
        }
    }
}
