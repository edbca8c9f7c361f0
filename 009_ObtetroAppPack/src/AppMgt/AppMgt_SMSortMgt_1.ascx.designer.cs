namespace Obtetro.AppPack.AppMgt
{
    public partial class AppMgt_SMSortMgt_1
    {
        protected System.Web.UI.WebControls.TextBox txtSortName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtSortName0;
        protected System.Web.UI.WebControls.RegularExpressionValidator EtxtSortName1;
        protected System.Web.UI.WebControls.Label lblParentID;
        protected System.Web.UI.WebControls.Label lblSMItemID;
        protected System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected System.Web.UI.WebControls.RegularExpressionValidator EtxtLinkUrl1;
        protected System.Web.UI.WebControls.RadioButtonList rblTargetMode;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
    }
}
