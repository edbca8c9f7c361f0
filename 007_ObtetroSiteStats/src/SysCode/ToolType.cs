/*
 * Holds one tool type record as plain get/set properties over private fields, with no checks on
 * the values stored.
 */
using System.Data.SqlClient;
/// <summary>
/// ToolType 的摘要说明
/// </summary>
namespace Obtetro.SiteStats.SysCode
{
    public class ToolType
    {
        #region "变量"
        private int m_ToolTypeID;
        private string m_ToolTypeName;
        /// <summary>
        /// IsDel is an int rather than a bool, so any integer can be stored. It reads 0 until set,
        /// because the constructor assigns nothing.
        /// </summary>
        private int m_IsDel;
        /// <summary>
        /// ListOrder is kept exactly as given; nothing here sorts by it or checks its range.
        /// </summary>
        private int m_ListOrder;
        /// <summary>
        /// Icon is held as an int here, while MessageSet keeps its Icon as a string.
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// IsShow reads false until it is set, since the empty constructor leaves it at the bool
        /// default.
        /// </summary>
        private bool m_IsShow;
        #endregion

        public ToolType()
        {
        }
        #region "属性"
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        public string ToolTypeName
        {
            get { return m_ToolTypeName; }
            set { m_ToolTypeName = value; }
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
        /// <summary>
        /// 此栏目是否显示
        /// </summary>
        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
        #endregion
    }
}
