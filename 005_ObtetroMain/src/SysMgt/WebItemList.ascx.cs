/*
 * Fetches the web item table through ListWebItemMgt on every request into the public field
 * dtWebItem. It also offers two helpers that turn flag bytes into yes or no text for the markup.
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
    public class SysMgt_WebItemList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtWebItem = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {

            BindList();
        }
        //从数据库中取得收录的信息
        private void BindList()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemMgt();
        }

        public string IsModelName(byte IsModel)
        {
            // Returns 否 for 0 and 是 for 1; any other byte falls through the switch and yields an
            // empty string.
            string strIsModelName="";
            switch (IsModel)
            {
                case 0 :
                    strIsModelName = "否";
                    break;
                case 1:
                    strIsModelName = "是";
                    break;
            }
            return strIsModelName;
        }
        public string IsMenuName(byte IsMenu)
        {
            // Uses the same mapping as IsModelName: 0 gives 否, 1 gives 是, and anything else an
            // empty string.
            string strIsMenuName = "";
            switch (IsMenu)
            {
                case 0:
                    strIsMenuName = "否";
                    break;
                case 1:
                    strIsMenuName = "是";
                    break;
            }
            return strIsMenuName;
        }
    }
}
