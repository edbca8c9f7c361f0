/*
 * Lists the model styles for the web item named by the site's ModelStyleItem setting, filling the
 * public dtModelStyle on every request, postbacks included.
 */
using System;
using System.Data;
using Obtetro.News.HelperCode;
using Obtetro.News.BasicMgt;
using Obtetro.News.SysCode;

namespace Obtetro.News.BasicMgt
{
    public class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl
    {
        public int WebItemID;
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtModelStyle = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // int.Parse throws if that setting is not numeric, and then BindList is never reached.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(SiteBasicItem.ModelStyleItem));
            BindList();
        }

        private void BindList()
        {
            SysCode.ModelStyleCollection oModelStyleCollection = new SysCode.ModelStyleCollection();
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(WebItemID);
        }
    }
}
