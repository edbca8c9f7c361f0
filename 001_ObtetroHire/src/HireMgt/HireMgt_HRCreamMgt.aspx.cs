/*
 * Configures the recommendation edit page by setting the master's layout, page title and centre-3
 * panel fields.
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
    public class HireMgt_HRCreamMgt : System.Web.UI.Page
    {
        protected HireMgt_HRCreamMgt_1 HRCreamMgt_1_1;

        new public DefaultMaster Master
        { 
            get { return (DefaultMaster)base.Master;} 
        } 
        //使用主题。
        void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }


        private void Page_Load(object sender, System.EventArgs e)
        {
            // Place 1 makes SetPlace use 20%, 79% and 1% column widths for the left, centre and
            // right columns.
            Master.Place = 1;
            Master.Page.Title = "推荐编辑";

            Master.strChpCenter3 = "推荐编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
