/*
 * Fetches the ordered CSS item table on every request, postbacks included, and keeps it in the
 * public field dtCssItem for the control's markup to read once Page_Load has run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.HTMLControl;
using Obtetro.Main.BasePage;
namespace Obtetro.Main.SysMgt
{
    public class SysMgt_CssItemList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCssItem = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {

            BindList();
        }
        //从数据库中取得收录的信息
        private void BindList()
        {
            CssItemCollection oCssItemCollection = new CssItemCollection();
            // Replaces the empty table set at construction with the result of ListCssItemOrd.
            dtCssItem = oCssItemCollection.ListCssItemOrd();
        }
    }
}
