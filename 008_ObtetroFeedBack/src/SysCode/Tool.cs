/*
 * Holds the fields of one tool entry: its ID, type, name, URL, ordering, icon number, and delete
 * and show flags. It has no logic or validation; each property reads and writes its backing field
 * directly.
 */
namespace Obtetro.FeedBack.SysCode
{
	public class Tool
	{
        private int m_ToolID;

        public int ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }

        private int m_ToolTypeID;

        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
        private string m_ToolName;

        public string ToolName
        {
            get { return m_ToolName; }
            set { m_ToolName = value; }
        }
        private string m_ToolUrl;

        public string ToolUrl
        {
            get { return m_ToolUrl; }
            set { m_ToolUrl = value; }
        }
        /// <summary>
        /// IsDel is an int, not a bool, unlike IsShow below. This matches the integer IsDel that
        /// the collection classes here send as SqlDbType.Int.
        /// </summary>
        private int m_IsDel;

        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        private int m_ListOrder;

        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        private int m_Icon;

        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }
        private bool m_IsShow;

        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
	}
}
