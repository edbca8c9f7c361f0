/*
 * Shows a localized message chosen by the MessageID query value, or hides its container when there
 * is no MessageID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SiteGeneral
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
                if (Request.QueryString["MessWord"] != null)
                {
                    MessWord = Request.QueryString["MessWord"];
                }
                // MessWord defaults to an empty string. A MessageID that is not numeric makes
                // int.Parse throw.
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        #region getMessage 读取提示信息
        /// <summary> 读取提示信息 </summary>
        /// <param name="intMessageID">消息代码</param>
        /// <param name="MessWord">消息参数</param>
        private string getMessage(int intMessageID, string MessWord)
        {
            // The language text for the ID serves as a format string, and the HTML-encoded
            // MessWord fills its {0}. For example, a text "Saved {0}" with MessWord "a<b" gives
            // "Saved a&lt;b".
            return string.Format(LanguageHelper.GetLanContent(intMessageID), HttpUtility.HtmlEncode(MessWord));
        }
        #endregion
    }
}
