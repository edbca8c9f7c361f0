/*
 * Shows a status message chosen by the MessageID query parameter. The template is loaded by ID,
 * and the optional MessWord is HTML-encoded before it fills the {0} slot. Without a MessageID, the
 * MessV container is hidden.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.SysCode;
using MessageSet = Obtetro.AppPack.SysCode.MessageSet;
using MessageSetCollection = Obtetro.AppPack.SysCode.MessageSetCollection;

namespace Obtetro.HtmlCreater.SiteGeneral
{
    public class SiteGeneral_MessageInfo : System.Web.UI.UserControl
    {
        protected Label lblMessage;
        protected HtmlGenericControl MessV;

        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                string strMessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    strMessWord = HttpUtility.HtmlEncode(Request.QueryString["MessWord"]);
                }
                // Int32.Parse sits outside the try in getMessage, so a non-numeric MessageID
                // throws here instead of falling back.
                lblMessage.Text = getMessage(Int32.Parse(Request.QueryString["MessageID"]), strMessWord);
            }
            else
            {
                MessV.Visible = false;
            }
        }

        /// <summary>
        /// Any failure, such as a missing template or a format error from a {1} placeholder,
        /// produces an empty message instead of an error text.
        /// </summary>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();
            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                return string.Format(oMessageSet.Content, MessWord); 
            }
            catch
            {
                return "";
            }
        }
        
    }
}
