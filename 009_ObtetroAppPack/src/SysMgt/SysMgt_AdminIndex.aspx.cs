/*
 * Hosts the admin home page. Before load it applies the master's theme, then on load it fills the
 * DefaultMaster's title, place marker and centre-box fields with fixed values. The typed Master
 * property casts the base master, so the page needs a DefaultMaster.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.AppPack.SysMgt
{
    public partial class SysMgt_AdminIndex : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        public int UserPowerID;

        /// <summary>
        /// Master页面
        /// </summary>
        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        /// <summary>
        /// The theme must be set in PreInit, because ASP.NET rejects a page theme change after that
        /// stage.
        /// </summary>
        private void Page_PreInit(object sender, System.EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            //显示标记
            Master.Place = 1;
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;

        }
    }
}
