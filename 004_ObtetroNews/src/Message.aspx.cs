/*
 * Reads an optional MessageID query value into the public MessageID field, which stays 0 when the
 * value is absent; a non-integer value makes int.Parse throw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.News
{
    public partial class _Message : System.Web.UI.Page
    {
        public int MessageID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                    MessageID = int.Parse(Request.QueryString["MessageID"]); 
            }

        }
    }
}
