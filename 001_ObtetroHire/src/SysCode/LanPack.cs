/*
 * Carries one language pack entry, made up of an ID, a display name, an XML file name, a use flag
 * and an order position. Each is a get/set property over a private field, with no checks.
 */
namespace Obtetro.Hire.SysCode
{
	/// <summary>
    /// lanPack 的摘要说明
    /// </summary>
    public class LanPack
    {
        public LanPack()
        {
        }
		/// <summary>
		/// LanPackID, IsUse and ListOrder start at 0, and LanName and XmlName start at null, so a
		/// new LanPack has no name or XML file name until they are set. IsUse is a byte, while the
		/// flags in the other entity classes here are int or bool.
		/// </summary>
		private int m_LanPackID = 0;
		private string m_LanName;
		private string m_XmlName;
		private byte m_IsUse = 0;
		private int m_ListOrder = 0;
		
		/// <summary>
		/// 语言编号
		/// </summary>
		public int LanPackID
        { 
		    get
            { 
                return m_LanPackID;
            }
            set
            { 
                m_LanPackID = value;
            }
        }
		/// <summary>
		/// 语言名称
		/// </summary>
		public string LanName
        { 
		    get
            { 
                return m_LanName;
            }
            set
            { 
                m_LanName = value;
            }
        }
		/// <summary>
		/// XML配置文件名
		/// </summary>
		public string XmlName
        { 
		    get
            { 
                return m_XmlName;
            }
            set
            { 
                m_XmlName = value;
            }
        }
		/// <summary>
		/// 是否使用语言包
		/// </summary>
		public byte IsUse
        { 
		    get
            { 
                return m_IsUse;
            }
            set
            { 
                m_IsUse = value;
            }
        }
		/// <summary>
		/// 排序
		/// </summary>
		public int ListOrder
        { 
		    get
            { 
                return m_ListOrder;
            }
            set
            { 
                m_ListOrder = value;
            }
        }
	}
}
