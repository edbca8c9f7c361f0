/*
 * Holds the data for one site service: an ID, a name and an open flag, each a property over its
 * own private field with no checks.
 */
using System.Web;

namespace Obtetro.AppPack.SysCode
{
    public class SiteService
    {
        public SiteService()
        {
        }
        private int m_SiteServiceID;
        public int SiteServiceID
        {
            get { return m_SiteServiceID; }
            set { m_SiteServiceID = value; }
        }
        private string m_ServiceName;
        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        /// <summary>
        /// Stored as a byte, so any value from 0 to 255 is accepted.
        /// </summary>
        private byte m_IsOpen;
        public byte IsOpen
        {
            get { return m_IsOpen; }
            set { m_IsOpen = value; }
        }
    }
}
