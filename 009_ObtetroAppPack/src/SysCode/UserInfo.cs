/*
 * Holds one UserInfo record as plain properties over private fields with no logic. Every value,
 * Password included, is stored and returned exactly as assigned.
 */
namespace Obtetro.AppPack.SysCode {
	public class UserInfo {
		public UserInfo() { }

		private int m_UserInfoID;
		public int UserInfoID{
			get { return m_UserInfoID;}
			set { m_UserInfoID = value;}
		}

		private string m_UserName;
		public string UserName{
			get { return m_UserName;}
			set { m_UserName = value;}
		}

		private string m_Password;
		public string Password{
			get { return m_Password;}
			set { m_Password = value;}
		}

		private string m_Email;
		public string Email{
			get { return m_Email;}
			set { m_Email = value;}
		}

		private int m_UserPowerID;
		public int UserPowerID{
			get { return m_UserPowerID;}
			set { m_UserPowerID = value;}
		}
	}
}
