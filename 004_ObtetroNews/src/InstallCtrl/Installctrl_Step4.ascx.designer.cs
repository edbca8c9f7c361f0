namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step4
    {
        protected global::System.Web.UI.WebControls.TextBox txtSqlIP;

        protected global::System.Web.UI.WebControls.TextBox txtDataBase;

        protected global::System.Web.UI.WebControls.TextBox txtSqlUser;

        protected global::System.Web.UI.WebControls.TextBox txtSqlPass;

        protected global::System.Web.UI.WebControls.Button btnSend;
    }
}
