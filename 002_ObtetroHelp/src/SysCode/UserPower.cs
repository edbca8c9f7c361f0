/*
 * Describes one permission level: an id, a name, a memo, an Int32 delete flag, a sort order, an
 * icon number and a show flag. Each is a plain get/set property with no validation.
 */
using System;
namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// UserPower 的摘要说明
    /// </summary>
    public class UserPower
    {
        //UserPower的变量
        private Int32 m_UserPowerID;
        private string m_PowerName;
        private string m_PowerMemo;
        private Int32 m_IsDel;
        private Int32 m_ListOrder;
        /// <summary>
        /// Declared int while the other numbers use Int32; both name the same type.
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// A bool that starts false, unlike IsDel, which is an Int32 flag.
        /// </summary>
        private bool m_IsShow;
        //属性
        public UserPower()
        { }
        public Int32 UserPowerID
        {
            set { m_UserPowerID = value; }
            get { return m_UserPowerID; }
        }
        public string PowerName
        {
            set { m_PowerName = value; }
            get { return m_PowerName; }
        }
        public string PowerMemo
        {
            set { m_PowerMemo = value; }
            get { return m_PowerMemo; }
        }
        public Int32 IsDel
        {
            set { m_IsDel = value; }
            get { return m_IsDel; }
        }
        public Int32 ListOrder
        {
            set { m_ListOrder = value; }
            get { return m_ListOrder; }
        }

        public Int32 Icon
        {
            set { m_Icon = value; }
            get { return m_Icon; }
        }

        public bool IsShow
        {
            set { m_IsShow = value; }
            get { return m_IsShow; }
        }
    }
}
