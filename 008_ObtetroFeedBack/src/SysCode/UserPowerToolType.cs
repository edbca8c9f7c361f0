/*
 * Plain data object: three properties, each reading and writing its own private field with no
 * checks.
 */
namespace Obtetro.FeedBack.SysCode
{
	/// <summary>
	/// Summary description for UserPowerToolType.
	/// </summary>
	public class UserPowerToolType
	{
		private int m_UserPowerToolTypeID;
		private int m_UserPowerID;
		private string m_ToolTypeID;

		public UserPowerToolType()
		{
		}
		public int UserPowerToolTypeID
		{
			get{return m_UserPowerToolTypeID;}
			set{m_UserPowerToolTypeID = value;}
		}
		public int UserPowerID
		{
			get{return m_UserPowerID;}
			set{m_UserPowerID = value;}
		}
		/// <summary>
		/// Stored as a string, unlike the two int IDs.
		/// </summary>
		public string ToolTypeID
		{
			get{return m_ToolTypeID;}
			set{m_ToolTypeID = value;}
		}
	}
}
