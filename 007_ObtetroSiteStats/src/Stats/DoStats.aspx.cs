/*
 * Records one hit per request, but only while stats service 10701 is open; that service is toggled
 * from the statistics home panel. Each stored record has a visit count of 1, an IP count of 1 or
 * 0, today's stats date and the current hour. When the service is closed, the page does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.Stats
{
    public class Stats_DoStats : System.Web.UI.Page
    {
        private App_Code.NetStats oNetStats = new App_Code.NetStats();
        private App_Code.NetStatsCollection oNetStatsCollection = new App_Code.NetStatsCollection();
        private SysCode.SiteServiceCollection oSiteServiceCollection = new SysCode.SiteServiceCollection();
        private int ServiceID = 10701;
        public int IsStats;

        protected void Page_Load(object sender, EventArgs e)
        {
            ChkIsStats();
            // Only the value 1 counts as open.
            if (IsStats == 1)
            {
                string strIP = Request.UserHostAddress;
                int STDate = 0;
                int IPCon = 0;
                int VisitCon = 1;

                STDate = oNetStatsCollection.GetStatsDate(DateTime.Now);
                App_Code.NetStatsIPCollection oNetStatsIPCollection = new App_Code.NetStatsIPCollection();
                // Only a nonzero result from the IP check sets IPCon to 1; zero leaves it at 0.
                if (oNetStatsIPCollection.ChkNetStatsIP(strIP, STDate) != 0)
                {
                    IPCon = 1;
                }

                oNetStats.IPCon = IPCon;
                oNetStats.STDate = STDate;
                // The hour is always 0 to 23, so it fits in a byte.
                oNetStats.STHour = byte.Parse(DateTime.Now.Hour.ToString());
                oNetStats.VisitCon = VisitCon;
                oNetStatsCollection.AddNetStatsForStats(oNetStats);
            }
        }
        private void ChkIsStats()
        {
            IsStats = oSiteServiceCollection.GetServiceOpen(ServiceID);
        }
    }
}
