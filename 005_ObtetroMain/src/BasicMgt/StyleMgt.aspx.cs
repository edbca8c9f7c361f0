/*
 * Sets up the shared master page around the BasicMgt_StyleMgt_1 control: the theme comes from the
 * master during PreInit, and Page_Load fills the title and the heading fields with the same text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_StyleMgt : System.Web.UI.Page
    {
        protected BasicMgt_StyleMgt_1 StyleMgt_1_1;

        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        /// <summary>
        /// Assigning Page.Theme is only allowed up to PreInit, which is why this runs before
        /// Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        private void Page_Load(object sender, EventArgs e)
        {
            this.Master.Place = 1;
            this.Master.Page.Title = "样式设定";
            this.Master.strChpCenter3 = "样式设定";
            this.Master.cssChpCenter3 = "1";
            this.Master.bgChpCenter3 = "1";
            this.Master.blChpCenter3 = true;
        }
    }
}
