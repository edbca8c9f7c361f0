namespace Obtetro.Main.SysCode
{
	/// <summary>
	/// WebInfo
	/// </summary>
	public class WebInfo
	{

		//属性变量
		private int m_WebInfoID;
		/// <summary>
		/// Fields start at their type defaults until set: Title, Content and GoUrl are null, the
		/// numbers are 0 and IsShow is false.
		/// </summary>
		private string m_Title;
		private string m_Content;
		private string m_GoUrl;
		/// <summary>
		/// OpenMode is a byte, so it holds 0 to 255. A wider value must be narrowed by the caller
		/// before it is assigned.
		/// </summary>
		private byte m_OpenMode;
		/// <summary>
		/// IsDel is an int while IsShow is a bool, so the two flags are read and compared
		/// differently.
		/// </summary>
		private int m_IsDel;
		private int m_ListOrder;
		private int m_Icon;
		private bool m_IsShow;
		/// <summary>
		/// WebInfo
		/// </summary>
		public WebInfo()
		{
		}

		#region 成员属性

		/// <summary>
		/// WebInfoID
		/// </summary>
		public int WebInfoID
		{
			get { return m_WebInfoID; }
			set { m_WebInfoID = value; }
		}
		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}
		/// <summary>
		/// Content
		/// </summary>
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
		/// <summary>
		/// GoUrl
		/// </summary>
		public string GoUrl
		{
			get { return m_GoUrl; }
			set { m_GoUrl = value; }
		}
		/// <summary>
		/// OpenMode
		/// </summary>
		public byte OpenMode
		{
			get { return m_OpenMode; }
			set { m_OpenMode = value; }
		}
		/// <summary>
		/// IsDel
		/// </summary>
		public int IsDel
		{
			get { return m_IsDel; }
			set { m_IsDel = value; }
		}
		/// <summary>
		/// ListOrder
		/// </summary>
		public int ListOrder
		{
			get { return m_ListOrder; }
			set { m_ListOrder = value; }
		}
		/// <summary>
		/// Icon
		/// </summary>
		public int Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}
		/// <summary>
		/// IsShow
		/// </summary>
		public bool IsShow
		{
			get { return m_IsShow; }
			set { m_IsShow = value; }
		}
		#endregion
	}

}
