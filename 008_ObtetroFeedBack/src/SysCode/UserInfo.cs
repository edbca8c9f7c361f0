/*
 * Holds one user record as plain read/write properties, each backed by a private field with no
 * checks, so null strings and zero IDs are accepted as given. UserInfoCollection fills it from the
 * first row of a query result and reads it back into stored-procedure parameters.
 */
using System.Data.SqlClient;

namespace Obtetro.FeedBack.SysCode
{
    public class UserInfo
    {
        #region "变量"

        /// <summary>
        /// Add never sends this value and overwrites it with the ID the procedure returns, so it is
        /// meaningful only after a load or an add.
        /// </summary>
        private int m_UserInfoID;

        /// <summary>
        /// UserInfoID
        /// </summary>
        /// <returns></returns>
        public int UserInfoID
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }



        private string m_UserName;

        /// <summary>
        /// UserName
        /// </summary>
        /// <returns></returns>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }



        private string m_Password;

        /// <summary>
        /// Password
        /// </summary>
        /// <returns></returns>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }



        private string m_Email;

        /// <summary>
        /// Email
        /// </summary>
        /// <returns></returns>
        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }



        /// <summary>
        /// Loaded with an unboxing cast, so a NULL column in the row throws during the load instead
        /// of leaving 0 here.
        /// </summary>
        private int m_UserPowerID;

        /// <summary>
        /// UserPowerID
        /// </summary>
        /// <returns></returns>
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }



        #endregion
    }
}
