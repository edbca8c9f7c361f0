/*
 * Plain data holder linking one tool type grant to a user power record through three get/set
 * properties with no checks. The two IDs are ints defaulting to 0, and ToolTypeID is a string
 * defaulting to null.
 */
using System.Web;

namespace Obtetro.Hire.SysCode
{
    /// <summary>
    /// 用户工具权限表，工作类型扩展类
    /// </summary>
    public class UserPowerToolType
    {
        private int m_UserPowerToolTypeID;
        /// <summary>
        /// 工具类型授权主键ID
        /// </summary>
        public int UserPowerToolTypeID
        {
            get { return this.m_UserPowerToolTypeID; }
            set { this.m_UserPowerToolTypeID = value; }
        }

        private int m_UserPowerID;
        /// <summary>
        /// 工具类型权限主表ID
        /// </summary>
        public int UserPowerID
        {
            get { return this.m_UserPowerID; }
            set { this.m_UserPowerID = value; }
        }

        /// <summary>
        /// Stored as text, so no numeric parsing or validation happens here.
        /// </summary>
        private string m_ToolTypeID;
        /// <summary>
        /// 管理分类
        /// </summary>
        public string ToolTypeID
        {
            get { return this.m_ToolTypeID; }
            set { this.m_ToolTypeID = value; }
        }
    }
}
