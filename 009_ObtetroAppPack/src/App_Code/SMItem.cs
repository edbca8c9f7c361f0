/*
 * Holds one category record as plain properties over private fields: an ID, a name, a description,
 * a byte sort style, an integer deletion flag and a list order. Getters and setters only store and
 * return values, so any rule on allowed values must be kept by the code that fills or reads these
 * objects.
 */
namespace Obtetro.AppPack.App_Code
{
    public class SMItem
    {
        private int m_SMItemID;
        /// <summary>
        /// 联系分类ID
        /// </summary>
        public int SMItemID
        {
            get { return m_SMItemID; }
            set { m_SMItemID = value; }
        }

        private string m_ItemName;
        /// <summary>
        /// 联系分类名称
        /// </summary>
        public string ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }

        private string m_ItemInfo;
        /// <summary>
        /// 联系分类说明
        /// </summary>
        public string ItemInfo
        {
            get { return m_ItemInfo; }
            set { m_ItemInfo = value; }
        }

        /// <summary>
        /// Being a byte, SortStyle can only hold 0 to 255.
        /// </summary>
        private byte m_SortStyle;
        /// <summary>
        /// 查询排序方式
        /// </summary>
        public byte SortStyle
        {
            get { return m_SortStyle; }
            set { m_SortStyle = value; }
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
    }
}
