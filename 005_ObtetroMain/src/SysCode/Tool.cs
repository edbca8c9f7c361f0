/*
 * Holds one tool entry: its ID, tool type, name, function URL, a deletion flag (0 normal, 1
 * deleted), a sort order, an icon number and a display switch. The properties only read and write
 * backing fields, with no checks.
 */
namespace Obtetro.Main.SysCode
{
    public class Tool
    {
        private int m_ToolID;
        private int m_ToolTypeID;
        private string m_ToolName;
        private string m_ToolUrl;
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 are stored without complaint.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        /// <summary>
        /// An int, not a file name or path; callers map the number to an image.
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// Unlike IsDel, this flag is a real bool and starts as false.
        /// </summary>
        private bool m_IsShow;

        public Tool()
        { }

        /// <summary>
        /// 工具ID
        /// </summary>
        public int ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        /// <summary>
        /// 工具产品类型
        /// </summary>
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        /// <summary>
        /// 工具名称
        /// </summary>
        public string ToolName
        {
            get { return m_ToolName; }
            set { m_ToolName = value; }
        }
        /// <summary>
        /// 工具功能地址
        /// </summary>
        public string ToolUrl
        {
            get { return m_ToolUrl; }
            set { m_ToolUrl = value; }
        }
        /// <summary>
        /// 是否删除，0=正常，1=已删除
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        /// <summary>
        /// Sort position; any int is accepted, including duplicates.
        /// </summary>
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
