namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step5
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtPassWord;

        protected global::System.Web.UI.WebControls.TextBox txtRePass;

        protected global::System.Web.UI.WebControls.Button btnSend;
    }
}
