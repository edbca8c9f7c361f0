/*
 * Search header control that, on load, copies the SearchKey query-string value into the public
 * field when that value is present. NWSiteID is left for the host to set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;
using Obtetro.News.SysCode;

namespace Obtetro.News.CtrlNews
{
    public partial class CtrlNews_SearchHead : System.Web.UI.UserControl
    {
        public string SearchKey;
        public int NWSiteID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SearchKey"] != null)
            {
                SearchKey = Request.QueryString["SearchKey"];
            }
        }
    }
}
