/*
 * Holds one permission record as plain properties over private fields: an ID, a name, a
 * description, an integer deletion flag, a list order, an integer icon code and a show flag.
 * Setters store values unchecked, and nothing here loads or saves them.
 */
namespace Obtetro.AppPack.SysCode
{
    public class UserPower
    {
        private int m_UserPowerID;
        /// <summary>
        /// 权限ID
        /// </summary>
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }

        private string m_PowerName;
        /// <summary>
        /// 权限名称
        /// </summary>
        public string PowerName
        {
            get { return m_PowerName; }
            set { m_PowerName = value; }
        }

        private string m_PowerMemo;
        /// <summary>
        /// 权限说明
        /// </summary>
        public string PowerMemo
        {
            get { return m_PowerMemo; }
            set { m_PowerMemo = value; }
        }

        private int m_IsDel;
        /// <summary>
        /// 是否已删除
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }

        private int m_ListOrder;
        /// <summary>
        /// 排序号
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        /// <summary>
        /// 图标代号
        /// </summary>
        private int m_Icon;
        /// <summary>
        /// The class holds only the icon number and does no mapping to an image.
        /// </summary>
        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        /// <summary>
        /// IsShow is a bool while IsDel here is an int, so the two flags cannot be swapped in
        /// comparisons.
        /// </summary>
        private bool m_IsShow;
        /// <summary>
        /// 是否在业务列表显示
        /// </summary>
        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
        

        
    }
}
