/*
 * Plain data holder for one site service, with an ID, a name and an open flag, exposed through
 * get/set properties that do no checking.
 */
namespace Obtetro.Hire.SysCode
{
	/// <summary>
	/// Summary description for SiteService.
	/// </summary>
	public class SiteService
	{
		private int m_SiteServiceID;
		private string m_ServiceName;
		/// <summary>
		/// The open state is stored as a byte.
		/// </summary>
		private byte m_IsOpen;

		public SiteService()
		{
		}

		public  int SiteServiceID
		{
			get{return m_SiteServiceID;}
			set{m_SiteServiceID=value;}

		}

		public  string ServiceName
		{
			get{return m_ServiceName;}
			set{m_ServiceName=value;}

		}

		public  byte IsOpen
		{
			get{return m_IsOpen;}
			set{m_IsOpen=value;}

		}
	}
}
