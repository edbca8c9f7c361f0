/*
 * Holds one user account's values: five private fields, each exposed through a plain get/set
 * property with no checks. Strings may be null and integers start at 0 until they are set.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire.SysCode
{
    public class UserInfo
    {
        private Int32 m_UserInfoID;
        private String m_UserName;
        private String m_Password;
        private String m_Email;
        private Int32 m_UserPowerID;
        public UserInfo()
        {
        }
        
        public Int32  UserInfoID 
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }
        public String  UserName 
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
        public String  Password 
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        public String  Email 
        {
            get { return m_Email; }
            set { m_Email = value; }
        }
        /// <summary>
        /// Shares its name with the UserPowerID fields in UserItemPower and UserPowerTool, which
        /// lets these objects be matched by that value.
        /// </summary>
        public Int32  UserPowerID 
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
    }
}
