/*
 * Holds one HtmlCreat record as private fields behind plain get/set properties, with no validation
 * or logic, so every value is whatever the caller or loader last assigned.
 */
using System;

namespace Obtetro.Help.SysCode
{
    public class HtmlCreat
    {

        //公用變量
        private int m_HtmlCreatID;
        private string m_PageName;
        private string m_BasePage;
        private string m_PageParam;
        /// <summary>
        /// PageMode is a byte, so only values from 0 to 255 fit without an explicit cast by the
        /// caller.
        /// </summary>
        private byte m_PageMode;
        /// <summary>
        /// TtlConSql and the other string fields are null, not empty, until they are assigned.
        /// </summary>
        private string m_TtlConSql;
        private string m_PageRule;
        private string m_LookFor;
        private string m_SendTo;
        /// <summary>
        /// LastID and the other int fields start at 0 because the empty constructor assigns
        /// nothing.
        /// </summary>
        private int m_LastID;
        /// <summary>
        /// LastTime starts as DateTime.MinValue until it is set, so code that stores or compares it
        /// should expect that value on new objects.
        /// </summary>
        private DateTime m_LastTime;
        private int m_WebItemID;
        /// <summary>
        /// IsDel is an int here, whereas the Is-prefixed fields in SiteCode and WebItem are bytes;
        /// this setter accepts any int.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        public HtmlCreat()
        { }

        //屬性
        public int HtmlCreatID
        {
            get { return m_HtmlCreatID; }
            set { m_HtmlCreatID = value; }
        }
        public string PageName
        {
            get { return m_PageName; }
            set { m_PageName = value; }
        }
        public string BasePage
        {
            get { return m_BasePage; }
            set { m_BasePage = value; }
        }
        public string PageParam
        {
            get { return m_PageParam; }
            set { m_PageParam = value; }
        }
        public byte PageMode
        {
            get { return m_PageMode; }
            set { m_PageMode = value; }
        }
        public string TtlConSql
        {
            get { return m_TtlConSql; }
            set { m_TtlConSql = value; }
        }
        public string PageRule
        {
            get { return m_PageRule; }
            set { m_PageRule = value; }
        }
        public string LookFor
        {
            get { return m_LookFor; }
            set { m_LookFor = value; }
        }
        public string SendTo
        {
            get { return m_SendTo; }
            set { m_SendTo = value; }
        }
        public int LastID
        {
            get { return m_LastID; }
            set { m_LastID = value; }
        }
        public DateTime LastTime
        {
            get { return m_LastTime; }
            set { m_LastTime = value; }
        }
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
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
