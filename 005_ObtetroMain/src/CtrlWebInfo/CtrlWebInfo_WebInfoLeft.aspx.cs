/*
 * Loads a site-info table and holds the requested WebInfoID, plus a helper that maps an open mode
 * to a link target.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.CtrlWebInfo
{
    public class CtrlWebInfo_WebInfoLeft : System.Web.UI.UserControl
    {
        public DataTable dtWebInfo = new DataTable();
        public int WebInfoID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["WebInfoID"] != null)
            {
                // Stays 0 when the query has no WebInfoID. A value that is not numeric makes
                // int.Parse throw.
                WebInfoID = int.Parse(Request.QueryString["WebInfoID"]);
            }
            BindWebInfo();
        }

        #region BindWebInfo 绑定站点信息
        private void BindWebInfo()
        {
            WebInfoCollection oWebInfoCollection = new WebInfoCollection();
            // Loaded on every request, whether or not an ID was given.
            dtWebInfo = oWebInfoCollection.ListWebInfoIsDel();
        }
        #endregion

        #region GetTarget 获得打开方式
        public string GetTarget(byte OpenMode)
        {
            string Target = "";
            // Open mode 0 maps to _self and 1 maps to _blank. Any other value returns an empty
            // string.
            switch (OpenMode) 
            {
                case 0:
                    Target = "_self";
                    break;
                case 1:
                    Target = "_blank";
                    break;
            }
            return Target;
        }
        #endregion
    }
}
