/*
 * Plain data holder: six private fields behind get/set properties without checks, and an empty
 * constructor. Its IsDel, ListOrder, Icon and IsShow fields have the same types as the ones in
 * Tool.
 */
namespace Obtetro.AppPack.SysCode
{
    /// <summary>
    /// 工具类别表
    /// </summary>
    public class ToolType
    {
        #region 基本属性
        /// <summary>
        /// This and the other int fields start at 0; ToolTypeName starts as null.
        /// </summary>
        private int m_ToolTypeID;
        private string m_ToolTypeName;
        /// <summary>
        /// Stored as an int, so any value is accepted, not just two.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        private int m_Icon;
        /// <summary>
        /// Defaults to false unless set.
        /// </summary>
        private bool m_IsShow;

        /// <summary>
        /// 属性名:ToolTypeID
        /// </summary>
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        /// <summary>
        /// 属性名:ToolTypeName
        /// </summary>
        public string ToolTypeName
        {
            get { return m_ToolTypeName; }
            set { m_ToolTypeName = value; }
        }
        /// <summary>
        /// 属性名:IsDel
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        /// <summary>
        /// 属性名:ListOrder
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        /// <summary>
        /// 属性名:Icon
        /// </summary>
        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }
        /// <summary>
        /// 属性名:IsShow
        /// </summary>
        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ToolType()
        {
        }
        #endregion
    }
}
