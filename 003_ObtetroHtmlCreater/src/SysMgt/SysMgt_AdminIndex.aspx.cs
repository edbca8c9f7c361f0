/*
 * Hosts the admin index control inside the shared master page. It picks the master's theme before
 * the page is built, then fills the master's title and centre-panel settings on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.HelperCode;
using DefaultMaster = Obtetro.Main.DefaultMaster;

namespace Obtetro.HtmlCreater.SysMgt
{
    public class SysMgt_AdminIndex : System.Web.UI.Page
    {
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        public int UserPowerID = 0;
        /// <summary>
        /// ASP.NET accepts a Theme change only during PreInit and throws if it is set later, so
        /// this cannot move to Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // These master settings are set the same way on each admin page shown here; only the
            // title text differs.
            Master.Place = 1;
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
