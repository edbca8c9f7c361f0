/*
 * Shows a stored message chosen by the MessageID query value, inserting the HTML-encoded MessWord
 * query text into the message's {0} slot. Without a MessageID, the whole message block is hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.SiteGeneral
{
    public class SiteGeneral_MessageInfo : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MessV;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                string strWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    strWord = Request.QueryString["MessWord"];
                }
                // int.Parse runs outside getMessage's try, so a non-numeric MessageID throws here
                // instead of returning blank.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }
        /// <summary>
        /// 通过信息ID获取信息内容
        /// </summary>
        private string getMessage(int intMessageID, string MessWord)
        {
            SysCode.MessageSet oMessageSet = new SysCode.MessageSet();
            SysCode.MessageSetCollection oMessageSetCollection = new SysCode.MessageSetCollection();
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                // The stored Content is used as a format string, and encoding keeps query text
                // from being read as markup. Any failure in the lookup or the formatting returns
                // an empty string.
                return string.Format(oMessageSet.Content, HttpUtility.HtmlEncode(MessWord));
            }
            catch
            {
                return "";
            }
        }
    }
}
