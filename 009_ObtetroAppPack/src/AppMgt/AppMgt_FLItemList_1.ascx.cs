/*
 * Loads the ordered FL item table into the public dtFLItem field on every page load, postbacks
 * included, through a new FLItemCollection; oStringHelper is public beside it.
 */
using System;
using System.Data;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.App_Code;

namespace Obtetro.AppPack.AppMgt
{
    public partial class AppMgt_FLItemList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtFLItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            FLItemCollection FLItemCollection = new FLItemCollection();
            dtFLItem = FLItemCollection.ListFLItemOrd();
        }
    }
}
