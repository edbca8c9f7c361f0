/*
 * Each load, postbacks included, fetches the ordered FBItem list from
 * FBItemCollection.ListFBItemOrd. The result replaces the public dtFBItem table, which the
 * control's markup reads. FBItemID is not assigned in this code.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack.CtrlTopic
{
    public class CtrlTopic_ItemMenu : System.Web.UI.UserControl
    {
        public int FBItemID;
        public DataTable dtFBItem = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindFBItem();
        }
        private void BindFBItem()
        {
            FBItemCollection oFBItemCollection = new FBItemCollection();
            dtFBItem = oFBItemCollection.ListFBItemOrd();
        }
    }
}
