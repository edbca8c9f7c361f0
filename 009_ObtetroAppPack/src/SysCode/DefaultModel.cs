/*
 * Carries one DefaultModel record as plain properties over private backing fields, with no
 * validation, defaults or behavior. Int and byte members start at 0 and strings at null until
 * assigned, and every setter stores its value unchanged. Several names and types also appear in
 * other records: WebItemID, TableColumn and StyleCode in ModelStyle, and IsDel and ListOrder in
 * FLUnit and SMSort.
 */
namespace Obtetro.AppPack.SysCode {
	public class DefaultModel {
		public DefaultModel() { }

		private int m_DefaultModelID;
		public int DefaultModelID{
			get { return m_DefaultModelID;}
			set { m_DefaultModelID = value;}
		}

		private int m_ModelPageID;
		public int ModelPageID{
			get { return m_ModelPageID;}
			set { m_ModelPageID = value;}
		}

		private string m_ModelName;
		public string ModelName{
			get { return m_ModelName;}
			set { m_ModelName = value;}
		}

		/// <summary>
		/// ModelPlace, like the other byte members, holds 0 to 255. Assigning an int needs an
		/// explicit cast, which wraps silently in an unchecked context, so (byte)300 becomes 44.
		/// </summary>
		private byte m_ModelPlace;
		public byte ModelPlace{
			get { return m_ModelPlace;}
			set { m_ModelPlace = value;}
		}

		/// <summary>
		/// Width and height are strings, so any text is accepted and nothing here parses or
		/// range-checks them.
		/// </summary>
		private string m_ModelWidth;
		public string ModelWidth{
			get { return m_ModelWidth;}
			set { m_ModelWidth = value;}
		}

		private string m_ModelHeight;
		public string ModelHeight{
			get { return m_ModelHeight;}
			set { m_ModelHeight = value;}
		}

		private string m_ClassType;
		public string ClassType{
			get { return m_ClassType;}
			set { m_ClassType = value;}
		}

		private int m_WebItemID;
		public int WebItemID{
			get { return m_WebItemID;}
			set { m_WebItemID = value;}
		}

		private int m_TableID;
		public int TableID{
			get { return m_TableID;}
			set { m_TableID = value;}
		}

		private string m_TableName;
		public string TableName{
			get { return m_TableName;}
			set { m_TableName = value;}
		}

		/// <summary>
		/// BindCon, BindTCut and BindCCut are ints while BindMode is a byte, so the members of this
		/// group do not share a type.
		/// </summary>
		private int m_BindCon;
		public int BindCon{
			get { return m_BindCon;}
			set { m_BindCon = value;}
		}

		private byte m_BindMode;
		public byte BindMode{
			get { return m_BindMode;}
			set { m_BindMode = value;}
		}

		private int m_BindTCut;
		public int BindTCut{
			get { return m_BindTCut;}
			set { m_BindTCut = value;}
		}

		private int m_BindCCut;
		public int BindCCut{
			get { return m_BindCCut;}
			set { m_BindCCut = value;}
		}

		private string m_TableColumn;
		public string TableColumn{
			get { return m_TableColumn;}
			set { m_TableColumn = value;}
		}

		private byte m_ShowType;
		public byte ShowType{
			get { return m_ShowType;}
			set { m_ShowType = value;}
		}

		/// <summary>
		/// StyleCode, Style and StyleString are separate members of different types, and setting
		/// one does not change the others.
		/// </summary>
		private string m_StyleCode;
		public string StyleCode{
			get { return m_StyleCode;}
			set { m_StyleCode = value;}
		}

		private byte m_Style;
		public byte Style{
			get { return m_Style;}
			set { m_Style = value;}
		}

		private string m_StyleString;
		public string StyleString{
			get { return m_StyleString;}
			set { m_StyleString = value;}
		}

		private string m_CustomText;
		public string CustomText{
			get { return m_CustomText;}
			set { m_CustomText = value;}
		}

		private byte m_ModelMode;
		public byte ModelMode{
			get { return m_ModelMode;}
			set { m_ModelMode = value;}
		}

		private string m_ImgLink;
		public string ImgLink{
			get { return m_ImgLink;}
			set { m_ImgLink = value;}
		}

		private string m_ImgExt;
		public string ImgExt{
			get { return m_ImgExt;}
			set { m_ImgExt = value;}
		}

		private byte m_IsMore;
		public byte IsMore{
			get { return m_IsMore;}
			set { m_IsMore = value;}
		}

		private string m_MoreUrl;
		public string MoreUrl{
			get { return m_MoreUrl;}
			set { m_MoreUrl = value;}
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

		private byte m_IsTitle;
		public byte IsTitle{
			get { return m_IsTitle;}
			set { m_IsTitle = value;}
		}

		/// <summary>
		/// The Bind string members from here down are independent text values. BindImgWidth and
		/// BindUIWidth are strings like ModelWidth, not numbers.
		/// </summary>
		private string m_BindImg;
		public string BindImg{
			get { return m_BindImg;}
			set { m_BindImg = value;}
		}

		private string m_BindTitle;
		public string BindTitle{
			get { return m_BindTitle;}
			set { m_BindTitle = value;}
		}

		private string m_BindContent;
		public string BindContent{
			get { return m_BindContent;}
			set { m_BindContent = value;}
		}

		private string m_BindLink;
		public string BindLink{
			get { return m_BindLink;}
			set { m_BindLink = value;}
		}

		private string m_BindImgWidth;
		public string BindImgWidth{
			get { return m_BindImgWidth;}
			set { m_BindImgWidth = value;}
		}

		private string m_BindUIWidth;
		public string BindUIWidth{
			get { return m_BindUIWidth;}
			set { m_BindUIWidth = value;}
		}

		/// <summary>
		/// BindDate is a byte, not a DateTime, so it holds a small number rather than a date value.
		/// </summary>
		private byte m_BindDate;
		public byte BindDate{
			get { return m_BindDate;}
			set { m_BindDate = value;}
		}
	}
}
