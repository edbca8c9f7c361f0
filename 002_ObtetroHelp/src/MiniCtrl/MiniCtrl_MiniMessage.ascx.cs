/*
 * Shows a system message chosen by the MessageID query value. Page_Load HTML-encodes the optional
 * MessWord, and getMessage looks up the MessageSet for that ID and formats its Content with
 * MessWord as argument {0}. Without a MessageID, the MessV container is hidden instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.MiniCtrl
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
                    strMessWord = HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
                }
                // int.Parse runs outside getMessage's try, so a non-numeric MessageID throws here
                // rather than showing the error text.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), strMessWord);
            }
            else
            {
                MessV.Visible = false;
            }

        }
        /// <summary>
        /// 获得系统提示信息
        /// </summary>
        /// <param name="intMessageID">提示编码</param>
        /// <returns></returns>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();
            // Any failure in the lookup or in String.Format, such as Content holding a {1}
            // placeholder, returns the fixed error text. Content without placeholders ignores
            // MessWord.
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                return String.Format(oMessageSet.Content, MessWord);
            }
            catch
            {
                return "错误！";
            }

        }
    }
}
