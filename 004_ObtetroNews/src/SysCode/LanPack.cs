/*
 * Holds one language pack record as five plain get/set properties over private fields, with no
 * validation or database access; unset strings stay null and numbers zero.
 */
using System.Web;

namespace Obtetro.News.SysCode
{
    /// <summary>
	/// LanPack 的摘要说明
	/// </summary>
	public class LanPack
	{
        private int m_LanPackID;
        private string m_LanName;
        private string m_XmlName;
        /// <summary>
        /// Kept as a byte rather than a bool, so any value from 0 to 255 can be stored and read
        /// back unchanged.
        /// </summary>
        private byte m_IsUse;
        private int m_ListOrder;
        
		public LanPack()
		{ }
        public int LanPackID
        {
            get { return m_LanPackID; }
            set { m_LanPackID = value; }
        }
        public string LanName
        {
            get { return m_LanName; }
            set { m_LanName = value; }
        }
        public string XmlName
        {
            get { return m_XmlName; }
            set { m_XmlName = value; }
        }
        public byte IsUse
        {
            get { return m_IsUse; }
            set { m_IsUse = value; }
        }
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
	}
}
