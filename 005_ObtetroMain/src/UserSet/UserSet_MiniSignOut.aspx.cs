/*
 * Signs the user out. It clears and abandons the session, blanks the user-ID cookie if the browser
 * sent one, and redirects to the mini home page, ending the request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Obtetro.Main.UserSet
{
    public partial class UserSet_MiniSignOut : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Clear();
            Session.Abandon();
            WriteCookie();
            Response.Redirect("/Main/MiniDefault.aspx", true);
        }

        private void WriteCookie()
        {
            HttpCookie u = Request.Cookies["UserInfoID"];
            // The cookie is overwritten only when the request carried it, so a browser without the
            // cookie gets no Set-Cookie header.
            if (u != null)
            {
                //以空值覆盖
                u = new HttpCookie("UserInfoID", "");
                Response.AppendCookie(u);
            }
        }
    }
}
