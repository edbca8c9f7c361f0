namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_SiteSkinMgt_1
    {
        protected global::System.Web.UI.WebControls.TextBox txtSkinName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtSkinName0;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtSkinName1;
        protected global::System.Web.UI.WebControls.TextBox txtSkinVersion;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RtxtSkinVersion0;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EtxtSkinVersion1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile BigFileImg;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile TinyFileImg;
        protected global::System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected global::System.Web.UI.WebControls.Button btnSend;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
