/*
 * Loads the module styles for the web item ID stored in site basic setting 5 into the public
 * dtModelStyle table on each page load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
///=====================================
///系统设置->模块管理
namespace Obtetro.COProduct.BasicMgt
{
    public class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl
    {
        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        public int WebItemID;
        public DataTable dtModelStyle = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {

            // int.Parse throws if the stored setting is not numeric.
            WebItemID = int.Parse(HelperCode.SiteHelper.GetSiteBasic(5));
            BindList();
        }
        private void BindList()
        {
            SysCode.ModelStyleCollection oModelStyleCollection = new SysCode.ModelStyleCollection();
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(WebItemID);
        }
    }
}
