/*
 * Carries one user's id, name, password, email and a UserPowerID with the same name and type as
 * the key in UserPower. Every property is a plain get/set with no checks.
 */
using System;
namespace Obtetro.Help.SysCode
{
    public class UserInfo
    {
        //UserInfo的变量
        private Int32 m_UserInfoID;
        private string m_UserName;
        /// <summary>
        /// The password is stored and returned unchanged, in whatever form the caller supplies.
        /// </summary>
        private string m_Password;
        private string m_Email;
        private Int32 m_UserPowerID;
        //属性
        public UserInfo()
        { }
        public Int32 UserInfoID
        {
            set { m_UserInfoID = value; }
            get { return m_UserInfoID; }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            set { m_UserName = value; }
            get { return m_UserName; }
        }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string Password
        {
            set { m_Password = value; }
            get { return m_Password; }
        }
        /// <summary>
        /// 用户EMAIL
        /// </summary>
        public string Email
        {
            set { m_Email = value; }
            get { return m_Email; }
        }
        /// <summary>
        /// 用户权限
        /// </summary>
        public Int32 UserPowerID
        {
            set { m_UserPowerID = value; }
            get { return m_UserPowerID; }
        }
    }
}
