/*
 * Plain data holders for hiring records. HRItem carries one post's name, introduction, memo,
 * deletion flag and sort order. HRCream holds an HRItemID together with type and position numbers.
 * Neither class has behavior, validation or shared state: each property only reads and writes its
 * own private field, so callers fill instances and pass them on.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Obtetro.Hire.App_Code
{
    #region
    /// <summary>
    /// Until a caller sets them, the numbers stay 0 and the strings stay null; the empty
    /// constructor does nothing.
    /// </summary>
    public class HRItem
    {
        public HRItem()
        {
        }
        /// <summary>
        /// Nothing here assigns this key, so a new instance reports 0 until a caller copies one in.
        /// </summary>
        int m_HRItemID;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int HRItemID
        {
            get
            {
                return m_HRItemID;
            }
            set
            {
                m_HRItemID = value;
            }
        }
        string m_ItemName;
        /// <summary>
        /// 应聘岗位
        /// </summary>
        public string ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                m_ItemName = value;
            }
        }
        string m_ItemIntro;
        /// <summary>
        /// 岗位简介
        /// </summary>
        public string ItemIntro
        {
            get
            {
                return m_ItemIntro;
            }
            set
            {
                m_ItemIntro = value;
            }
        }
        string m_Memo;
        /// <summary>
        /// 备注说明
        /// </summary>
        public string Memo
        {
            get
            {
                return m_Memo;
            }
            set
            {
                m_Memo = value;
            }
        }
        /// <summary>
        /// The flag is an int, not a bool, and the setter accepts any number, so every reader has
        /// to agree on which values count as deleted.
        /// </summary>
        int m_IsDel;
        /// <summary>
        /// 是否删除
        /// </summary>
        public int IsDel
        {
            get
            {
                return m_IsDel;
            }
            set
            {
                m_IsDel = value;
            }
        }
        /// <summary>
        /// This is only a stored number; nothing here sorts by it, so ordering is left to whoever
        /// reads the records.
        /// </summary>
        int m_ListOrder;
        /// <summary>
        /// 排序
        /// </summary>
        public int ListOrder
        {
            get
            {
                return m_ListOrder;
            }
            set
            {
                m_ListOrder = value;
            }
        }
    }
    #endregion


    #region HRCream
    /// <summary>
    /// Holds only integer keys and an order value. Its HRItemID has the same int type as
    /// HRItem.HRItemID, so the two can be matched by that number.
    /// </summary>
    public class HRCream
    {
        public HRCream()
        {
        }
        int m_HRCreamID;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int HRCreamID
        {
            get
            {
                return m_HRCreamID;
            }
            set
            {
                m_HRCreamID = value;
            }
        }
        /// <summary>
        /// The doc comment speaks of a name, but the field is an int, so it carries a number rather
        /// than text.
        /// </summary>
        int m_HRItemID;
        /// <summary>
        /// 职位名称
        /// </summary>
        public int HRItemID
        {
            get
            {
                return m_HRItemID;
            }
            set
            {
                m_HRItemID = value;
            }
        }
        int m_HRTypeID;
        /// <summary>
        /// 类别编号
        /// </summary>
        public int HRTypeID
        {
            get
            {
                return m_HRTypeID;
            }
            set
            {
                m_HRTypeID = value;
            }
        }
        int m_HRPositionID;
        /// <summary>
        /// 招聘职位
        /// </summary>
        public int HRPositionID
        {
            get
            {
                return m_HRPositionID;
            }
            set
            {
                m_HRPositionID = value;
            }
        }
        int m_ListOrder;
        /// <summary>
        /// 排序
        /// </summary>
        public int ListOrder
        {
            get
            {
                return m_ListOrder;
            }
            set
            {
                m_ListOrder = value;
            }
        }
    }
    #endregion

}
