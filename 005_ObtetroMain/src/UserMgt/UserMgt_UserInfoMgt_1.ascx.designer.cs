namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserInfoMgt_1
    {
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtEmail0;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtEmail1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtEmail2;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
