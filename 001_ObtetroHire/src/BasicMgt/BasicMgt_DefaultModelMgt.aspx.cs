/*
 * Hosts the BasicMgt_DefaultModelMgt_1 control under a DefaultMaster master page. PreInit applies
 * the theme from DefaultMaster.Theme. Page_Load sets Place to 1 and fills the title and the third
 * header slot with the same text. Profile and ApplicationInstance give typed access to the
 * request's profile and to the application object. The Master cast throws if another master page
 * is used.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

#endregion

namespace Obtetro.Hire.BasicMgt
{
    public partial class BasicMgt_DefaultModelMgt : System.Web.UI.Page
    {
        #region Fields

        protected BasicMgt_DefaultModelMgt_1 DefaultModelMgt_1_1;

        #endregion

        private void Page_PreInit(object sender, EventArgs e)
        {
            // Themes are accepted only up to PreInit, which is why this is not done in Page_Load.
            this.Page.Theme = DefaultMaster.Theme.ToString();
        }


        private void Page_Load(object sender, EventArgs e)
        {

            Master.Place = 1;
            Master.Page.Title = "模块编辑";
            Master.strChpCenter3 = "模块编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }
    }
}
