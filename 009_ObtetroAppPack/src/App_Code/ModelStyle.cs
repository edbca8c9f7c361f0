/*
 * Carries one ModelStyle record as plain properties over private fields with no validation or
 * behavior. Unset strings stay null and numbers stay 0.
 */
namespace Obtetro.AppPack.App_Code {
	public class ModelStyle {
		public ModelStyle() { }

		private int m_ModelStyleID;
		public int ModelStyleID{
			get { return m_ModelStyleID;}
			set { m_ModelStyleID = value;}
		}

		private int m_WebItemID;
		public int WebItemID{
			get { return m_WebItemID;}
			set { m_WebItemID = value;}
		}

		/// <summary>
		/// StyleNo is a byte, limited to 0 to 255.
		/// </summary>
		private byte m_StyleNo;
		public byte StyleNo{
			get { return m_StyleNo;}
			set { m_StyleNo = value;}
		}

		private string m_StyleCode;
		public string StyleCode{
			get { return m_StyleCode;}
			set { m_StyleCode = value;}
		}

		private string m_TableColumn;
		public string TableColumn{
			get { return m_TableColumn;}
			set { m_TableColumn = value;}
		}
	}
}
