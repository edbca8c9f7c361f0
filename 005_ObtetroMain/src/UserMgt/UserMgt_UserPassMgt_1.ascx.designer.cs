namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserPassMgt_1
    {
        protected global::System.Web.UI.WebControls.TextBox txtOldPass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtPassword0;
        protected global::System.Web.UI.WebControls.TextBox RePass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RRePass1;
        protected global::System.Web.UI.WebControls.CompareValidator CtxtPassword1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtPassword2;
        protected global::System.Web.UI.WebControls.Button btnSend;
    }
}
