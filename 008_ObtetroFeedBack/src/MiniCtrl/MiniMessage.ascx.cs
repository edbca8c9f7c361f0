/*
 * Shows a status message chosen by the MessageID query parameter. When MessWord is present, it is
 * HTML-encoded and substituted into the stored message text; when MessageID is absent, the MessV
 * container is hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.SysCode;
using MessageSet = Obtetro.AppPack.SysCode.MessageSet;
using MessageSetCollection = Obtetro.AppPack.SysCode.MessageSetCollection;

namespace Obtetro.FeedBack.MiniCtrl
{
    public class MiniCtrl_MiniMessage : System.Web.UI.UserControl
    {
        protected Label lblMessage;
        protected HtmlGenericControl MessV;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                string strMessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    // Encoded before it is formatted into the label, so markup in the query string
                    // is shown as text.
                    strMessWord = HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
                }
                // Int32.Parse sits outside getMessage's try block, so a non-numeric MessageID
                // throws here.
                lblMessage.Text = getMessage(Int32.Parse(Request.QueryString["MessageID"]), strMessWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                // MessWord fills the {0} placeholder of the stored content. For example, content
                // "Only {0} files" with "gif" gives "Only gif files". Any failure, whether the
                // lookup or the format, returns the fixed error text instead.
                return String.Format(oMessageSet.Content, new object[] { MessWord });
            }
            catch
            {
                return "错误！";
            }
        }
    }
}
