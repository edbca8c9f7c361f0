namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWCreamMgt_1
    {
        protected global::System.Web.UI.WebControls.Label lblNWTopicID;

        protected global::System.Web.UI.WebControls.DropDownList ddlListOrder;

        protected global::System.Web.UI.WebControls.Button btnSend;

        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
