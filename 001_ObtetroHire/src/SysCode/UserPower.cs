/*
 * Holds one permission entry as settable properties with no logic: an ID, a name and a memo, an
 * int deletion flag, an order position, an int icon value and a bool expand flag. Setters store
 * values exactly as given.
 */
namespace Obtetro.Hire.SysCode
{
	/// <summary>
    /// userPower 的摘要说明
    /// </summary>
    public class UserPower
    {
        public UserPower()
        {
        }
		/// <summary>
		/// All int fields start at 0, IsShow at false and both strings at null, so a new UserPower
		/// is unnamed and not expanded until its properties are set.
		/// </summary>
		private int m_UserPowerID = 0;
		private string m_PowerName;
		private string m_PowerMemo;
		/// <summary>
		/// IsDel is an int, while IsShow is a bool, so the deletion flag can hold values other than
		/// 0 and 1 but the expand flag cannot.
		/// </summary>
		private int m_IsDel = 0;
		private int m_ListOrder = 0;
		/// <summary>
		/// Icon is numeric rather than text, so any mapping from its value to an image lies outside
		/// this class.
		/// </summary>
		private int m_Icon = 0;
		private bool m_IsShow = false;
		
		/// <summary>
		/// 权限ID
		/// </summary>
		public int UserPowerID
        { 
		    get
            { 
                return m_UserPowerID;
            }
            set
            { 
                m_UserPowerID = value;
            }
        }
		/// <summary>
		/// 权限名称
		/// </summary>
		public string PowerName
        { 
		    get
            { 
                return m_PowerName;
            }
            set
            { 
                m_PowerName = value;
            }
        }
		/// <summary>
		/// 备注
		/// </summary>
		public string PowerMemo
        { 
		    get
            { 
                return m_PowerMemo;
            }
            set
            { 
                m_PowerMemo = value;
            }
        }
		/// <summary>
		/// 数据是否被删除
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
		/// 图标
		/// </summary>
		public int Icon
        { 
		    get
            { 
                return m_Icon;
            }
            set
            { 
                m_Icon = value;
            }
        }
		/// <summary>
		/// 是否展开
		/// </summary>
		public bool IsShow
        { 
		    get
            { 
                return m_IsShow;
            }
            set
            { 
                m_IsShow = value;
            }
        }
	}
}
