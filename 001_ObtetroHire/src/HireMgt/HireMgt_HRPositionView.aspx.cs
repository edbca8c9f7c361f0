/*
 * Configures the position display page, setting the master's layout, page title and a visible
 * centre-3 panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Hire.HireMgt
{
    public class HireMgt_HRPositionView : System.Web.UI.Page
    {
        protected HireMgt_HRPositionView_1 HRPositionView_1_1;

        //使用主题。
        void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = 1;
            
            Master.Page.Title = "职位显示";

            Master.strChpCenter3 = "职位显示";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            // The master's TableVisible reads this flag later, during its own Load, and shows
            // tbCenter3 because of it.
            Master.blChpCenter3 = true;
        }

        new public DefaultMaster Master
        { 
            get { return (DefaultMaster)base.Master;} 
        } 
    }
}
