/*
 * Loads the web item management list on every request, postbacks included, and keeps it in the
 * public dtWebItem table so the control's markup can render it; nothing is filtered or changed
 * here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_InstallList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtWebItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        //绑定数据
        private void BindList()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemMgt();
        }
    }
}
