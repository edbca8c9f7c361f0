/*
 * Carries one HRPosition record's values: nine private fields, each exposed by a get/set property
 * that stores and returns the value with no checks or conversions.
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
    /// HRPosition 的摘要说明
    /// </summary>
    public class HRPosition
    {
        /// <summary>
        /// Stays 0 until it is set, as every int field here does.
        /// </summary>
        private int m_HRPositionID;
        private int m_HRItemID;
        private int m_HRTypeID;
        /// <summary>
        /// String fields start as null rather than empty, so code that formats PositionName or
        /// Matter before setting them must handle null.
        /// </summary>
        private string m_PositionName;
        private string m_Matter;
        /// <summary>
        /// DateTime is a value type, so an unset StartDate or EndDate reads as DateTime.MinValue
        /// rather than null; code that needs "no date" must test for that value.
        /// </summary>
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Kept as an int rather than a bool, and the setter stores any integer as given.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;

        /// <summary>
        /// The empty constructor leaves every field at its default until a setter runs.
        /// </summary>
        public HRPosition()
        {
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

        public string PositionName
        {
            get
            {
                return m_PositionName;
            }
            set
            {
                m_PositionName = value;
            }
        }

        public string Matter
        {
            get
            {
                return m_Matter;
            }
            set
            {
                m_Matter = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
            }
        }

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
}
