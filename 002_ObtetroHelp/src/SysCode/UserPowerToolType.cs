/*
 * Pairs a UserPowerID with a ToolTypeID in a plain data object. ToolTypeID is a string here,
 * unlike the int ToolTypeID of Tool and ToolType, so comparing them needs a conversion.
 */
namespace Obtetro.Help.SysCode
{
    public class UserPowerToolType
    {
        private int m_UserPowerToolTypeID;
        private int m_UserPowerID;
        private string m_ToolTypeID;
        public UserPowerToolType()
        {
        }
        public int UserPowerToolTypeID
        {
            get { return m_UserPowerToolTypeID; }
            set { m_UserPowerToolTypeID = value; }
        }
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        public string ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
    }
}
