/*
 * Loads the HRType rows of one HRItemID from the query string into the public dtHRType table on
 * every request, postbacks included. A missing HRItemID sends the request to the message page with
 * message 4, and because Response.Redirect ends the request, BindList then never runs.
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

    public partial class HireMgt_HRTypeList_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();
        public DataTable dtHRType = new DataTable();

        public int HRItemID;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["HRItemID"] != null)
            {
                // A non-numeric value makes Int32.Parse throw instead of reaching the redirect.
                HRItemID = Int32.Parse(Request.QueryString["HRItemID"]);
            }
            else
            {
                //错误网页
                oStringHelper.MessageID = 4;
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + this.oStringHelper.MessageID);
            }

            BindList();
        }

        private void BindList()
        {
            Obtetro.Hire.App_Code.HRTypeCollection oHRTypeCollection = new Obtetro.Hire.App_Code.HRTypeCollection();
            dtHRType = oHRTypeCollection.ListHRTypeByItemMgt(HRItemID);
        }
    }
}
