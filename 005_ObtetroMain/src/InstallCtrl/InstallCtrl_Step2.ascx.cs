/*
 * Licence step: Next advances InstallStep to 3 only when the agreement box is checked; otherwise
 * it stores an error message in session and reloads the installer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step2 : System.Web.UI.UserControl
    {
        protected CheckBox cboIsAgree;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {

            if (cboIsAgree.Checked == true)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                // InstallStep stays unchanged, so the same step is shown again together with this
                // message.
                Session["ErrMsg"] = "请选择同意我们的许可协议进行下一步安装。";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }
    }
}
