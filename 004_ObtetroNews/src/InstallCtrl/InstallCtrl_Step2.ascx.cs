/*
 * Moves the installer's session step to 3 when the agreement box is ticked, or stores an error
 * message when it is not. Either way it redirects back to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Obtetro.News.InstallCtrl
{
    public class InstallCtrl_Step2 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.CheckBox cboIsAgree;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            if (cboIsAgree.Checked)//判断是否选中
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 3;
                // Appending the current time makes each redirect URL differ from the one before.
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                Session["ErrMsg"] = "请选择同意我们的许可协议进行下一步安装。";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }
    }
}
