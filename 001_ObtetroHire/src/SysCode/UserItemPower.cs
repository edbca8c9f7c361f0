/*
 * Holds one row of four integer IDs that link a WebItemID, a UserInfoID and a UserPowerID under
 * its own UserItemPowerID. Every field defaults to 0 and is set through an unchecked property.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire.SysCode
{
    public class UserItemPower
    {
        private Int32 m_UserItemPowerID; 
        private Int32 m_WebItemID;
        private Int32 m_UserInfoID;
        private Int32 m_UserPowerID;
        public UserItemPower()
        {
        }
        public Int32  UserItemPowerID 
        {
            get { return m_UserItemPowerID; }
            set { m_UserItemPowerID = value; }
        }
        /// <summary>
        /// The name matches WebItem.WebItemID, and the next field matches UserInfo.UserInfoID.
        /// </summary>
        public Int32  WebItemID 
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public Int32  UserInfoID 
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }
        public Int32  UserPowerID 
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID= value; }
        }
    }
}
