/*
 * Holds one site item record as a plain data object whose properties store and return their
 * backing fields with no checks. A new instance has its ints and bytes at 0 and its strings at
 * null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
    /// <summary>
    /// WebItem 站点对象
    /// </summary>
    public class WebItem
    {
        private int m_WebItemID;
        private string m_ItemName;
        private string m_ItemClip;
        private int m_ListOrder;
        private int m_IsDel;
        /// <summary>
        /// IsModel and IsMenu are bytes rather than bools, so any value from 0 to 255 can be
        /// stored; this class gives the values no meaning of its own.
        /// </summary>
        private byte m_IsModel;
        private byte m_IsMenu;
        public WebItem()
        {
        }
        /// <summary>
        /// 站点项目ID
        /// </summary>
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }
        /// <summary>
        /// 剪短名称
        /// </summary>
        public string ItemClip
        {
            get { return m_ItemClip; }
            set { m_ItemClip = value; }
        }
        /// <summary>
        /// ListOrder and IsDel have no summary; both are plain ints, accepted as given with no
        /// range check.
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        /// <summary>
        /// 是否为模型
        /// </summary>
        public byte IsModel
        {
            get { return m_IsModel; }
            set { m_IsModel = value; }
        }
        /// <summary>
        /// 是否为菜单
        /// </summary>
        public byte IsMenu
        {
            get { return m_IsMenu; }
            set { m_IsMenu = value; }
        }
    }
}
