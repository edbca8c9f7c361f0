/*
 * Holds one message setting as plain properties over private fields: an ID, content text, a
 * description, an icon string and a byte message type. Nothing here loads or validates values; the
 * object only carries them between other code.
 */
namespace Obtetro.AppPack.SysCode
{
    /// <summary>
    /// 消息设置数据类
    /// </summary>
    public class MessageSet
    {
        private int m_MessageSetID;
        /// <summary>
        /// 消息设置的ID
        /// </summary>
        public int MessageSetID
        {
            get { return m_MessageSetID; }
            set { m_MessageSetID = value; }
        }

        private string m_Content;
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        private string m_Memo;
        /// <summary>
        /// 消息说明
        /// </summary>
        public string Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        private string m_Icon;
        /// <summary>
        /// 消息对应的图标
        /// </summary>
        public string Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        /// <summary>
        /// Being a byte, MessageType holds 0 to 255, and the setter rejects no value.
        /// </summary>
        private byte m_MessageType;
        /// <summary>
        /// 消息的分类
        /// 0主页
        /// </summary>
        public byte MessageType
        {
            get { return m_MessageType; }
            set { m_MessageType = value; }
        }
        
    }
}
