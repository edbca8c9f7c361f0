/*
 * Carries one SiteCode record between SiteCodeCollection and its callers; each field is set
 * individually and nothing is validated.
 */
namespace Obtetro.Help.SysCode
{
    public class SiteCode
    {

        //公用變量
        private int m_SiteCodeID;
        /// <summary>
        /// SiteCodeCollection looks records up either by SiteCodeID alone or by SiteCodeNo together
        /// with WebItemID, so both keys are kept here.
        /// </summary>
        private int m_SiteCodeNo;
        private string m_CodeName;
        private string m_CodeBody;
        private string m_DefaultCode;
        /// <summary>
        /// OpenStatus and IsRule are bytes to match the TinyInt parameters SiteCodeCollection
        /// sends, so both range from 0 to 255.
        /// </summary>
        private byte m_OpenStatus;
        private int m_WebItemID;
        private byte m_IsRule;
        /// <summary>
        /// The empty constructor assigns nothing, and some SiteCodeCollection reads fill only part
        /// of the fields, so the rest stay 0 or null.
        /// </summary>
        public SiteCode()
        { }

        //屬性
        public int SiteCodeID
        {
            get { return m_SiteCodeID; }
            set { m_SiteCodeID = value; }
        }
        public int SiteCodeNo
        {
            get { return m_SiteCodeNo; }
            set { m_SiteCodeNo = value; }
        }
        public string CodeName
        {
            get { return m_CodeName; }
            set { m_CodeName = value; }
        }
        public string CodeBody
        {
            get { return m_CodeBody; }
            set { m_CodeBody = value; }
        }
        public string DefaultCode
        {
            get { return m_DefaultCode; }
            set { m_DefaultCode = value; }
        }
        public byte OpenStatus
        {
            get { return m_OpenStatus; }
            set { m_OpenStatus = value; }
        }
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public byte IsRule
        {
            get { return m_IsRule; }
            set { m_IsRule = value; }
        }
    }
}
