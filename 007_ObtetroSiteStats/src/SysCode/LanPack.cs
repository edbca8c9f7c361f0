/*
 * Holds one language pack record in five get/set properties over private fields. It has no
 * database access and no checks, so whatever code fills it decides what the values mean.
 */
using System.Web;
using System.Data.SqlClient;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode {
    public class LanPack {
        private int m_LanPackID;
        private string m_LanName;
        private string m_XmlName;
        private byte m_IsUse;
        private int m_ListOrder;
        public LanPack() {
        }

        public int LanPackID {
            get { return m_LanPackID;}
            set { m_LanPackID = value;}
        }

        public string LanName {
            get { return m_LanName;}
            set { m_LanName = value;}
        }

        public string XmlName {
            get { return m_XmlName;}
            set { m_XmlName = value;}
        }

        /// <summary>
        /// A byte, so only 0 to 255 fit, and the class does not limit which of those values are
        /// used.
        /// </summary>
        public byte IsUse {
            get { return m_IsUse;}
            set { m_IsUse = value;}
        }

        public int ListOrder {
            get { return m_ListOrder;}
            set { m_ListOrder = value;}
        }
    }
}
