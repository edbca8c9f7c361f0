/*
 * Holds one page-generation setting as a plain data object whose properties store and return their
 * backing fields unchanged. Per its own comment, the PageMode value decides whether one tag or two
 * tags apply, which ties how TtlConSql and PageRule are used to that mode. LastID and LastTime
 * record the current page serial and the last generation time, and WebItemID links the setting to
 * a site item. None of that generation logic is performed here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
    /// <summary>
    /// HtmlCreat 生成页设置
    /// </summary>
    public class HtmlCreat
    {
        private int m_HtmlCreatID;
        private string m_PageName;
        private string m_BasePage;
        private string m_PageParam;
        /// <summary>
        /// PageMode is a byte, so the values 0 and 1 described on the property are not enforced;
        /// any value from 0 to 255 can be stored.
        /// </summary>
        private byte m_PageMode;
        private string m_TtlConSql;
        private string m_PageRule;
        private string m_LookFor;
        private string m_SendTo;
        /// <summary>
        /// On a new instance LastID is 0 and LastTime is DateTime.MinValue, so a setting that was
        /// never assigned these reads as serial 0 with the minimum date.
        /// </summary>
        private int m_LastID;
        private DateTime m_LastTime;
        private int m_WebItemID;
        private int m_IsDel;
        private int m_ListOrder;
        public HtmlCreat()
        {
        }
        /// <summary>
        /// HtmlCreatID
        /// </summary>
        public int HtmlCreatID
        {
            get { return m_HtmlCreatID; }
            set { m_HtmlCreatID = value; }
        }
        /// <summary>
        /// 生成的页名
        /// </summary>
        public string PageName
        {
            get { return m_PageName; }
            set { m_PageName = value; }
        }
        /// <summary>
        /// 匹配的页
        /// </summary>
        public string BasePage
        {
            get { return m_BasePage; }
            set { m_BasePage = value; }
        }
        /// <summary>
        /// 传递的参数
        /// </summary>
        public string PageParam
        {
            get { return m_PageParam; }
            set { m_PageParam = value; }
        }
        /// <summary>
        /// 页面类型  0为单一生成页面名 只存在一标签  1为根据序列号生成页名  存在两个标签
        /// </summary>
        public byte PageMode
        {
            get { return m_PageMode; }
            set { m_PageMode = value; }
        }
        /// <summary>
        /// 标签1
        /// </summary>
        public string TtlConSql
        {
            get { return m_TtlConSql; }
            set { m_TtlConSql = value; }
        }
        /// <summary>
        /// 标签2
        /// </summary>
        public string PageRule
        {
            get { return m_PageRule; }
            set { m_PageRule = value; }
        }
        /// <summary>
        /// 生成页规则
        /// </summary>
        public string LookFor
        {
            get { return m_LookFor; }
            set { m_LookFor = value; }
        }
        /// <summary>
        /// 存放生成页名的物理位置
        /// </summary>
        public string SendTo
        {
            get { return m_SendTo; }
            set { m_SendTo = value; }
        }
        /// <summary>
        /// 当前页面的序列号
        /// </summary>
        public int LastID
        {
            get { return m_LastID; }
            set { m_LastID = value; }
        }
        /// <summary>
        /// 上次生成时间
        /// </summary>
        public DateTime LastTime
        {
            get { return m_LastTime; }
            set { m_LastTime = value; }
        }
        /// <summary>
        /// 指向生成哪个网站项目 再由web.conf中取数据库设置
        /// </summary>
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        /// <summary>
        /// IsDel and ListOrder have no summary; both are plain ints, stored and returned as given
        /// with no range check.
        /// </summary>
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
    }
}
