/*
 * Handles the licence-agreement step. Continuing with the box ticked clears any error and moves
 * the session to step 3. Continuing unticked stores an error message and stays on step 2. Both
 * paths reload Default.aspx with a timestamp query.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step2 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.CheckBox cboIsAgree;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        #region ShowSuccess
        protected void btnSend_Click(object sender, EventArgs e)
        {
            if (cboIsAgree.Checked)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                // The step is left unchanged, so the reload shows this control again together with
                // the message.
                Session["ErrMsg"] = "请选择同意我们的许可协议进行下一步安装。";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }
        #endregion

    }
}
