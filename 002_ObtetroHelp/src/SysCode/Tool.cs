/*
 * Carries one tool record as a plain data object whose get/set properties pass values through
 * unchanged, with no validation. The empty constructor leaves the ints at 0, the strings null and
 * IsShow false.
 */
namespace Obtetro.Help.SysCode
{
    public class Tool
    {
        private int m_ToolID;
        /// <summary>
        /// Shares its name with ToolType.ToolTypeID, but nothing here checks that a matching
        /// ToolType exists.
        /// </summary>
        private int m_ToolTypeID;
        private string m_ToolName;
        private string m_ToolUrl;
        /// <summary>
        /// IsDel is an int while IsShow is a bool, so the two flags are read and set with different
        /// types.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        private int m_Icon;
        private bool m_IsShow;
        public Tool()
        {
        }
        public int ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        public string ToolName
        {
            get { return m_ToolName; }
            set { m_ToolName = value; }
        }
        public string ToolUrl
        {
            get { return m_ToolUrl; }
            set { m_ToolUrl = value; }
        }
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }
        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
    }
}
