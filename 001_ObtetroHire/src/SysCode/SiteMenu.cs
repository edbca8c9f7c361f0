/*
 * Holds one site menu entry as plain get/set properties with no behaviour: a display name and
 * link, a target mode and show mode held as bytes, the owning WebItemID, a TableID and TableName
 * pair, a deletion flag, an order position and a highlight value. No setter checks its value, so
 * anything assigned is stored exactly as given.
 */
namespace Obtetro.Hire.SysCode
{
	/// <summary>
    /// siteMenu 的摘要说明
    /// </summary>
    public class SiteMenu
    {
        public SiteMenu()
        {
        }
		/// <summary>
		/// Every numeric field starts at 0 and every string field at null, so a new SiteMenu has no
		/// name, link or table name until they are set. Code that formats these strings must allow
		/// for null.
		/// </summary>
		private int m_SiteMenuID = 0;
		private string m_MenuName;
		private string m_LinkUrl;
		/// <summary>
		/// TargetMode is a byte, so only 0 to 255 fit; assigning a larger int needs an explicit
		/// cast, which wraps unless the code runs in a checked context.
		/// </summary>
		private byte m_TargetMode = 0;
		private int m_WebItemID = 0;
		/// <summary>
		/// TableID and TableName are stored independently, and nothing in this class keeps the two
		/// consistent with each other.
		/// </summary>
		private int m_TableID = 0;
		private string m_TableName;
		/// <summary>
		/// IsDel and HighLight are int, while TargetMode and ShowMode are byte, so values read from
		/// the database must be cast to the matching type when filling the object.
		/// </summary>
		private int m_IsDel = 0;
		private int m_ListOrder = 0;
		private byte m_ShowMode = 0;
		private int m_HighLight = 0;
		
		/// <summary>
		/// 网站菜单ID
		/// </summary>
		public int SiteMenuID
        { 
		    get
            { 
                return m_SiteMenuID;
            }
            set
            { 
                m_SiteMenuID = value;
            }
        }
		/// <summary>
		/// 菜单名称
		/// </summary>
		public string MenuName
        { 
		    get
            { 
                return m_MenuName;
            }
            set
            { 
                m_MenuName = value;
            }
        }
		/// <summary>
		/// 链接地址
		/// </summary>
		public string LinkUrl
        { 
		    get
            { 
                return m_LinkUrl;
            }
            set
            { 
                m_LinkUrl = value;
            }
        }
		/// <summary>
		/// 打开模式
		/// </summary>
		public byte TargetMode
        { 
		    get
            { 
                return m_TargetMode;
            }
            set
            { 
                m_TargetMode = value;
            }
        }
		/// <summary>
		/// 频道ID
		/// </summary>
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
		/// <summary>
		/// 内容ID
		/// </summary>
		public int TableID
        { 
		    get
            { 
                return m_TableID;
            }
            set
            { 
                m_TableID = value;
            }
        }
		/// <summary>
		/// 表名
		/// </summary>
		public string TableName
        { 
		    get
            { 
                return m_TableName;
            }
            set
            { 
                m_TableName = value;
            }
        }
		/// <summary>
		/// 是否删除
		/// </summary>
		public int IsDel
        { 
		    get
            { 
                return m_IsDel;
            }
            set
            { 
                m_IsDel = value;
            }
        }
		/// <summary>
		/// 位置序号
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
		/// <summary>
		/// 显示模式
		/// </summary>
		public byte ShowMode
        { 
		    get
            { 
                return m_ShowMode;
            }
            set
            { 
                m_ShowMode = value;
            }
        }
		/// <summary>
		/// 加亮关键字
		/// </summary>
		public int HighLight
        { 
		    get
            { 
                return m_HighLight;
            }
            set
            { 
                m_HighLight = value;
            }
        }
	}
}
