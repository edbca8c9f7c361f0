/*
 * Install step 2: the button checks the agreement box and either moves Session["InstallStep"] to 3
 * or stores an error message in Session["ErrMsg"], then redirects to Default.aspx in both cases.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.InstallCtrl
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
            if (this.cboIsAgree.Checked == true)
            {
                // Drops any message left over from an earlier refusal.
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 3;
                // The timestamp in the query string makes each redirect URL differ from the last
                // one.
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
