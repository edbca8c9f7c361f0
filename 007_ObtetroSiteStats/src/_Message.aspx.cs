/*
 * Reads an optional numeric MessageID from the query string into a public field; Page_Load does
 * nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.SiteStats.SysCode;

namespace Obtetro.SiteStats
{
    public class _Message : System.Web.UI.Page
    {
        protected Obtetro.SiteStats.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.SiteStats.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
        /// <summary>
        /// Stays 0 when the query string has no MessageID.
        /// </summary>
        public int MessageID;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // int.Parse throws FormatException for non-numeric text and OverflowException
                // outside the Int32 range, so a malformed MessageID fails the request rather than
                // leaving 0.
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }
    }
}
