namespace Obtetro.COProduct.CtrlCOP
{
    public partial class CtrlCOP_SysSearch
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlCOPSort;
        protected global::System.Web.UI.WebControls.TextBox txtSearchKey;
        protected global::System.Web.UI.WebControls.Button btnSearch;
    }
}
