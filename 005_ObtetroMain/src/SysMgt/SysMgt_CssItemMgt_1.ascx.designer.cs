namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_CssItemMgt_1
    {
        protected global::System.Web.UI.WebControls.TextBox txtCssItemID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtItemName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtItemName0;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtItemName1;
        protected global::System.Web.UI.WebControls.TextBox txtHtmlCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtHtmlCode0;
        protected global::System.Web.UI.WebControls.Button btnSend;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
