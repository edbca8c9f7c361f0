/*
 * Holds one HRResume record: seven private fields, each behind a get/set property that stores and
 * returns the value unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Hire.App_Code
{
    /// <summary>
    /// HRResume 的摘要说明
    /// </summary>
    public class HRResume
    {
        private int m_HRResumeID;
        private int m_HRPositionID;
        /// <summary>
        /// RMName and RMInfo are null until they are set.
        /// </summary>
        private string m_RMName;
        private string m_RMInfo;
        /// <summary>
        /// Both dates default to DateTime.MinValue when never assigned, so an InterviewDate that
        /// was never set cannot be told apart from that value.
        /// </summary>
        private DateTime m_PostDate;
        /// <summary>
        /// Byte and byte are the same type, so Status holds only 0 to 255, and assigning an int
        /// needs an explicit cast.
        /// </summary>
        private Byte m_Status;
        private DateTime m_InterviewDate;

        /// <summary>
        /// Nothing is initialised here.
        /// </summary>
        public HRResume()
        {
        }

        public int HRResumeID
        {
            get
            {
                return m_HRResumeID;
            }
            set
            {
                m_HRResumeID = value;
            }
        }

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

        public string RMName
        {
            get
            {
                return m_RMName;
            }
            set
            {
                m_RMName = value;
            }
        }

        public string RMInfo
        {
            get
            {
                return m_RMInfo;
            }
            set
            {
                m_RMInfo = value;
            }
        }

        public DateTime PostDate
        {
            get
            {
                return m_PostDate;
            }
            set
            {
                m_PostDate = value;
            }
        }

        public byte Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }
        /// <summary>
        /// InterviewDate is set independently of PostDate; no order between the two dates is
        /// enforced.
        /// </summary>
        public DateTime InterviewDate
        {
            get
            {
                return m_InterviewDate;
            }
            set
            {
                m_InterviewDate = value;
            }

        }



    }
}
