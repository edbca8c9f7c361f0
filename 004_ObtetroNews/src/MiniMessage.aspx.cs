/*
 * Stores the MessageID query value in the public field, 0 when absent; since query keys match
 * case-insensitively, the redirects using MessageId=3 fill it too.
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
    public partial class MiniMessage : System.Web.UI.Page
    {
        #region 全局变量
        public int MessageID = 0;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                    MessageID = int.Parse(Request.QueryString["MessageID"]); 
            }
        }
    }
}
