/*
 * Reads the numeric message code from the query string into MessageID. The page's head, message,
 * left and foot controls are declared alongside it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.MiniCtrl;

namespace Obtetro.HtmlCreater
{
    public class MiniMessage : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 when the MessageID parameter is missing.
        /// </summary>
        public new int MessageID = 0;
        protected new MiniCtrl_MiniHead MiniHead1;
        protected new MiniCtrl_MiniMessage MiniMessage1;
        protected new MiniCtrl_MiniLeft MiniLeft1;
        protected new MiniCtrl_MiniFoot MiniFoot1;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // int.Parse throws on a non-numeric value, so such a request fails rather than falling
            // back to 0.
            if (Request.QueryString["MessageID"] != null)
                { MessageID =int.Parse(Request.QueryString["MessageID"]); }
        }
    }
}
