/*
 * Holds one message record as plain get/set properties over private fields, with no logic or
 * database access of its own; callers fill it and read it.
 */
using System.Data.SqlClient;
/// <summary>
/// MessageSet 的摘要说明
/// </summary>
namespace Obtetro.SiteStats.SysCode
{
	public class MessageSet
	{
		#region "变量"
        private int m_MessageSetID;
        private string m_Content;
        private string m_Memo;
        private string m_Icon;
        /// <summary>
        /// As a byte, MessageType only holds 0 to 255. Like the other fields it keeps its default
        /// (0, or null for the strings) until set, because the constructor assigns nothing.
        /// </summary>
        private byte m_MessageType;
        #endregion

        public MessageSet()
		{
		}
		#region "属性"
        public int MessageSetID
        {
            get{ return m_MessageSetID;}
            set{ m_MessageSetID = value;}
        }

        public string Content
        {
            get{ return m_Content;}
            set{ m_Content = value;}
        }

        public string Memo
        {
            get{ return m_Memo;}
            set{ m_Memo = value;}
        }

        public string Icon
        {
            get{ return m_Icon;}
            set{ m_Icon = value;}
        }
        public byte MessageType
        {
            get { return m_MessageType; }
            set { m_MessageType = value; }
        }
		#endregion
	}
}
