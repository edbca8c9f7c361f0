/*
 * Holds one user record as a plain data object. Each property stores and returns its backing field
 * unchanged, so UserInfoID and UserPowerID start at 0 and the string properties at null until
 * assigned.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
	/// <summary>
	/// UserInfo 用户
	/// </summary>
	public class UserInfo
	{
		private int m_UserInfoID;
		private string m_UserName;
		private string m_Password;
		private string m_Email;
		/// <summary>
		/// UserPowerID is stored as given; nothing here checks that it matches an existing power
		/// entry.
		/// </summary>
		private int m_UserPowerID;
		public UserInfo()
		{
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public int UserInfoID
		{
			get{ return m_UserInfoID; }
			set{ m_UserInfoID=value; }
		}
		/// <summary>
		/// 用户名
		/// </summary>
		public string UserName
		{
			get{ return m_UserName; }
			set{ m_UserName=value; }
		}
		/// <summary>
		/// 密码
		/// </summary>
		public string Password
		{
			get{ return m_Password; }
			set{ m_Password=value; }
		}
		/// <summary>
		/// Email
		/// </summary>
		public string Email
		{
			get{ return m_Email; }
			set{ m_Email=value; }
		}
		/// <summary>
		/// 在UserPower中的PowerID
		/// </summary>
		public int UserPowerID
		{
			get{ return m_UserPowerID; }
			set{ m_UserPowerID=value; }
		}
	}
}
