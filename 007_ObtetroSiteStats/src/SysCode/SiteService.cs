/*
 * Holds one site service record, made of an ID, a name and an IsOpen byte, in plain get/set
 * properties with no checks or database access.
 */
using System.Web;
using System.Data.SqlClient;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode {
    public class SiteService {
        private int m_SiteServiceID;
        private string m_ServiceName;
        private byte m_IsOpen;
        public SiteService() {
        }

        public int SiteServiceID {
            get { return m_SiteServiceID;}
            set { m_SiteServiceID = value;}
        }

        public string ServiceName {
            get { return m_ServiceName;}
            set { m_ServiceName = value;}
        }

        /// <summary>
        /// Accepts any byte from 0 to 255, and no value is treated specially here.
        /// </summary>
        public byte IsOpen {
            get { return m_IsOpen;}
            set { m_IsOpen = value;}
        }
    }
}
