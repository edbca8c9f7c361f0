/*
 * Carries four values as get/set properties over private fields, with no validation or behaviour
 * of its own.
 */
namespace Obtetro.AppPack.SysCode
{
    public class UserPowerTool
    {
        private int m_UserPowerToolID;
        /// <summary>
        /// É¨á¡½¬π‡∂À-S’’ì√»®¡¶
        /// </summary>
        public int UserPowerToolID
        {
            get { return m_UserPowerToolID; }
            set { m_UserPowerToolID = value; }
        }
        private int m_UserPowerID;
        /// <summary>
        /// É¨á¡½¬π‡∂À-S’’ì√»®¡¶»®¡¶±Ì
        /// </summary>
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        /// <summary>
        /// ToolID is a string, unlike the three int identifiers, so on a new object it starts as
        /// null rather than 0.
        /// </summary>
        private string m_ToolID;
        /// <summary>
        /// É¨á¡½¬π‡∂À-S’’ì√»®¡¶π§æﬂ‡Ï±◊
        /// </summary>
        public string ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        private int m_ToolTypeID;
        /// <summary>
        /// É¨á¡½¬π‡∂À-S’’ì√»®¡¶π§æﬂ¿‡–Õ
        /// </summary>
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
    }
}
