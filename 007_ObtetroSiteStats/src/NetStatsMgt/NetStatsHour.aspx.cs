using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.NetStatsMgt
{
    /// <summary>
    /// Page shell for the hourly statistics control. It applies the shared theme and sets the
    /// master page's title and navigation fields. The theme is assigned in PreInit because ASP.NET
    /// rejects theme changes after that stage.
    /// </summary>
    public class NetStatsMgt_NetStatsHour : System.Web.UI.Page
    {
        protected NetStatsMgt_NetStatsHour_1 NetStatsHour_1_1;

        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        public DefaultMaster Master
        {
            get { return ((DefaultMaster)base.Master); }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "小时显示";
            Master.strChpCenter3 = "小时显示";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
