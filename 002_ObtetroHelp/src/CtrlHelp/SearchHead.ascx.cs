/*
 * Reads the SearchKey query-string value into a public field on each load for the page to use.
 * When the parameter is absent, SearchKey stays null, and HPSiteID is not assigned anywhere in
 * this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Help.CtrlHelp
{
    /// <summary>
    /// 增加日期:2009年10月31日
    /// 增加描述:帮助系统,查询
    /// </summary>
    public partial class CtrlHelp_SearchHead : System.Web.UI.UserControl
    {
        #region 页面参数

        public int HPSiteID;
        public string SearchKey;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SearchKey"] != null)
            {
                SearchKey = Request.QueryString["SearchKey"];
            }
        }
    }
}
