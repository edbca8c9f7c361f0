/*
 * Carries one model style row, matching the columns ModelStyleCollection reads and writes: its
 * key, the owning WebItemID, a StyleNo, and the StyleCode and TableColumn text. It has only
 * get/set properties over private fields, with numbers starting at 0 and strings at null.
 */
namespace Obtetro.Hire.SysCode
{
	/// <summary>
    /// modelStyle 的摘要说明
    /// </summary>
    public class ModelStyle
    {
        public ModelStyle()
        {
        }
		private int m_ModelStyleID = 0;
		private int m_WebItemID = 0;
		/// <summary>
		/// StyleNo is a byte to match the TinyInt parameter and the (byte) unbox in
		/// ModelStyleCollection, so changing its type would break that cast.
		/// </summary>
		private byte m_StyleNo = 0;
		private string m_StyleCode;
		private string m_TableColumn;
		
		public int ModelStyleID
        { 
		    get
            { 
                return m_ModelStyleID;
            }
            set
            { 
                m_ModelStyleID = value;
            }
        }
		public int WebItemID
        { 
		    get
            { 
                return m_WebItemID;
            }
            set
            { 
                m_WebItemID = value;
            }
        }
		public byte StyleNo
        { 
		    get
            { 
                return m_StyleNo;
            }
            set
            { 
                m_StyleNo = value;
            }
        }
		public string StyleCode
        { 
		    get
            { 
                return m_StyleCode;
            }
            set
            { 
                m_StyleCode = value;
            }
        }
		public string TableColumn
        { 
		    get
            { 
                return m_TableColumn;
            }
            set
            { 
                m_TableColumn = value;
            }
        }
	}
}
