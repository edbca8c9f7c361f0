/*
 * Hosts the admin home page. The site theme is applied before the page is built. On load, the
 * DefaultMaster master is marked as an admin place and gets one caption for the browser title and
 * the shown centre heading. The field AdminIndex_1_1 holds the SysMgt_AdminIndex_1 control, whose
 * own Load then redirects.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.SysMgt
{
    public class SysMgt_AdminIndex : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        public int UserPowerID;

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
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

        /// <summary>
        /// Page.Theme must be set here, because assigning it after PreInit throws.
        /// </summary>
        private void Page_PreInit(Object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = (int)PlaceCode.Admin;
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

    }
}
