namespace Obtetro.COProduct.SysCode
{
	///<summary>
	///用户权限管理
	///Define The UserPower Class.
	///</summary>
	public class UserPower
	{
		/// <summary>
		/// 用户权限类型ID
		/// </summary>
		int m_UserPowerID;
		/// <summary>
		/// 用户权限类型名称
		/// </summary>
		string m_PowerName;
		/// <summary>
		/// 说明信息
		/// </summary>
		string m_PowerMemo;
		/// <summary>
		/// 删除状态1已删除0未删除
		/// </summary>
		int m_IsDel;
		/// <summary>
		/// 显示顺序
		/// </summary>
		int m_ListOrder;
		/// <summary>
		/// 类别图标
		/// </summary>
		int m_Icon;
		/// <summary>
		/// 前台是否显示
		/// </summary>
		bool m_IsShow;


		/// <summary>
		/// Nothing is initialised here. The ints start at 0, the strings at null and IsShow at
		/// false, so a new instance has IsDel 0.
		/// </summary>
		public UserPower()
		{
		}
		/// <summary>
		/// 用户权限类型ID
		/// </summary>
		public int UserPowerID
		{
			get{return m_UserPowerID;}
			set{m_UserPowerID=value;}
		}
		/// <summary>
		/// 用户权限类型名称
		/// </summary>
		public string PowerName
		{
			get{return m_PowerName;}
			set{m_PowerName=value;}
		}
		/// <summary>
		/// 说明信息
		/// </summary>
		public string PowerMemo
		{
			get{return m_PowerMemo;}
			set{m_PowerMemo=value;}
		}
		/// <summary>
		/// 删除状态1已删除0未删除
		/// </summary>
		public int IsDel
		{
			get{return m_IsDel;}
			// Any int is stored, since the setter does not limit it to the 1 and 0 described
			// above.
			set{m_IsDel=value;}
		}
		/// <summary>
		/// 显示顺序
		/// </summary>
		public int ListOrder
		{
			get{return m_ListOrder;}
			set{m_ListOrder=value;}
		}
		/// <summary>
		/// 类别图标
		/// </summary>
		public int Icon
		{
			get{return m_Icon;}
			set{m_Icon=value;}
		}
		/// <summary>
		/// 前台是否显示
		/// </summary>
		public bool IsShow
		{
			get{return m_IsShow;}
			set{m_IsShow=value;}
		}
	}
}
