/*
 * Displays a system message for the MessageID query value. The text comes from
 * LanguageHelper.GetLanContent and is formatted with the HTML-encoded MessWord as {0}. MessV is
 * hidden when no MessageID is given.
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

namespace Obtetro.Help.SiteGeneral
{
    public class SiteGeneral_MessageInfo : System.Web.UI.UserControl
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
                // A non-numeric MessageID makes int.Parse throw. getMessage has no catch, so a
                // failed lookup or a bad format string also surfaces as an exception.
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
            return String.Format(LanguageHelper.GetLanContent(intMessageID), MessWord);
        }
    }
}
