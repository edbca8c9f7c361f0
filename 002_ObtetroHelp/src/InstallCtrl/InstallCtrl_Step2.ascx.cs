/*
 * Handles the licence-agreement step of the installer. On submit, the agreement checkbox decides
 * the outcome: checked moves the session on to Step3 and clears any earlier error, unchecked keeps
 * the step and sets an error message instead. Either way the browser is sent back to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Profile;

namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_Step2 : System.Web.UI.UserControl
    {
        protected CheckBox cboIsAgree;
        protected Button btnSend;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            if (cboIsAgree.Checked == true)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = RStep.Step3;
                // DateTime.Now in the query string makes each redirect URL different from the
                // previous one.
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                Session["ErrMsg"] = "请选择同意我们的许可协议进行下一步安装。";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
