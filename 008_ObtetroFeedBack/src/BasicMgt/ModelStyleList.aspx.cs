/*
 * Loads the list of model styles for the current web item into a public table. Page_Load reads the
 * web item ID from site setting 5 as an integer, and BindList then fills dtModelStyle from the
 * collection. Because this runs on every request, postbacks included, the table always reflects
 * the stored rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using ModelStyleCollection = Obtetro.AppPack.App_Code.ModelStyleCollection;

namespace Obtetro.FeedBack.BasicMgt
{
    public class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Public so the page markup can read the rows. It is replaced by BindList on every load.
        /// </summary>
        public DataTable dtModelStyle = new DataTable();
        public int WebItemID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Int32.Parse throws if the setting is not a number, and nothing here catches it.
            WebItemID = Int32.Parse(SiteHelper.GetSiteBasic(5));
            BindList();
        }
        private void BindList()
        {
            ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(WebItemID);
        }
    }
}
