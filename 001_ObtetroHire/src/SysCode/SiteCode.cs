/*
 * Holds one SiteCode record as eight private fields behind get/set properties. SiteCodeCollection
 * fills these from query rows and sends them as stored-procedure parameters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Hire.SysCode
{
    /// <summary>
    /// SiteCode 的摘要说明
    /// </summary>
    public class SiteCode
    {
        private int m_SiteCodeID;
        /// <summary>
        /// SiteCodeNo is separate from the key SiteCodeID. SiteCodeCollection passes SiteCodeNo
        /// together with WebItemID as the lookup values in UpdSiteCodeBody, UpdSiteCodeStatus and
        /// GetSiteCodeByNoID.
        /// </summary>
        private int m_SiteCodeNo;
        private string m_CodeName;
        /// <summary>
        /// SiteCodeCollection sends CodeBody and DefaultCode as VarChar parameters and CodeName as
        /// NVarChar.
        /// </summary>
        private string m_CodeBody;
        private string m_DefaultCode;
        /// <summary>
        /// Both byte fields map to TinyInt parameters in SiteCodeCollection, and its readers unbox
        /// them with (Byte), so the columns must come back as tinyint.
        /// </summary>
        private Byte m_OpenStatus;
        private int m_WebItemID;
        private Byte m_IsRule;

        /// <summary>
        /// No defaults are set: ints and bytes start at 0 and strings at null.
        /// </summary>
        public SiteCode()
        {
        }

        public int SiteCodeID
        {
            get
            {
                return m_SiteCodeID;
            }
            set
            {
                m_SiteCodeID = value;
            }
        }

        public int SiteCodeNo
        {
            get
            {
                return m_SiteCodeNo;
            }
            set
            {
                m_SiteCodeNo = value;
            }
        }

        public string CodeName
        {
            get
            {
                return m_CodeName;
            }
            set
            {
                m_CodeName = value;
            }
        }

        public string CodeBody
        {
            get
            {
                return m_CodeBody;
            }
            set
            {
                m_CodeBody = value;
            }
        }

        public string DefaultCode
        {
            get
            {
                return m_DefaultCode;
            }
            set
            {
                m_DefaultCode = value;
            }
        }

        public byte OpenStatus
        {
            get
            {
                return m_OpenStatus;
            }
            set
            {
                m_OpenStatus = value;
            }
        }

        public int WebItemID
        {
            get
            {
                return m_WebItemID;
            }
            set
            {
                m_WebItemID = value;
            }
        }

        public byte IsRule
        {
            get
            {
                return m_IsRule;
            }
            set
            {
                m_IsRule = value;
            }
        }

        



    }
}
