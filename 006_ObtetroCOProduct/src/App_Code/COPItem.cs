/*
 * Carries one product as fourteen fields behind plain get/set properties with no checks. Unset
 * strings stay null, numbers stay zero and PDDate stays DateTime.MinValue.
 */
using System;

namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Plain holder for one product, filled by COPItemCollection; it runs no queries.
	/// </summary>
	public class COPItem
	{
		private int m_COPItemID;
		private int m_COPSortID;
		/// <summary>
		/// The queries COPProcedure writes keep rows where SortPath starts with a sort's path, so
		/// an item is listed under every sort whose path is a prefix of its own.
		/// </summary>
		private string m_SortPath;
		private string m_PDName;
		private string m_PDText;
		private string m_PDIntro;
		private DateTime m_PDDate;
		private string m_Memo;
		private string m_FileExt;
		private string m_TinyFileExt;
		private double m_Price;
		private double m_PMPrice;
		/// <summary>
		/// Those queries keep only rows whose IsDel is 0.
		/// </summary>
		private int m_IsDel;
		/// <summary>
		/// BindMode 1 queries do not sort by this field; they order by COPItemID descending.
		/// </summary>
		private int m_ListOrder;

		public COPItem()
		{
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

		public string PDName
		{
			get{return m_PDName;}
			set{m_PDName = value;}
		}

		public string PDText
		{
			get{return m_PDText;}
			set{m_PDText = value;}
		}

		public string PDIntro
		{
			get{return m_PDIntro;}
			set{m_PDIntro = value;}
		}

		public DateTime PDDate
		{
			get{return m_PDDate;}
			set{m_PDDate = value;}
		}

		public string Memo
		{
			get{return m_Memo;}
			set{m_Memo = value;}
		}

		public string FileExt
		{
			get{return m_FileExt;}
			set{m_FileExt = value;}
		}

		public string TinyFileExt
		{
			get{return m_TinyFileExt;}
			set{m_TinyFileExt = value;}
		}

		public double Price
		{
			get{return m_Price;}
			set{m_Price = value;}
		}

		public double PMPrice
		{
			get{return m_PMPrice;}
			set{m_PMPrice = value;}
		}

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
