/*
 * Plain data holder: fourteen private fields, each read and written through a public property of
 * the same name with no checks, plus an empty constructor. Nothing here touches a database or
 * file; its values come only from whoever sets them.
 */
using System;

namespace Obtetro.AppPack.SysCode
{
    /// <summary>
    /// Html生成器
    /// </summary>
    public class HtmlCreat
    {
        #region 基本属性
        /// <summary>
        /// Until set, the fields keep their type defaults: 0 for the ints and the byte, null for
        /// the strings.
        /// </summary>
        private int m_HtmlCreatID;
        private string m_PageName;
        private string m_BasePage;
        private string m_PageParam;
        /// <summary>
        /// As a byte, PageMode can only hold 0 through 255.
        /// </summary>
        private byte m_PageMode;
        private string m_TtlConSql;
        private string m_PageRule;
        private string m_LookFor;
        private string m_SendTo;
        private int m_LastID;
        /// <summary>
        /// DateTime is a value type, so an unset LastTime is DateTime.MinValue rather than null;
        /// compare against that value to tell it was never assigned.
        /// </summary>
        private DateTime m_LastTime;
        private int m_WebItemID;
        private int m_IsDel;
        private int m_ListOrder;

        /// <summary>
        /// 属性名:HtmlCreatID
        /// </summary>
        public int HtmlCreatID
        {
            // Each setter stores the value as given. No property checks ranges or raises a change
            // notice, so negative ids are accepted.
            get { return m_HtmlCreatID; }
            set { m_HtmlCreatID = value; }
        }
        /// <summary>
        /// 属性名:PageName
        /// </summary>
        public string PageName
        {
            get { return m_PageName; }
            set { m_PageName = value; }
        }
        /// <summary>
        /// 属性名:BasePage
        /// </summary>
        public string BasePage
        {
            get { return m_BasePage; }
            set { m_BasePage = value; }
        }
        /// <summary>
        /// 属性名:PageParam
        /// </summary>
        public string PageParam
        {
            get { return m_PageParam; }
            set { m_PageParam = value; }
        }
        /// <summary>
        /// 属性名:PageMode
        /// </summary>
        public byte PageMode
        {
            // Returns the stored byte unchanged; any meaning given to particular values is decided
            // outside this class.
            get { return m_PageMode; }
            set { m_PageMode = value; }
        }
        /// <summary>
        /// 属性名:TtlConSql
        /// </summary>
        public string TtlConSql
        {
            get { return m_TtlConSql; }
            set { m_TtlConSql = value; }
        }
        /// <summary>
        /// 属性名:PageRule
        /// </summary>
        public string PageRule
        {
            get { return m_PageRule; }
            set { m_PageRule = value; }
        }
        /// <summary>
        /// 属性名:LookFor
        /// </summary>
        public string LookFor
        {
            get { return m_LookFor; }
            set { m_LookFor = value; }
        }
        /// <summary>
        /// 属性名:SendTo
        /// </summary>
        public string SendTo
        {
            get { return m_SendTo; }
            set { m_SendTo = value; }
        }
        /// <summary>
        /// 属性名:LastID
        /// </summary>
        public int LastID
        {
            get { return m_LastID; }
            set { m_LastID = value; }
        }
        /// <summary>
        /// 属性名:LastTime
        /// </summary>
        public DateTime LastTime
        {
            // Returns MinValue if nothing was ever assigned.
            get { return m_LastTime; }
            set { m_LastTime = value; }
        }
        /// <summary>
        /// 属性名:WebItemID
        /// </summary>
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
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
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public HtmlCreat()
        {
        }
        #endregion
    }
}
