/*
 * Holds one IP statistics record as three get/set properties over private fields: a numeric ID,
 * the address as text, and the statistics date as an int.
 */
namespace Obtetro.SiteStats.App_Code
{

    /// <summary>
    /// IP实体对象
    /// </summary>

    public class NetStatsIP
    {
        private int m_NetStatsIPID;
        /// <summary>
        /// 系统编号
        /// </summary>

        public int NetStatsIPID
        {
            get { return m_NetStatsIPID; }
            set { m_NetStatsIPID = value; }
        }

        private string m_IPADD;
        /// <summary>
        /// IP
        /// </summary>
        public string IPADD
        {
            get { return m_IPADD; }
            set { m_IPADD = value; }
        }

        /// <summary>
        /// The date is an int rather than a DateTime, and nothing here fixes how it is encoded.
        /// </summary>
        private int m_StatsDate;
        /// <summary>
        /// 统计日期
        /// </summary>
        public int StatsDate
        {
            get { return m_StatsDate; }
            set { m_StatsDate = value; }
        }
    }
}
