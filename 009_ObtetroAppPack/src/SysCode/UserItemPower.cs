/*
 * Holds one UserItemPower record as four int properties over private fields with no logic. The
 * non-key members share names and types with members of UserInfo, ModelStyle and DefaultModel.
 */
namespace Obtetro.AppPack.SysCode {
	public class UserItemPower {
		public UserItemPower() { }

		private int m_UserItemPowerID;
		public int UserItemPowerID{
			get { return m_UserItemPowerID;}
			set { m_UserItemPowerID = value;}
		}

		private int m_WebItemID;
		public int WebItemID{
			get { return m_WebItemID;}
			set { m_WebItemID = value;}
		}

		private int m_UserInfoID;
		public int UserInfoID{
			get { return m_UserInfoID;}
			set { m_UserInfoID = value;}
		}

		private int m_UserPowerID;
		public int UserPowerID{
			get { return m_UserPowerID;}
			set { m_UserPowerID = value;}
		}
	}
}
