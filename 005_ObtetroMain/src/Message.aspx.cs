/*
 * On load, reads the optional MessageID query-string value into the public MessageID field. When
 * the key is absent, the field keeps its default of 0.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Obtetro.Main
{
    public partial class _Message : System.Web.UI.Page
    {
        /// <summary>
        /// This field stays 0 unless the MessageID key is present in the query string.
        /// </summary>
        public int MessageID;
        new protected DefaultProfile Profile => (DefaultProfile) Context.Profile;

        new protected System.Web.HttpApplication ApplicationInstance => Context.ApplicationInstance;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // int.Parse needs the value to be a plain integer string.
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }
    }
}
