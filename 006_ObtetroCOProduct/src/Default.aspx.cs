/*
 * When the home page loads, this sets the head control's title from site setting 6 and its
 * breadcrumb to the home label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.SiteGeneral;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SysCode;

namespace Obtetro.COProduct
{
    public partial class _Default : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteHead1.SiteTitle = SiteHelper.GetSiteBasic(6);
            SiteHead1.SiteLink = " > 首页";
        }
    }
}
