/*
 * Holds the settings of one product category as plain get/set properties over private fields, with
 * nothing checked or computed. Every value is exactly what the filling code assigned. Until set,
 * the int and byte properties read 0 and the string properties read null.
 */
using System;

namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Plain holder for one product category, filled by COPSortCollection; it runs no queries.
	/// </summary>
	public class COPSort
	{
		/// <summary>
		/// The byte-typed fields accept only 0 to 255, so a caller holding a larger int must narrow
		/// it before assigning. IsDel, ListOrder, TitleCut, IntroCut, ParentID and COPSortID are
		/// full ints.
		/// </summary>
		private int m_COPSortID;
		private string m_SortName;
		private int m_ParentID;
		private string m_SortPath;
		private byte m_ShowMode;
		private byte m_PageSize;
		private byte m_Custom1;
		private byte m_Custom2;
		private byte m_CreamSize;
		private byte m_AboutSize;
		private byte m_IsSearch;
		private byte m_TypeMenuMode;
		/// <summary>
		/// BindImgWidth is kept as a string, not a number, and is stored exactly as given with no
		/// parsing. It reads null until assigned.
		/// </summary>
		private string m_BindImgWidth;
		private byte m_TimeShowMode;
		private int m_TitleCut;
		private int m_IntroCut;
		private byte m_IsPrice;
		private int m_IsDel;
		private int m_ListOrder;

		/// <summary>
		/// The empty constructor leaves every field at its default, so a new instance reads as ID 0
		/// with null names until it is filled.
		/// </summary>
		public COPSort()
		{
		}

		public int COPSortID
		{
			get{return m_COPSortID;}
			set{m_COPSortID = value;}
		}

		public string SortName
		{
			get{return m_SortName;}
			set{m_SortName = value;}
		}

		public int ParentID
		{
			get{return m_ParentID;}
			set{m_ParentID = value;}
		}

		public string SortPath
		{
			get{return m_SortPath;}
			set{m_SortPath = value;}
		}

		public byte ShowMode
		{
			get{return m_ShowMode;}
			set{m_ShowMode = value;}
		}

		public byte PageSize
		{
			get{return m_PageSize;}
			set{m_PageSize = value;}
		}

		public byte Custom1
		{
			get{return m_Custom1;}
			set{m_Custom1 = value;}
		}

		public byte Custom2
		{
			get{return m_Custom2;}
			set{m_Custom2 = value;}
		}

		public byte CreamSize
		{
			get{return m_CreamSize;}
			set{m_CreamSize = value;}
		}

		public byte AboutSize
		{
			get{return m_AboutSize;}
			set{m_AboutSize = value;}
		}

		public byte IsSearch
		{
			get{return m_IsSearch;}
			set{m_IsSearch = value;}
		}

		public byte TypeMenuMode
		{
			get{return m_TypeMenuMode;}
			set{m_TypeMenuMode = value;}
		}

		public string BindImgWidth
		{
			get{return m_BindImgWidth;}
			set{m_BindImgWidth = value;}
		}

		public byte TimeShowMode
		{
			get{return m_TimeShowMode;}
			set{m_TimeShowMode = value;}
		}

		public int TitleCut
		{
			get{return m_TitleCut;}
			set{m_TitleCut = value;}
		}

		public int IntroCut
		{
			get{return m_IntroCut;}
			set{m_IntroCut = value;}
		}

		public byte IsPrice
		{
			get{return m_IsPrice;}
			set{m_IsPrice = value;}
		}

		/// <summary>
		/// IsDel is an int, while the other Is-prefixed properties (IsSearch, IsPrice) are bytes,
		/// so code comparing them should not assume one type.
		/// </summary>
		public int IsDel
		{
			get{return m_IsDel;}
			set{m_IsDel = value;}
		}

		public int ListOrder
		{
			get{return m_ListOrder;}
			set{m_ListOrder = value;}
		}
	}
}
