/*
 * Sets up the admin front-page highlights list. The site theme is applied before the page is
 * built. On load, the DefaultMaster master page is marked as an admin place and gets one caption
 * for both the browser title and the shown centre heading.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.HPMgt
{
    public class HPMgt_HPCreamList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected HPMgt_HPCreamList_1 HPCreamList_1_1;

        private void Page_PreInit(Object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = (int)PlaceCode.Admin;
            Master.Page.Title = "首页重点";
            Master.strChpCenter3 = "首页重点";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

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
        /// The typed cast lets Page_Load set the DefaultMaster properties; it throws
        /// InvalidCastException if the page runs under any other master type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

    }
}
