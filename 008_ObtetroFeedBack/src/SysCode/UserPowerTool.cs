/*
 * Holds one link between a power (UserPowerID) and tools, with a tool type and its own key. The
 * properties have no logic.
 */
namespace Obtetro.FeedBack.SysCode
{
    public class UserPowerTool
    {
        private int m_UserPowerToolID;

        public int UserPowerToolID
        {
            get { return m_UserPowerToolID; }
            set { m_UserPowerToolID = value; }
        }

        private int m_UserPowerID;

        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        /// <summary>
        /// ToolID is a string here but an int on Tool, so matching the two needs a conversion.
        /// </summary>
        private string m_ToolID;

        public string ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        private int m_ToolTypeID;

        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
    }
}
