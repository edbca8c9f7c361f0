/*
 * Footer user control that, on every load, puts the site basic value numbered 3 from
 * SiteHelper.GetSiteBasic into lblVersion.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.MiniCtrl
{
    public class MiniCtrl_MiniFoot : UserControl
    {
        protected Label lblVersion;

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取版权
            lblVersion.Text = SiteHelper.GetSiteBasic(3);
        }
    }
}
