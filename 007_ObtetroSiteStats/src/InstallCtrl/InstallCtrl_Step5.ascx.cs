/*
 * Creates the administrator account in the installed database. Send checks that the name and both
 * password fields are non-blank and equal, and takes the connection string from Session["DBConn"],
 * returning to step 4 if it is absent. It then adds the user through sp_AddUserInfo. If the name
 * already exists, it looks the user up and resets their password instead. A non-zero user id moves
 * to step 6; zero returns to step 5.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using SiteStats.HelperCode;
	using SiteStats;	
	using SiteStats.SysCode;
	
	/// <summary>
	///		InstallCtrl_Step5 的摘要说明。
	/// </summary>
	public class InstallCtrl_Step5 : System.Web.UI.UserControl
	{
		public StringHelper oStringHelper = new StringHelper();
		/// <summary>
		/// SetInfo fills this object; in the duplicate-name case DoUserAdd replaces it with the
		/// looked-up record.
		/// </summary>
		UserInfo oUserInfo = new UserInfo();
		/// <summary>
		/// UserName, Password and DBConn are set in btnSend_Click and must be filled before
		/// DoUserAdd and the stored-procedure helpers read them.
		/// </summary>
		private string UserName;
		private string Password;
		private string DBConn;
		UserInfoCollection oUserInfoCollection = new UserInfoCollection();
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPassWord;
		protected System.Web.UI.WebControls.TextBox txtRePass;
		protected System.Web.UI.WebControls.Button btnSend;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			UserName=txtUserName.Text;
			Password=txtPassWord.Text;
			string RePass=txtRePass.Text;
			// Each failed check redirects, which ends the request, so the later checks and the
			// insert are never reached.
			if(UserName.Trim()=="")
			{
				Session["ErrMsg"]="抱歉，发生错误：请填写用户名。";
				Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/Install/Default.aspx");
			}
			if(Password.Trim()==""||RePass.Trim()=="")
			{
				Session["ErrMsg"]="抱歉，发生错误：请填写密码。";
				Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/Install/Default.aspx");
			}
			// The comparison is not trimmed, so "abc " and "abc" count as different.
			if(Password!=RePass)
			{
				Session["ErrMsg"]="抱歉，发生错误：密码与确认密码不同，请重新填写。";
				Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/Install/Default.aspx");
			}
			if(Session["DBConn"]!=null)
			{
				DBConn=Session["DBConn"].ToString();
			}
			else
			{
				Session["InstallStep"]=4;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
			}
			// Returns the new or existing UserInfoID; 0 means the add failed and ErrMsg holds the
			// reason.
			int chkAddOk=DoUserAdd();
			if(chkAddOk!=0)
			{
				Session.Remove("ErrMsg");
				Session["InstallStep"]=6;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
			}
			else
			{
				Session["InstallStep"]=5;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
			}
		}
		/// <summary>
		/// Redirects when StringHelper.IsStringForm rejects the name. It stores the password as
		/// SecurityHelper.SEncryptString output, and the email and UserPowerID are fixed values.
		/// </summary>
		private void SetInfo()
		{
			if(!oStringHelper.IsStringForm(UserName))
			{
				Session["ErrMsg"]="抱歉，发生错误：用户名：" + UserName + "含有非法字符，请重新填写。";
				Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/Install/Default.aspx");
			}
			oUserInfo.UserName=UserName;
			oUserInfo.Password=SecurityHelper.SEncryptString(Password);
			oUserInfo.Email="admin@admin.com";
			oUserInfo.UserPowerID=10000;
		}
		private int DoUserAdd()
		{
			int userInfoID=0;
			SetInfo();
			try
			{
				UserAdd(ref oUserInfo);
				userInfoID=oUserInfo.UserInfoID;

			}
			catch(SqlException ex)
			{
				// SQL Server reports 2627 for a duplicate key, which is treated here as "user
				// already exists": the existing row gets the new password.
				if(ex.Number==2627)
				{
					oUserInfo=GetUserInfoByUserName(oUserInfo.UserName);
					UpdUserInfoPass(oUserInfo.UserInfoID,SecurityHelper.SEncryptString(Password));
					userInfoID=oUserInfo.UserInfoID;
				}
				else
				{
					// Other SqlExceptions yield 0; exceptions of any other type are not caught
					// here and propagate.
					userInfoID=0;

					Session["ErrMsg"]="抱歉，发生错误：" + ex.Message ;
				}
			}
			return userInfoID;
		}
		/// <summary>
		/// Takes the id from the first row that sp_AddUserInfo returns; an empty result throws when
		/// row 0 is read.
		/// </summary>
		private void UserAdd(ref UserInfo oUserInfo)
		{
			SqlParameter[] param ={
									  new SqlParameter("@UserName", SqlDbType.NVarChar),
									  new SqlParameter("@Password", SqlDbType.VarChar),
									  new SqlParameter("@Email", SqlDbType.VarChar),
									  new SqlParameter("@UserPowerID", SqlDbType.Int)
								  };
			param[0].Value =oUserInfo.UserName ;
			param[1].Value =oUserInfo.Password ;			
			param[2].Value =oUserInfo.Email ;
			// Round-trips the value through a string, which yields the same int.
			param[3].Value =int.Parse(oUserInfo.UserPowerID.ToString()) ;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable user = oSqlHelper.ExecuteDataTable(DBConn,CommandType.StoredProcedure, "sp_AddUserInfo", param);
			oUserInfo.UserInfoID=int.Parse(user.Rows[0]["UserInfoID"].ToString());
		}
		private void UpdUserInfoPass(int UserInfoID,string Password)
		{
			SqlParameter[] param ={
									  new SqlParameter("@UserInfoID", SqlDbType.Int),
									  new SqlParameter("@Password", SqlDbType.VarChar)
									  
								  };
			param[0].Value =UserInfoID ;
			param[1].Value =Password ;			
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable user = oSqlHelper.ExecuteDataTable(DBConn,CommandType.StoredProcedure, "sp_UpdUserInfoPass", param);

		}
		/// <summary>
		/// Throws a plain Exception when no row matches; the caller invokes this inside its catch
		/// block, so that exception propagates. The casts require int columns, and the returned
		/// object's UserName is not set.
		/// </summary>
		public UserInfo GetUserInfoByUserName(string UserName)
		{
			UserInfo oUserInfo=new UserInfo();
			SqlParameter[] param ={
									  new SqlParameter("@UserName", SqlDbType.NVarChar)
								  };
			param[0].Value = UserName;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable user = oSqlHelper.ExecuteDataTable(DBConn,CommandType.StoredProcedure, "sp_GetUserInfoByUserName", param);
			if(user.Rows.Count==0)
			{
				throw new Exception();
			}
			oUserInfo.UserInfoID=(int)user.Rows[0]["UserInfoID"];
			oUserInfo.Password=user.Rows[0]["Password"].ToString() ;
			oUserInfo.Email=user.Rows[0]["Email"].ToString();
			oUserInfo.UserPowerID=(int)user.Rows[0]["UserPowerID"];
			return oUserInfo;
		}
	}
}
