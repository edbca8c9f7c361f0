/*
 * Code-behind for a page shown inside DefaultMaster. In PreInit it applies the master's theme. On
 * load it sets the master's Place, the page title, and the heading text, style flags and
 * visibility of the Chp center 3 block.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Obtetro.News.BasicMgt
{
    public partial class BasicMgt_ModelStyleMgt : System.Web.UI.Page
    {
        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        protected BasicMgt_ModelStyleMgt_1 ModelStyleMgt_1_1;

        private void Page_PreInit(object sender, EventArgs e)
        {
            // Theme has to be assigned in PreInit, because ASP.NET throws
            // InvalidOperationException if it is set later in the page lifecycle.
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "模块样式编辑";
            Master.strChpCenter3 = "模块样式编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
