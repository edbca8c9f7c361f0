/*
 * Holds one message record as plain get/set properties over private fields, with no checks or
 * defaults beyond those of the field types.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
	public class MessageSet
	{
		public MessageSet()
		{

		}

		#region 初始化
		private int m_MessageSetID;
		private string m_Content;
		private string m_Memo;
		private string m_Icon;
		/// <summary>
		/// MessageType is a byte, so any type code from 0 to 255 can be stored.
		/// </summary>
		private byte m_MessageType;


		/// <summary>
		/// 消息编号
		/// </summary>
		public int MessageSetID
		{
			get { return m_MessageSetID; }
			set { m_MessageSetID = value; }
		}
		/// <summary>
		/// 消息内容
		/// </summary>
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
		/// <summary>
		/// 消息备注
		/// </summary>
		public string Memo
		{
			get { return m_Memo; }
			set { m_Memo = value; }
		}
		/// <summary>
		/// 消息图标
		/// </summary>
		public string Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}
		/// <summary>
		/// 消息类型
		/// </summary>
		public byte MessageType
		{
			get { return m_MessageType; }
			set { m_MessageType = value; }
		} 
		#endregion
	}
}
