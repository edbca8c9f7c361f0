/*
 * Plain data holder with an ID, a name and a byte IsOpen, each behind an unchecked get/set
 * property, so IsOpen holds 0 to 255.
 */
namespace Obtetro.Help.SysCode
{
    public class SiteService
    {

		//公用變量
		private int m_SiteServiceID;
		private string m_ServiceName;
		private byte m_IsOpen;
		public SiteService()
		{}

		//屬性
		public int SiteServiceID
		{
			get{return m_SiteServiceID;}
			set{m_SiteServiceID=value;}
		}
		public string ServiceName
		{
			get{return m_ServiceName;}
			set{m_ServiceName=value;}
		}
		public byte IsOpen
		{
			get{return m_IsOpen;}
			set{m_IsOpen=value;}
		}
	}
}
