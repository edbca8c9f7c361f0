/*
 * Sets up the admin home page by choosing the theme before load, then filling the typed master
 * page's navigation, title and right-hand box settings.
 */
namespace Obtetro.Hire.SysMgt
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class SysMgt_AdminIndex : System.Web.UI.Page
    {
        public int UserPowerID;

        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            // The theme must be set in PreInit; ASP.NET rejects Theme changes made later in the
            // page life cycle.
            this.Page.Theme = DefaultMaster.Theme;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //导航栏文字
            Master.Place = 1;

            //标题
            Master.Page.Title = "后台主页";

            //右方块内容
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            //边框
            Master.blChpCenter3 = true;
        }
    }
}
