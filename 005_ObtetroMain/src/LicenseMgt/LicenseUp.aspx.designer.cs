namespace Obtetro.Main.LicenseMgt {
    
    
    public partial class LicenseMgt_LicenseUp {

        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniHead MiniHead1;

        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.HtmlControls.HtmlInputFile FileUp;

        protected global::System.Web.UI.WebControls.TextBox txtCode;

        protected global::Obtetro.Main.AjaxFileInfo.AjaxFileInfo_NoiseImage NoiseImage1;

        protected global::System.Web.UI.WebControls.Button btnSend;

        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;

        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
    }
}
