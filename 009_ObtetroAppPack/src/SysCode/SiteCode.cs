namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// 系统配置项目
	/// </summary>
	public class SiteCode
	{
		#region 基本属性
		/// <summary>
		/// Plain holder with no checks in any setter. OpenStatus and IsRule are bytes, so they hold
		/// 0 to 255. The strings stay null until set, and every number is 0 on a new instance.
		/// </summary>
		private int m_SiteCodeID;
		/// <summary>
		/// SiteCodeNo is a separate int from the SiteCodeID key, and nothing here ties the two
		/// together.
		/// </summary>
		private int m_SiteCodeNo;
		private string m_CodeName;
		private string m_CodeBody;
		private string m_DefaultCode;
		private byte m_OpenStatus;
		private int m_WebItemID;
		private byte m_IsRule;
		
		/// <summary>
		/// 属性名:SiteCodeID
		/// </summary>
		public int SiteCodeID
		{
			get{return m_SiteCodeID;}
			set{m_SiteCodeID = value;}
		}
		/// <summary>
		/// 属性名:SiteCodeNo
		/// </summary>
		public int SiteCodeNo
		{
			get{return m_SiteCodeNo;}
			set{m_SiteCodeNo = value;}
		}
		/// <summary>
		/// 属性名:CodeName
		/// </summary>
		public string CodeName
		{
			get{return m_CodeName;}
			set{m_CodeName = value;}
		}
		/// <summary>
		/// 属性名:CodeBody
		/// </summary>
		public string CodeBody
		{
			get{return m_CodeBody;}
			set{m_CodeBody = value;}
		}
		/// <summary>
		/// 属性名:DefaultCode
		/// </summary>
		public string DefaultCode
		{
			get{return m_DefaultCode;}
			set{m_DefaultCode = value;}
		}
		/// <summary>
		/// 属性名:OpenStatus
		/// </summary>
		public byte OpenStatus
		{
			get{return m_OpenStatus;}
			set{m_OpenStatus = value;}
		}
		/// <summary>
		/// 属性名:WebItemID
		/// </summary>
		public int WebItemID
		{
			get{return m_WebItemID;}
			set{m_WebItemID = value;}
		}
		/// <summary>
		/// 属性名:IsRule
		/// </summary>
		public byte IsRule
		{
			get{return m_IsRule;}
			set{m_IsRule = value;}
		}
		#endregion
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public SiteCode()
		{
		}
		#endregion

	}
}
