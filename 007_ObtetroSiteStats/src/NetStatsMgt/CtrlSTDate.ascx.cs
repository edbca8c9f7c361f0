/*
 * Date-range picker. The hosting control assigns StartTime and EndTime in its own Load, which
 * ASP.NET runs before this child's Load, and the first render copies them into the text boxes. On
 * submit, both boxes are parsed, converted to stats-date integers and sent to the stats index page
 * as StartDate and EndDate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.NetStatsMgt
{
    public class NetStatsMgt_CtrlSTDate : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtStartTime;
        protected System.Web.UI.WebControls.TextBox txtEndTime;
        protected System.Web.UI.WebControls.Button btnStat;

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        private App_Code.NetStatsCollection oNetStatsCollection = new App_Code.NetStatsCollection();
        public int StartDate;
        public int EndDate;
        public DateTime StartTime;
        public DateTime EndTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request keeps the user's typed text on postback.
            if (!IsPostBack)
            {
                CtrlBind();
            }
        }
        private void CtrlBind()
        {
            txtStartTime.Text = StartTime.ToShortDateString();
            txtEndTime.Text = EndTime.ToShortDateString();
        }

        protected void btnStat_Click(object sender, EventArgs e)
        {
            // DateTime.Parse follows the server culture, and text that can't be parsed throws
            // before any redirect.
            StartTime = DateTime.Parse(txtStartTime.Text);
            EndTime = DateTime.Parse(txtEndTime.Text);
            StartDate = oNetStatsCollection.GetStatsDate(StartTime);
            EndDate = oNetStatsCollection.GetStatsDate(EndTime);
            Response.Redirect("../NetStatsMgt/NetStatsIndex.aspx?StartDate=" + StartDate + "&EndDate=" + EndDate);
        }
    }
}
