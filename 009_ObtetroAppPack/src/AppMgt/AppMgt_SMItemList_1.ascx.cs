/*
 * Loads the SM item list into the public dtSMItem table on every page load, postbacks included,
 * and turns each item's sort style byte into a display label through GetSortStyleName.
 */
using System;
using System.Data;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.App_Code;

namespace Obtetro.AppPack.AppMgt
{
    public partial class AppMgt_SMItemList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSMItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            SMItemCollection SMItemCollection = new SMItemCollection();
            dtSMItem = SMItemCollection.ListSMItemMgt();
        }

        public string GetSortStyleName(byte SortStyle)
        {
            string strSortStyleName = "";
           
            // Only 0 and 1 have labels; any other byte falls through the switch and returns the
            // empty string.
            switch (SortStyle)
            {
                case 0:
                    strSortStyleName = "横排";
                    break;
                case 1:
                    strSortStyleName = "竖排";
                    break;
            }
            return strSortStyleName;
        }
    }
}
