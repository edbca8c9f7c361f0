/*
 * Carries one inquiry as twelve fields behind plain get/set properties that copy values in and out
 * with no checks. Nothing is validated, trimmed or required, so callers decide which fields must
 * be filled.
 */
using System;

namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Plain holder for one product inquiry; it runs no queries.
	/// </summary>
	public class COPInquiry
	{
		private int m_COPInquiryID;
		private int m_COPItemID;
		private string m_Caption;
		private string m_Matter;
		private string m_COName;
		private string m_PostName;
		private string m_Email;
		private string m_TelePhone;
		private string m_Fax;
		private string m_Memo;
		/// <summary>
		/// Stays DateTime.MinValue until set, because the constructor assigns nothing; in the same
		/// way, strings stay null and numbers stay zero.
		/// </summary>
		private DateTime m_PostTime;
		/// <summary>
		/// Stored as a byte, so only values from 0 to 255 fit.
		/// </summary>
		private byte m_Status;

		public COPInquiry()
		{
		}

		public int COPInquiryID
		{
			get{return m_COPInquiryID;}
			set{m_COPInquiryID = value;}
		}

		public int COPItemID
		{
			get{return m_COPItemID;}
			set{m_COPItemID = value;}
		}

		public string Caption
		{
			get{return m_Caption;}
			set{m_Caption = value;}
		}

		public string Matter
		{
			get{return m_Matter;}
			set{m_Matter = value;}
		}

		public string COName
		{
			get{return m_COName;}
			set{m_COName = value;}
		}

		public string PostName
		{
			get{return m_PostName;}
			set{m_PostName = value;}
		}

		public string Email
		{
			get{return m_Email;}
			set{m_Email = value;}
		}

		public string TelePhone
		{
			get{return m_TelePhone;}
			set{m_TelePhone = value;}
		}

		public string Fax
		{
			get{return m_Fax;}
			set{m_Fax = value;}
		}

		public string Memo
		{
			get{return m_Memo;}
			set{m_Memo = value;}
		}

		public DateTime PostTime
		{
			get{return m_PostTime;}
			set{m_PostTime = value;}
		}

		public byte Status
		{
			get{return m_Status;}
			set{m_Status = value;}
		}
	}
}
