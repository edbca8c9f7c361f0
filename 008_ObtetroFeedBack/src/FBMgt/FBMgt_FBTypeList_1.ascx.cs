/*
 * Loads the type rows for the item named by FBItemID in the query string into the public dtFBType
 * table; without that parameter the table stays empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.App_Code;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.FBMgt
{
    public partial class FBMgt_FBTypeList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtFBType = new DataTable();
        public int FBItemID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["FBItemID"] != null)
            {
                // A non-numeric FBItemID makes int.Parse throw FormatException before any lookup.
                FBItemID = int.Parse(Request.QueryString["FBItemID"]);
                BindList(FBItemID);
            }
        }

        private void BindList(int FBItemID)
        {
            FBTypeCollection oFBTypeCollection = new FBTypeCollection();

            dtFBType = oFBTypeCollection.ListFBTypeMgt(FBItemID);
        }

    }
}
