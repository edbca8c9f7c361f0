/*
 * Loads the module styles of the current site item into the public dtModelStyle table on every
 * request, where the control's markup can read it; the item ID comes from site setting 5.
 */
using System;

using Obtetro.Help.App_Code;
using Obtetro.Help.HelperCode;
using ModelStyleCollection = Obtetro.Hire.SysCode.ModelStyleCollection;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public System.Data.DataTable dtModelStyle = new System.Data.DataTable();
        public int WebItemID;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // int.Parse throws FormatException if the setting is not a whole number.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            BindList();
        }

        private void BindList()
        {
            ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(WebItemID);
        }
    }
}
