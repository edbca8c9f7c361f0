/*
 * Plain data holder: eight private fields exposed through get/set properties of the same names
 * without validation, and an empty constructor. A ToolTypeID value is stored only as an int; no
 * ToolType object is referenced.
 */
namespace Obtetro.AppPack.SysCode
{
    /// <summary>
    /// 工具
    /// </summary>
    public class Tool
    {
        #region 基本属性
        private int m_ToolID;
        /// <summary>
        /// Plain int with no check against any existing ToolType; 0 until set.
        /// </summary>
        private int m_ToolTypeID;
        private string m_ToolName;
        private string m_ToolUrl;
        /// <summary>
        /// IsDel is an int while IsShow is a bool, so only IsShow is limited to two values.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        /// <summary>
        /// Icon is kept as a number, not as a path or name.
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool m_IsShow;

        /// <summary>
        /// 属性名:ToolID
        /// </summary>
        public int ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        /// <summary>
        /// 属性名:ToolTypeID
        /// </summary>
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        /// <summary>
        /// 属性名:ToolName
        /// </summary>
        public string ToolName
        {
            get { return m_ToolName; }
            set { m_ToolName = value; }
        }
        /// <summary>
        /// 属性名:ToolUrl
        /// </summary>
        public string ToolUrl
        {
            get { return m_ToolUrl; }
            set { m_ToolUrl = value; }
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
        public Tool()
        {
        }
        #endregion
    }
}
