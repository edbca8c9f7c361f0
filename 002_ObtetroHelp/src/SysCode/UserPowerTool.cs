/*
 * Links a permission level to a tool. UserPowerToolID is the row's own id, UserPowerID matches
 * UserPower's key, and ToolID with ToolTypeID identify the tool. All are plain get/set properties.
 */
using System;
namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// UserPowerTool 的摘要说明
    /// </summary>
    public class UserPowerTool
    {
        //UserPowerTool的变量
        private Int32 m_UserPowerToolID;
        private Int32 m_UserPowerID;
        /// <summary>
        /// ToolID is a string that starts as null, while the Int32 ids start at 0.
        /// </summary>
        private string m_ToolID;
        private Int32 m_ToolTypeID;
        //属性
        public UserPowerTool()
        { }
        public Int32 UserPowerToolID
        {
            set { m_UserPowerToolID = value; }
            get { return m_UserPowerToolID; }
        }
        public Int32 UserPowerID
        {
            set { m_UserPowerID = value; }
            get { return m_UserPowerID; }
        }
        public string ToolID
        {
            set { m_ToolID = value; }
            get { return m_ToolID; }
        }
        public Int32 ToolTypeID
        {
            set { m_ToolTypeID = value; }
            get { return m_ToolTypeID; }
        }
    }
}
