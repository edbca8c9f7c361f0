/*
 * For one HRTypeID from the query string, loads that type's position rows into dtHRPosition and
 * loads the whole HRCream table into a private table used for per-position lookups. Page_Load must
 * fill both tables before IsCream or GetHRCream(int) is called, since those methods only search
 * the already loaded table. A missing HRTypeID redirects to the message page with message 4.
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

    public partial class HireMgt_HRPositionList_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();
        public DataTable dtHRPosition = new DataTable();
        private DataTable dtHRCream = new DataTable();

        public int HRTypeID;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["HRTypeID"] != null)
            {
                HRTypeID = Int32.Parse(Request.QueryString["HRTypeID"]);
            }
            else
            {
                //错误网页
                oStringHelper.MessageID = 4;
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + this.oStringHelper.MessageID);
            }
            GetHRCream();
            BindList();
        }

        private void BindList()
        {
            Obtetro.Hire.App_Code.HRPositionCollection oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();
            dtHRPosition = oHRPositionCollection.ListHRPositionByTypeMgt(HRTypeID);
        }

        //是否为驻场职位搜索
        private void GetHRCream()
        {
            Obtetro.Hire.App_Code.HRCreamCollection oHRCreamCollection = new Obtetro.Hire.App_Code.HRCreamCollection();
            dtHRCream = oHRCreamCollection.HRCreams();
        }

        public byte IsCream(int HRPositionID)
        {
            // DataTable.Select with a filter such as "HRPositionID=5" returns every matching row;
            // any match gives 1, and no match gives 0.
            if (dtHRCream.Select("HRPositionID=" + HRPositionID, "").Length > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int GetHRCream(int HRPositionID)
        {
            DataRow[] drHRCream = dtHRCream.Select("HRPositionID=" + HRPositionID, "");
            if (drHRCream.Length > 0)
            {
                // Takes the first match only. The cast requires the column to hold Int32 values,
                // and a return of 0 means the position has no HRCream row.
                return (int)drHRCream[0]["HRCreamID"];
            }
            else
            {
                return 0;
            }
        }
    }
}
