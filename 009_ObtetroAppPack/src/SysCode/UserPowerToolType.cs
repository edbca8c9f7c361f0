/*
 * Plain data holder with three properties, each reading and writing its own private field without
 * checks.
 */
namespace Obtetro.AppPack.SysCode
{
	public class UserPowerToolType
	{
		public UserPowerToolType()
		{
		}

		private int m_UserPowerToolTypeID;
		private int m_UserPowerID;
		/// <summary>
		/// ToolTypeID is a string, while the other two IDs are int.
		/// </summary>
		private string m_ToolTypeID;

		public int UserPowerToolTypeID
		{
			get{return m_UserPowerToolTypeID;}
			set{m_UserPowerToolTypeID=value;}
		}
		public int UserPowerID
		{
			get{return m_UserPowerID;}
			set{m_UserPowerID=value;}
		}
		public string ToolTypeID
		{
			get{return m_ToolTypeID;}
			set{m_ToolTypeID=value;}
		}
	}
}
