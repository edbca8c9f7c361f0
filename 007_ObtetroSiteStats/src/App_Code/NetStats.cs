/*
 * Holds one row of site statistics: a date, an hour, a visit count and an IP count. Each is a
 * plain get/set property with no checks, reading 0 until set.
 */
namespace Obtetro.SiteStats.App_Code
{

    /// <summary>
    /// 站点常规统计实体对象
    /// </summary>

    public class NetStats
    {
        private int m_NetStatsID;
        /// <summary>
        /// 系统编号
        /// </summary>
        public int NetStatsID
        {
            get { return m_NetStatsID; }
            set { m_NetStatsID = value; }
        }

        private int m_STDate;
        /// <summary>
        /// 统计日期
        /// </summary>
        public int STDate
        {
            // The date is kept as an int, so code that fills or compares it must agree on one
            // numeric form.
            get { return m_STDate; }
            set { m_STDate = value; }
        }

        private byte m_STHour;
        /// <summary>
        /// 统计小时
        /// </summary>
        public byte STHour
        {
            // The byte range 0–255 holds the hour, and nothing limits it to 0–23.
            get { return m_STHour; }
            set { m_STHour = value; }
        }

        private int m_VisitCon;
        /// <summary>
        /// 访问量
        /// </summary>
        public int VisitCon
        {
            get { return m_VisitCon; }
            set { m_VisitCon = value; }
        }

        private int m_IPCon;
        /// <summary>
        /// IP数
        /// </summary>
        public int IPCon
        {
            get { return m_IPCon; }
            set { m_IPCon = value; }
        }
    }
}
