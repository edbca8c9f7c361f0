/*
 * Handles the agreement step. The button advances Session["InstallStep"] to 3 only when the agree
 * checkbox is ticked; otherwise it stores a message in ErrMsg. Both paths redirect to Default.aspx
 * with the current time as t.
 */
namespace Obtetro.AppPack.InstallCtrl
{
    using System;
    using System.Web.UI;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class InstallCtrl_Step2 : System.Web.UI.UserControl
    {
        
        protected System.Web.UI.WebControls.CheckBox cboIsAgree;
        
        protected System.Web.UI.WebControls.Button btnSend;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
        
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            // Without agreement InstallStep is left unchanged, so the same step is shown again
            // with the message.
            if (cboIsAgree.Checked)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            else
            {
                Session["ErrMsg"] = "请选择同意我们的许可协议进行下一步安装。";
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }
    }
}
