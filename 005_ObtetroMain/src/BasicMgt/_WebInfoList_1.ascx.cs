/*
 * Loads the web info list on every request into the public dtWebInfo table for the markup, and
 * maps each entry's OpenMode byte to a link target.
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
    public partial class BasicMgt_WebInfoList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtWebInfo = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        //绑定数据
        private void BindList()
        {
            WebInfoCollection oWebInfoCollection = new WebInfoCollection();
            dtWebInfo = oWebInfoCollection.ListWebInfoIsDel();
        }

        //取得打开方式
        public string GetTarget(byte OpenMode)
        {
            string sTarget ="";
            // 0 gives _self and 1 gives _blank; any other value returns an empty string.
            switch (OpenMode)
            {
                case 0://原窗口
                    sTarget = "_self";
                    break;
                case 1://新窗口
                    sTarget = "_blank";
                    break;
            }
            return sTarget;
        }
    }
}
