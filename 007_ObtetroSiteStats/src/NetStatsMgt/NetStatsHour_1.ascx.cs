/*
 * Builds a 24-row table of visit and IP counts for one stats day. The day comes from the STDate
 * query value or, when that is absent, from today. The control also seeds the embedded date picker
 * with a seven-day span ending today. BindList fills in missing hours with zeros so the output
 * always has hours 0 to 23.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.NetStatsMgt
{
    public class NetStatsMgt_NetStatsHour_1 : System.Web.UI.UserControl
    {
        protected NetStatsMgt_CtrlSTDate CtrlSTDate1;

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        private App_Code.NetStatsCollection oNetStatsCollection = new App_Code.NetStatsCollection();
        public DataTable dtNetStats = new DataTable();

        private int STDate;
        public DateTime dtSTDate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["STDate"] != null)
            {
                // int.Parse throws on a non-numeric STDate.
                STDate = int.Parse(Request.QueryString["STDate"]);
            }
            else
            {
                STDate = oNetStatsCollection.GetStatsDate(DateTime.Now);
            }
            dtSTDate = oNetStatsCollection.GetdtDate(STDate);
            DateTime StartTime = DateTime.Now;
            // This value is six days back, and it becomes the picker's start, so the picker spans
            // seven days including today.
            DateTime EndTime = StartTime.AddDays(-6);
            DateTime EndTime1 = DateTime.Now;
            int StartDate = oNetStatsCollection.GetStatsDate(EndTime);
            int EndDate = oNetStatsCollection.GetStatsDate(DateTime.Now);
            CtrlSTDate1.StartDate = StartDate;
            CtrlSTDate1.EndDate = EndDate;
            CtrlSTDate1.StartTime = EndTime;
            CtrlSTDate1.EndTime = EndTime1;
            ///绑定表格
            BindList();
        }
        /// <summary>
        /// 时间格式转换
        /// </summary>
        public int GetStatsDate(DateTime Input)
        {
            return oNetStatsCollection.GetStatsDate(Input);
        }
        /// <summary>
        /// 显示绑定表格
        /// </summary>
        private void BindList()
        {
            DataTable dt = oNetStatsCollection.ListNetStatsByDay(STDate);
            // Clone copies only the columns, so the loop below adds every row itself.
            dtNetStats = dt.Clone();
            for (int i = 0; i < 24; i++)
            {
                DataRow dr = dtNetStats.NewRow();
                // Only the first row for an hour is used; the int casts need those columns to hold
                // ints.
                DataRow[] dr1 = dt.Select("STHour=" + i, "");
                dr["STDate"] = STDate;
                dr["STHour"] = i;
                // If the source has rows only for hours 9 and 14, the result still has 24 rows,
                // with zeros in the other 22.
                if (dr1.Length > 0)
                {
                    dr["VisitCon"] = (int)dr1[0]["VisitCon"];
                    dr["IPCon"] = (int)dr1[0]["IPCon"];
                }
                else
                {
                    dr["VisitCon"] = 0;
                    dr["IPCon"] = 0;
                }
                dtNetStats.Rows.Add(dr);
            }
        }
    }
}
