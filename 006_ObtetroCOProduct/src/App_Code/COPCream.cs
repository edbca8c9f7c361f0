/*
 * Carries one featured entry as five fields behind unchecked get/set properties, so null or zero
 * values pass through exactly as they are set.
 */
using System;

namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Plain holder for one featured product entry; it runs no queries.
	/// </summary>
	public class COPCream
	{
		private int m_COPCreamID;
		private int m_COPItemID;
		private int m_COPSortID;
		/// <summary>
		/// The query COPProcedure writes for BindMode 2 prefix-matches this path and sorts by
		/// ListOrder ascending.
		/// </summary>
		private string m_SortPath;
		private int m_ListOrder;

		public COPCream()
		{
		}

		public int COPCreamID
		{
			get{return m_COPCreamID;}
			set{m_COPCreamID = value;}
		}

		public int COPItemID
		{
			get{return m_COPItemID;}
			set{m_COPItemID = value;}
		}

		public int COPSortID
		{
			get{return m_COPSortID;}
			set{m_COPSortID = value;}
		}

		public string SortPath
		{
			get{return m_SortPath;}
			set{m_SortPath = value;}
		}

		public int ListOrder
		{
			get{return m_ListOrder;}
			set{m_ListOrder = value;}
		}
	}
}
