/*
 * A plain data holder for one tool entry: its ID, type, name, link, delete flag, list order, icon
 * and visibility. Every property is a bare get/set over its own private field, with no validation
 * or side effects, so any value assigned is stored and returned as given.
 */
using System.Web;

namespace Obtetro.Hire.SysCode
{
    public class Tool
    {

        /// <summary>
        /// Since the class has no constructor logic, unset numeric fields read as 0, strings as
        /// null and IsShow as false.
        /// </summary>
        private int m_ToolID;
        /// <summary>
        /// 工具ID编号
        /// </summary>
        /// <value>The tool ID.</value>
        public int ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }

        private int m_ToolTypeID;
        /// <summary>
        /// 工具的分类编号
        /// </summary>
        /// <value>The tool type ID.</value>
        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }

        private string m_ToolName;
        /// <summary>
        /// 工具的名称
        /// </summary>
        /// <value>The name of the tool.</value>
        public string ToolName
        {
            get { return m_ToolName; }
            set { m_ToolName = value; }
        }

        private string m_ToolUrl;
        /// <summary>
        /// 工具的链接地址
        /// </summary>
        /// <value>The tool URL.</value>
        public string ToolUrl
        {
            get { return m_ToolUrl; }
            set { m_ToolUrl = value; }
        }

        /// <summary>
        /// The delete flag is an int, not a bool, and any integer is accepted; only IsShow is typed
        /// bool.
        /// </summary>
        private int m_IsDel;
        /// <summary>
        /// 删除标记
        /// </summary>
        /// <value>The is delete.</value>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }

        /// <summary>
        /// Lower or higher values carry no meaning in this class itself; how they sort is up to
        /// whoever reads ListOrder.
        /// </summary>
        private int m_ListOrder;
        /// <summary>
        /// 列表排序
        /// </summary>
        /// <value>The list order.</value>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }

        /// <summary>
        /// The icon is held as an int rather than a path or name, and the class places no range on
        /// it.
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// 工具图标
        /// </summary>
        /// <value>The icon.</value>
        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }


        private bool m_IsShow;
         /// <summary>
         /// 是否显示工具
         /// </summary>
        /// <value><c>true</c> if this instance is show; otherwise, <c>false</c>.</value>
         public bool IsShow
         {
             get { return m_IsShow; }
             set { m_IsShow = value; }
         }
    }
}
