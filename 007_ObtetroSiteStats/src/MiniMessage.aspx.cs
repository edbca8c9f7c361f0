/*
 * Page that parses the MessageID query value into a public field that other code of the page can
 * read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats
{
    public partial class MiniMessage : System.Web.UI.Page
    {
        #region override
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// Stays 0 when the query string has no MessageID.
        /// </summary>
        public int MessageID;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // int.Parse throws on a non-numeric value, which fails the request.
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
         
        }
    }
}
