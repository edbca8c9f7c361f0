/*
 * Carries one tool type as six plain fields behind get/set properties, with no logic or checks.
 */
using System.Data.SqlClient;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
	public class ToolType
	{

	    /// <summary>
	    /// ToolTypeID is an int here, while UserPowerToolTypeCollection reads and sends a
	    /// ToolTypeID as a string, so values passed between them need converting.
	    /// </summary>
	    private int m_ToolTypeID;

	    private string m_ToolTypeName;

	    private int m_IsDel;

	    private int m_ListOrder;

	    private int m_Icon;

	    private bool m_IsShow;


		public ToolType()
		{
		}

		public int ToolTypeID
		{
		get
		{
				return m_ToolTypeID;
		}
		set
		{
				m_ToolTypeID = value;
			}
		}

		public string ToolTypeName
		{
		get
		{
				return m_ToolTypeName;
		}
		set
		{
				m_ToolTypeName = value;
			}
		}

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
