/*
 * Holds one record's settings in plain fields behind get/set properties, with no logic, validation
 * or database access of its own. Values are stored exactly as assigned, so any range or meaning a
 * field needs must be kept by the code that fills and reads the object.
 */
using System.Data.SqlClient;
using Obtetro.News.HelperCode;


namespace Obtetro.News.App_Code
{
	public class NWSort
	{
	    private int m_NWSortID;

	    private string m_SortName;

	    private int m_ParentID;

	    private string m_SortPath;

	    /// <summary>
	    /// The byte-typed fields from here through m_TimeShowMode hold only 0 to 255. Assigning an
	    /// int needs an explicit cast: a checked cast of 300 throws OverflowException, while an
	    /// unchecked one wraps it to 44.
	    /// </summary>
	    private byte m_ShowMode;

	    private byte m_PageSize;

	    private byte m_Custom1;

	    private byte m_Custom2;

	    private byte m_CreamSize;

	    private byte m_AboutSize;

	    private byte m_IsSearch;

	    private byte m_TypeMenuMode;

	    /// <summary>
	    /// Unlike the byte size fields around it, m_BindImgWidth is a string, so nothing here
	    /// parses or range-checks a number stored in it.
	    /// </summary>
	    private string m_BindImgWidth;

	    private byte m_TimeShowMode;

	    private int m_TitleCut;

	    private int m_IntroCut;

	    private int m_IsDel;

	    private int m_ListOrder;


		/// <summary>
		/// Leaves every field at its default until a caller sets it: zero for the numeric and
		/// bool-free fields, and null for the three strings.
		/// </summary>
		public NWSort()
		{
		}

		public int NWSortID
		{
		get
		{
				return m_NWSortID;
		}
		set
		{
				m_NWSortID = value;
		}
		}

		public string SortName
		{
		get
		{
				return m_SortName;
		}
		set
		{
				m_SortName = value;
		}
		}

		public int ParentID
		{
		get
		{
				return m_ParentID;
		}
		set
		{
				m_ParentID = value;
		}
		}

		public string SortPath
		{
		get
		{
				return m_SortPath;
		}
		set
		{
				m_SortPath = value;
		}
		}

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

		public byte PageSize
		{
		get
		{
				return m_PageSize;
		}
		set
		{
				m_PageSize = value;
		}
		}

		public byte Custom1
		{
		get
		{
				return m_Custom1;
		}
		set
		{
				m_Custom1 = value;
		}
		}

		public byte Custom2
		{
		get
		{
				return m_Custom2;
		}
		set
		{
				m_Custom2 = value;
		}
		}

		public byte CreamSize
		{
		get
		{
				return m_CreamSize;
		}
		set
		{
				m_CreamSize = value;
		}
		}

		public byte AboutSize
		{
		get
		{
				return m_AboutSize;
		}
		set
		{
				m_AboutSize = value;
		}
		}

		public byte IsSearch
		{
		get
		{
				return m_IsSearch;
		}
		set
		{
				m_IsSearch = value;
		}
		}

		public byte TypeMenuMode
		{
		get
		{
				return m_TypeMenuMode;
		}
		set
		{
				m_TypeMenuMode = value;
		}
		}

		public string BindImgWidth
		{
		get
		{
				return m_BindImgWidth;
		}
		set
		{
				m_BindImgWidth = value;
		}
		}

		public byte TimeShowMode
		{
		get
		{
				return m_TimeShowMode;
		}
		set
		{
				m_TimeShowMode = value;
		}
		}

		public int TitleCut
		{
		get
		{
				return m_TitleCut;
		}
		set
		{
				m_TitleCut = value;
		}
		}

		public int IntroCut
		{
		get
		{
				return m_IntroCut;
		}
		set
		{
				m_IntroCut = value;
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


	}
}
