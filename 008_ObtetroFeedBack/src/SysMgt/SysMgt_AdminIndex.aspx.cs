/*
 * Admin home page shell. It applies DefaultMaster's theme in PreInit, and on each load sets the
 * title and third-level heading properties on the master. The admin index user control it holds
 * decides where the request goes next.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack.SysMgt
{
    public class SysMgt_AdminIndex : System.Web.UI.Page
    {
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        public int UserPowerID;
        public DefaultMaster Master
        {
            // Throws InvalidCastException when the configured master is not a DefaultMaster.
            get { return (DefaultMaster)base.Master; }
        }
        /// <summary>
        /// Theme can be set only up to PreInit, so this cannot be moved into Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
