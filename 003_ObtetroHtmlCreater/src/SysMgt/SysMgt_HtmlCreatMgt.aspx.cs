/*
 * Hosts the generation edit control inside the shared master page. The theme is set in PreInit,
 * and the master's title and centre-panel settings are set on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DefaultMaster = Obtetro.Main.DefaultMaster;

namespace Obtetro.HtmlCreater.SysMgt
{
    public class SysMgt_HtmlCreatMgt : System.Web.UI.Page
    {
        protected SysMgt_HtmlCreatMgt_1 HtmlCreatMgt_1_1;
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

        private void Page_PreInit(object sender, EventArgs e)
        {
            // Theme must be set here, because ASP.NET rejects Theme changes after PreInit.
            this.Page.Theme = DefaultMaster.Theme;
        }
        private void Page_Load(object sender, EventArgs e)
        {
            // Same master settings as the other admin pages, with the edit title.
            Master.Place = 1;
            Master.Page.Title = "生成编辑";
            Master.strChpCenter3 = "生成编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
