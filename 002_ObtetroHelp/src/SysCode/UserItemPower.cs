/*
 * Holds four int IDs, linking WebItemID, UserInfoID and UserPowerID under one UserItemPowerID,
 * each behind a plain get/set property with no validation.
 */
namespace Obtetro.Help.SysCode
{
    public class UserItemPower
    {

        //公用變量
        private int m_UserItemPowerID;
        private int m_WebItemID;
        private int m_UserInfoID;
        private int m_UserPowerID;
        /// <summary>
        /// All four IDs start at 0 because the empty constructor assigns nothing.
        /// </summary>
        public UserItemPower()
        { }

        //屬性
        public int UserItemPowerID
        {
            get { return m_UserItemPowerID; }
            set { m_UserItemPowerID = value; }
        }
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public int UserInfoID
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
    }
}
