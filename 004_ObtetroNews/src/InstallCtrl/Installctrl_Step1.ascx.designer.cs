namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step1
    {
        protected global::System.Web.UI.WebControls.Button btnSend;
    }
}
