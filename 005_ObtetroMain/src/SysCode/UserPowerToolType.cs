/*
 * Links a user power record to the tool types it may use. The tool types are stored as one encoded
 * string rather than as individual IDs.
 */
namespace Obtetro.Main.SysCode
{
    public class UserPowerToolType
    {
        private int m_UserPowerToolTypeID;
        private int m_UserPowerID;
        /// <summary>
        /// Kept as text, e.g. "1-pager|3-page|5-page": entries are split on '|' and each holds a
        /// type ID and a page part joined by '-'; callers parse it, since nothing here does.
        /// </summary>
        private string m_ToolTypeID;

        public UserPowerToolType()
        { }

        /// <summary>
        /// 用户工具产品类别ID
        /// </summary>
        public int UserPowerToolTypeID
        {
            get { return m_UserPowerToolTypeID; }
            set { m_UserPowerToolTypeID = value; }
        }
        /// <summary>
        /// 用户工具ID
        /// </summary>
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        /// <summary>
        /// 产品类别ID,格式:产品类别ID-page,1-pager|3-page|5-page
        /// </summary>
        public string ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
    }
}
