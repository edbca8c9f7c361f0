/*
 * Reads the message number from the query string into a public field on page load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Hire
{
    public class _Message : System.Web.UI.Page
    {
        protected SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected SiteGeneral.SiteGeneral_SiteTail SiteTail1;

        /// <summary>
        /// 消息号
        /// </summary>
        public int MessageID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // With MessageID absent the field stays 0; a non-numeric value makes int.Parse
                // throw FormatException.
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }
    }
}
