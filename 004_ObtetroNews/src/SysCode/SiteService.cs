/*
 * Holds one site service record as three plain get/set properties over private fields with no
 * logic; IsOpen is a byte, so any value from 0 to 255 is kept as given.
 */
using System.Web;

namespace Obtetro.News.SysCode
{
    /// <summary>
	/// SiteService 的摘要说明
	/// </summary>
	public class SiteService
	{
        private int m_SiteServiceID;
        private string m_ServiceName;
        private byte m_IsOpen;

		public SiteService()
		{
		}
        public int SiteServiceID
        {
            get { return m_SiteServiceID; }
            set { m_SiteServiceID = value; }
        }
        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        public byte IsOpen
        {
            get { return m_IsOpen; }
            set { m_IsOpen = value; }
        }		
	}
}
