/*
 * Sets up the admin article-editing page. The site theme is applied before the page is built. On
 * load, the DefaultMaster master page is marked as an admin place and gets the page caption as
 * both the browser title and the shown centre heading.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.HPMgt
{
    public class HPMgt_HPArticleMgt : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected HPMgt_HPArticleMgt_1 HPArticleMgt_1_1;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Hides Page.Master behind a typed view so the master's properties can be set directly;
        /// the cast throws InvalidCastException if the page is bound to a master of another type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

        private void Page_PreInit(Object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = (int)PlaceCode.Admin;
            Master.Page.Title = "文章编辑";
            Master.strChpCenter3 = "文章编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

    }
}
