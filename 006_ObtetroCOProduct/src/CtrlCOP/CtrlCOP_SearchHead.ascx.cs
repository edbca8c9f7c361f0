/*
 * Holds the search keyword and the site mode for a search header. On load it takes the keyword
 * from the SearchKey query string, so the markup can show it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.COProduct.CtrlCOP
{
    public class CtrlCOP_SearchHead : System.Web.UI.UserControl
    {
        /// <summary>
        /// 关键字搜索
        /// </summary>
        public string SearchKey;

        /// <summary>
        /// 产品搜索类型
        /// 0：单站，1：多站
        /// </summary>
        public int COPSiteID;


        protected void Page_Load(object sender, EventArgs e)
        {
            // When the parameter is absent, SearchKey keeps any value the host set.
            if (Request.QueryString["SearchKey"] != null)
            {
                SearchKey = Request.QueryString["SearchKey"];
            }
        }
    }
}
