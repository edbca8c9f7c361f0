/*
 * Copies MessageID from the query string into a public field for the page's message controls. It
 * stays 0 when the parameter is absent, and a non-numeric value makes int.Parse throw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.MiniCtrl;

namespace Obtetro.COProduct
{
    public partial class MiniMessage : System.Web.UI.Page
    {
        /// <summary>
        /// 快速信息提示ID
        /// </summary>
        public int MessageID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }
    }
}
