/*
 * Statistics home panel. It settles a date range from the query string, or defaults to the last
 * ten days, then sums visits and IPs over that range and builds one total row per calendar month
 * it touches. The panel also handles two posted buttons: one toggles stats service 10701, the same
 * service the hit-recording page checks before storing anything, and the other clears all
 * statistics. Page_Load reads IsStats through ChkIsStats just before the buttons are checked, and
 * the toggle depends on that fresh value. Both actions redirect with message 57, and
 * Response.Redirect ends the request, so nothing after it runs.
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
    public class NetStatsMgt_NetStatsIndex_1 : System.Web.UI.UserControl
    {
        protected NetStatsMgt_CtrlSTDate CtrlSTDate1;

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        private App_Code.NetStatsCollection oNetStatsCollection = new App_Code.NetStatsCollection();
        public DataTable dtNetStats = new DataTable();
        public DataTable dtSTHour = new DataTable();
        public DataTable dtSTMonth = new DataTable();
        private SysCode.SiteServiceCollection oSiteServiceCollection = new SysCode.SiteServiceCollection();
        /// <summary>
        /// The same service ID is also used as the message ID for a reversed range below.
        /// </summary>
        private int ServiceID = 10701;
        private int StartDate;
        private int EndDate;
        public DateTime StartTime;
        public DateTime EndTime;
        public string DateName;
        /// <summary>
        /// Inclusive day count of the range, set by GetDayCon.
        /// </summary>
        public int DayCon;
        public int TtlVisit;
        public int TtlIP;
        public int IsStats;
        public int TtlMonth;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values are needed; if only one is present, the default ten-day range is used.
            if (Request.QueryString["StartDate"] != null && Request.QueryString["EndDate"] != null)
            {
                DateName = "日期";
                StartDate = int.Parse(Request.QueryString["StartDate"]);
                EndDate = int.Parse(Request.QueryString["EndDate"]);

                StartTime = oNetStatsCollection.GetdtDate(StartDate);
                EndTime = oNetStatsCollection.GetdtDate(EndDate);
            }
            else
            {
                DateName = "近日";
                // Now minus nine days through now counts as ten days inclusive.
                StartTime = DateTime.Now.AddDays(-9);
                StartDate = oNetStatsCollection.GetStatsDate(StartTime);
                EndDate = oNetStatsCollection.GetStatsDate(DateTime.Now);
                EndTime = DateTime.Now;
            }

            // A start after the end redirects back with no range, so the next load shows the
            // default range and message 10701.
            if (EndDate - StartDate < 0)
            {
                oStringHelper.MessageID = 10701;
                Response.Redirect("NetStatsIndex.aspx?MessageId=" + oStringHelper.MessageID);
            }

            CtrlSTDate1.StartDate = StartDate;
            CtrlSTDate1.EndDate = EndDate;
            CtrlSTDate1.StartTime = StartTime;
            CtrlSTDate1.EndTime = EndTime;
            // Order matters: the totals and month rows are built before any button action, so that
            // work is done even when an action then redirects.
            DayCon = GetDayCon(StartTime, EndTime);
            BindList(StartDate, EndDate);
            BindMonth(StartTime, EndTime);

            ChkIsStats();
            // Request.Params includes posted form fields, so a button's name appearing in the post
            // is enough to trigger its action.
            if (Request.Params["btnIsStats"] != null)
            {
                DoSiteService();
            }
            if (Request.Params["btnClearAll"] != null)
            {
                DoClearAll();
            }
        }
        /// <summary>
        /// 清除统计结果
        /// </summary>
        private void DoClearAll()
        {
            oNetStatsCollection.NetStatsClearAll();
            oStringHelper.MessageID = 57;
            Response.Redirect("NetStatsIndex.aspx?MessageId=" + oStringHelper.MessageID);
        }
        /// <summary>
        /// 开始统计时间格式转换
        /// </summary>
        public int GetStartDate(string StatMonth)
        {
            // StatMonth has the year-month form that BindMonth writes; appending "-1" gives the
            // first day of that month.
            DateTime dtMonth = DateTime.Parse(StatMonth + "-1");
            return oNetStatsCollection.GetStatsDate(dtMonth);
        }
        /// <summary>
        /// 结束统计时间格式转换
        /// </summary>
        public int GetEndDate(string StatMonth)
        {
            DateTime dtMonth = DateTime.Parse(StatMonth + "-1");
            // Rebuilds the date with the month's last day from DaysInMonth, so February in a leap
            // year ends on day 29.
            dtMonth = DateTime.Parse(dtMonth.Year + "-" + dtMonth.Month + "-" + DateTime.DaysInMonth(dtMonth.Year, dtMonth.Month));
            return oNetStatsCollection.GetStatsDate(dtMonth);
        }
        /// <summary>
        /// 获取戳与当前时间侧时间间隔
        /// </summary>
        private int GetDayCon(DateTime StartTime, DateTime EndTime)
        {
            // TotalDays is truncated and then 1 is added, so the same instant gives 1 and a gap of
            // exactly nine days gives 10.
            return (int)EndTime.Subtract(StartTime).TotalDays + 1;
        }
        /// <summary>
        /// 读取系统服务
        /// </summary>
        private void ChkIsStats()
        {
            IsStats = oSiteServiceCollection.GetServiceOpen(ServiceID);
        }
        /// <summary>
        /// 执行系统服务
        /// </summary>
        protected void DoSiteService()
        {
            // A closed service (0) is opened; any other value closes it.
            if (IsStats == 0)
            {
                oSiteServiceCollection.UpdSiteServiceOpen(ServiceID, 1);
            }
            else
            {
                oSiteServiceCollection.UpdSiteServiceOpen(ServiceID, 0);
            }
            // Drops the cached "SiteService" entry so no copy made before the change is kept under
            // that key.
            Cache.Remove("SiteService");
            oStringHelper.MessageID = 57;
            Response.Redirect("NetStatsIndex.aspx?MessageId=" + oStringHelper.MessageID);
        }
        /// <summary>
        /// 显示月统计数据
        /// </summary>
        private void BindMonth(DateTime StartTime, DateTime EndTime)
        {
            // Counts calendar months inclusively. For November to February of the next year, 1*12
            // + 2 - 11 + 1 = 4.
            TtlMonth = (EndTime.Year - StartTime.Year) * 12 + EndTime.Month - StartTime.Month + 1;
            DataColumn oDataColumn = new DataColumn();

            oDataColumn.DataType = System.Type.GetType("System.String");
            oDataColumn.ColumnName = "StatMonth";
            dtSTMonth.Columns.Add(oDataColumn);

            oDataColumn = new DataColumn();
            oDataColumn.DataType = System.Type.GetType("System.Int32");
            oDataColumn.ColumnName = "TtlVisitCon";
            dtSTMonth.Columns.Add(oDataColumn);

            oDataColumn = new DataColumn();
            oDataColumn.DataType = System.Type.GetType("System.Int32");
            oDataColumn.ColumnName = "TtlIPCon";
            dtSTMonth.Columns.Add(oDataColumn);

            for (int i = 0; i < TtlMonth; i++)
            {
                // Only the year and month of this value are used, so AddMonths clamping day 31 to
                // a shorter month has no effect.
                DateTime dtMonth = StartTime.AddMonths(i);
                int StartDate = oNetStatsCollection.GetStatsDate(DateTime.Parse(dtMonth.Year + "-" + dtMonth.Month + "-1"));
                int EndDate = oNetStatsCollection.GetStatsDate(DateTime.Parse(dtMonth.Year + "-" + dtMonth.Month + "-" + DateTime.DaysInMonth(dtMonth.Year, dtMonth.Month)));
                DataTable dt=oNetStatsCollection.GetNetStatsConByMon(StartDate,EndDate);
                DataRow dr=dtSTMonth.NewRow();
                dr["StatMonth"] = dtMonth.Year + "-" + dtMonth.Month;
                // A query with no rows, or a DBNull in the column, throws, and the month's total
                // becomes 0.
                try
                {
                    dr["TtlVisitCon"] = (int)dt.Rows[0]["TtlVisit"];
                }
                catch
                {
                    dr["TtlVisitCon"] = (0);
                }
                try
                {
                    dr["TtlIPCon"] = (int)dt.Rows[0]["TtlIP"];
                }
                catch
                {
                    dr["TtlIPCon"] = (0);
                }

                dtSTMonth.Rows.Add(dr);
            }
        }
        /// <summary>
        /// 显示绑定表格
        /// </summary>
        private void BindList(int StartDate, int EndDate)
        {

            // The totals start at 0 on each request because a new control instance is created per
            // request; each row adds its TtlVisit and TtlIP.
            dtNetStats = oNetStatsCollection.ListNetStatsBySel(StartDate, EndDate);
            for (int i = 0; i < dtNetStats.Rows.Count; i++)
            {
                TtlVisit = TtlVisit + (int)dtNetStats.Rows[i]["TtlVisit"];
                TtlIP = TtlIP + (int)dtNetStats.Rows[i]["TtlIP"];
            }
        }
        /// <summary>
        /// 显示今日统计数据
        /// </summary>
        private void BindToday(int STDate)
        {
            DataTable dt = oNetStatsCollection.ListNetStatsByDay(STDate);
            dtSTHour = dt.Clone();
            for (int i = 0; i < 24; i++)
            {
                DataRow dr = dtSTHour.NewRow();
                DataRow[] dr1 = dt.Select("STHour=" + i, "");
                dr["STDate"] = STDate;
                dr["STHour"] = i;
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
                dtSTHour.Rows.Add(dr);
            }
        }
        /// <summary>
        /// 时间格式转换
        /// </summary>
        public DateTime GetSTDate(int Input)
        {
            return oNetStatsCollection.GetdtDate(Input);
        }
        /// <summary>
        /// 时间格式转换
        /// </summary>
        public int GetStatsDate(DateTime Input)
        {
            return oNetStatsCollection.GetStatsDate(Input);
        }
    }
}
