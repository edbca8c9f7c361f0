/*
 * Holds one SMSort record as plain properties over private fields with no logic. ParentID,
 * SortPath and SMItemID are stored exactly as given, and nothing here keeps them consistent with
 * each other, so that must happen wherever the values are set.
 */
namespace Obtetro.AppPack.App_Code {
	public class SMSort {
		public SMSort() { }

		private int m_SMSortID;
		public int SMSortID{
			get { return m_SMSortID;}
			set { m_SMSortID = value;}
		}

		private string m_SortName;
		public string SortName{
			get { return m_SortName;}
			set { m_SortName = value;}
		}

		private int m_ParentID;
		public int ParentID{
			get { return m_ParentID;}
			set { m_ParentID = value;}
		}

		private string m_SortPath;
		public string SortPath{
			get { return m_SortPath;}
			set { m_SortPath = value;}
		}

		private int m_SMItemID;
		public int SMItemID{
			get { return m_SMItemID;}
			set { m_SMItemID = value;}
		}

		private string m_LinkUrl;
		public string LinkUrl{
			get { return m_LinkUrl;}
			set { m_LinkUrl = value;}
		}

		/// <summary>
		/// Same byte type as TargetMode in FLUnit, so values pass between the two without a cast.
		/// </summary>
		private byte m_TargetMode;
		public byte TargetMode{
			get { return m_TargetMode;}
			set { m_TargetMode = value;}
		}

		private int m_IsDel;
		public int IsDel{
			get { return m_IsDel;}
			set { m_IsDel = value;}
		}

		private int m_ListOrder;
		public int ListOrder{
			get { return m_ListOrder;}
			set { m_ListOrder = value;}
		}
	}
}
