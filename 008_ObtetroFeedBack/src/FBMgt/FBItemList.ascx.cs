/*
 * Loads the management listing of feedback items into the public dtFBItem table on every request,
 * postbacks included, by calling ListFBItemMgt on a fresh FBItemCollection.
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
	public class FBMgt_FBItemList_1 : System.Web.UI.UserControl
	{
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtFBItem = new DataTable();

		protected void Page_Load(object sender, EventArgs e)
		{
            BindList();
		}

        private void BindList()
        {
            FBItemCollection oFBItemCollection = new FBItemCollection();
            // Replaces the initial empty table each time Page_Load runs, so the table always
            // reflects the current store.
            dtFBItem = oFBItemCollection.ListFBItemMgt();
        }
	}
}
