/*
 * Holds one FLUnit record as plain get/set properties over private backing fields, with no checks
 * or logic, so values are stored and returned exactly as assigned.
 */
namespace Obtetro.AppPack.App_Code {
	public class FLUnit {
		public FLUnit() { }

		private int m_FLUnitID;
		public int FLUnitID{
			get { return m_FLUnitID;}
			set { m_FLUnitID = value;}
		}

		private int m_FLItemID;
		public int FLItemID{
			get { return m_FLItemID;}
			set { m_FLItemID = value;}
		}

		private string m_LinkName;
		public string LinkName{
			get { return m_LinkName;}
			set { m_LinkName = value;}
		}

		private string m_LinkUrl;
		public string LinkUrl{
			get { return m_LinkUrl;}
			set { m_LinkUrl = value;}
		}

		/// <summary>
		/// TargetMode is a byte, so it holds 0 to 255, and an int must be cast explicitly before
		/// assigning.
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
