/*
 * Loads the management listing of all HRItem rows into the public dtHRItem table on every request,
 * postbacks included. Unlike the sibling list controls, it needs no query-string parameter and
 * never redirects.
 */
namespace Obtetro.Hire.HireMgt
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class HireMgt_HRItemList_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();
        public DataTable dtHRItem = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            Obtetro.Hire.App_Code.HRItemCollection oHRItemCollection = new Obtetro.Hire.App_Code.HRItemCollection();
            dtHRItem = oHRItemCollection.ListHRItemMgt();
        }
    }
}
