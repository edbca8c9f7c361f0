/*
 * Plain data holder for one MessageSet record: five private fields exposed through get/set
 * properties that do no checking.
 */
namespace Obtetro.Help.SysCode
{
    public class MessageSet
    {

		//公用變量
		private int m_MessageSetID;
		private string m_Content;
		private string m_Memo;
		private string m_Icon;
		/// <summary>
		/// MessageType is a byte, so it holds 0 to 255.
		/// </summary>
		private byte m_MessageType;
		public MessageSet()
		{}

		//屬性
		public int MessageSetID
		{
			get{return m_MessageSetID;}
			set{m_MessageSetID=value;}
		}
		public string Content
		{
			get{return m_Content;}
			set{m_Content=value;}
		}
		public string Memo
		{
			get{return m_Memo;}
			set{m_Memo=value;}
		}
		public string Icon
		{
			get{return m_Icon;}
			set{m_Icon=value;}
		}
		public byte MessageType
		{
			get{return m_MessageType;}
			set{m_MessageType=value;}
		}
	}
}
