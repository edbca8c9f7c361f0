/*
 * Reads and writes user account rows through stored procedures on the MainBaseConn connection
 * string. Every method builds its own SqlParameter array and a new SqlHelper, so no state is
 * shared between calls and the calls can come in any order. The single-record readers copy the
 * first returned row into a UserInfo, while the list and page methods hand back the DataTable as
 * the procedure returned it. Each paired Con method returns the first cell of its result as the
 * total for the matching page method. Add and AddUserInfoForTran write the new ID back through
 * their ref parameter, and the two static helpers turn a missing user into an empty string or 0
 * instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using Obtetro.Hire.HelperCode;
namespace Obtetro.Hire.SysCode
{
	public class UserInfoCollection
	{
		public UserInfoCollection()
		{
		}
		/// <summary>
		/// Loads one user by ID through sp_GetUserInfo and throws a bare Exception when no row
		/// comes back, so callers must either catch it or be sure the ID exists. The ID on the
		/// result comes from the argument, not from the row. String columns go through ToString, so
		/// a NULL becomes an empty string. UserPowerID is unboxed with an (int) cast, so a NULL or
		/// non-int column throws InvalidCastException.
		/// </summary>
		public UserInfo UserInfo(int UserInfoID)
		{
			UserInfo oUserInfo = new UserInfo();
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=UserInfoID;
			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo",parameters);
			if(dSys.Rows.Count==0){ throw new Exception(); }
			oUserInfo.UserInfoID = UserInfoID;
			oUserInfo.UserName = dSys.Rows[0]["UserName"].ToString();
			oUserInfo.Password = dSys.Rows[0]["Password"].ToString();
			oUserInfo.Email = dSys.Rows[0]["Email"].ToString();
			oUserInfo.UserPowerID = (int)dSys.Rows[0]["UserPowerID"];
			return oUserInfo;
		}

		/// <summary>
		/// Sends no parameters and returns the procedure's table unchanged.
		/// </summary>
		public DataTable UserInfos()
		{
			DataTable dSys=null;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfo");
			return dSys;
		}

		/// <summary>
		/// Sends all five fields, so the stored values are replaced by whatever the object
		/// currently holds. To change one field, load the record first or use UpdUserInfoPass,
		/// UpdUserInfoPower or UpdUserInfoEmail.
		/// </summary>
		public void Update(UserInfo oUserInfo)
		{
			SqlParameter[] parameters = new SqlParameter[5];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=oUserInfo.UserInfoID;
			parameters[1]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[1].Value=oUserInfo.UserName;
			parameters[2]=new SqlParameter("@Password",SqlDbType.VarChar); parameters[2].Value=oUserInfo.Password;
			parameters[3]=new SqlParameter("@Email",SqlDbType.VarChar); parameters[3].Value=oUserInfo.Email;
			parameters[4]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[4].Value=oUserInfo.UserPowerID;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfo",parameters);

		}
		
		/// <summary>
		/// Uses ExecuteNonQuery because no result is read back.
		/// </summary>
		public void Delete(int UserInfoID)
		{
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=UserInfoID;
		    SqlHelper Sqlh= new SqlHelper();
            Sqlh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserInfo",parameters);
		}

		/// <summary>
		/// Inserts without an ID, then reads the new ID from the UserInfoID column of the first
		/// returned row. An empty result throws IndexOutOfRangeException at Rows[0].
		/// </summary>
		public void Add(ref UserInfo oUserInfo)
		{
			SqlParameter[] parameters = new SqlParameter[4];
			parameters[0]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[0].Value=oUserInfo.UserName;
			parameters[1]=new SqlParameter("@Password",SqlDbType.VarChar); parameters[1].Value=oUserInfo.Password;
			parameters[2]=new SqlParameter("@Email",SqlDbType.VarChar); parameters[2].Value=oUserInfo.Email;
			parameters[3]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[3].Value=oUserInfo.UserPowerID;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfo",parameters);
			// Going through ToString and int.Parse accepts any numeric column whose text is a
			// whole number. For example, a decimal 42 becomes "42" and then 42, where a direct
			// (int) cast would throw.
			oUserInfo.UserInfoID = int.Parse(dSys.Rows[0]["UserInfoID"].ToString());

		}

		/// <summary>
		/// Passes PageSize and PageIndex through unchecked, so sp_PageUserInfo decides whether the
		/// index starts at 0 or 1. PageUserInfoCon gives the matching total.
		/// </summary>
		public DataTable PageUserInfo(int PageSize,int PageIndex)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@PageSize",SqlDbType.Int); parameters[0].Value=PageSize;
			parameters[1]=new SqlParameter("@PageIndex",SqlDbType.Int); parameters[1].Value=PageIndex;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfo",parameters);
			return dSys;
		}
		/// <summary>
		/// Reads the total from the first column of the first row. The (int) unbox throws if that
		/// column is not an int, and Rows[0] throws if no row comes back.
		/// </summary>
		public int PageUserInfoCon()
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[0];
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoCon",parameters);
			return (int)dSys.Rows[0][0];
		}
		/// <summary>
		/// Passes the name and password exactly as given and returns whatever rows come back.
		/// Nothing here inspects the result, so an empty table is returned as is.
		/// </summary>
		public DataTable UserInfoSignIn(string UserName, string Password)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[0].Value=UserName;
			parameters[1]=new SqlParameter("@Password",SqlDbType.VarChar); parameters[1].Value=Password;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UserInfoSignIn",parameters);
			return dSys;
		}

		/// <summary>
		/// Changes only the password for one ID and reads nothing back.
		/// </summary>
		public void UpdUserInfoPass(int UserInfoID, string Password)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=UserInfoID;
			parameters[1]=new SqlParameter("@Password",SqlDbType.VarChar); parameters[1].Value=Password;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPass",parameters);

		}
		/// <summary>
		/// Changes only UserPowerID for one ID and reads nothing back.
		/// </summary>
		public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=UserInfoID;
			parameters[1]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[1].Value=UserPowerID;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPower",parameters);

		}
		/// <summary>
		/// Changes only the email for one ID and reads nothing back.
		/// </summary>
		public void UpdUserInfoEmail(int UserInfoID, string Email)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=UserInfoID;
			parameters[1]=new SqlParameter("@Email",SqlDbType.VarChar); parameters[1].Value=Email;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoEmail",parameters);

		}
		/// <summary>
		/// Pages over the rows that sp_PageUserInfoSearchUserName matches for UserName and
		/// UserPowerID. Pass the same two values to PageUserInfoSearchUserNameCon so the page and
		/// its total describe the same set.
		/// </summary>
		public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[4];
			parameters[0]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[0].Value=UserName;
			parameters[1]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[1].Value=UserPowerID;
			parameters[2]=new SqlParameter("@PageSize",SqlDbType.Int); parameters[2].Value=PageSize;
			parameters[3]=new SqlParameter("@PageIndex",SqlDbType.Int); parameters[3].Value=PageIndex;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName",parameters);
			return dSys;
		}
		/// <summary>
		/// Returns the total for the search above from the first cell, with the same int cast and
		/// empty-result rules as PageUserInfoCon.
		/// </summary>
		public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[0].Value=UserName;
			parameters[1]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[1].Value=UserPowerID;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon",parameters);
			return (int)dSys.Rows[0][0];
		}
		
		/// <summary>
		/// Uses the same mapping and the same no-row exception as UserInfo(int), but is keyed by
		/// name. UserName is never assigned here, so the returned object keeps whatever the
		/// UserInfo constructor gives it.
		/// </summary>
		public UserInfo GetUserInfoByUserName(string UserName)
		{
			UserInfo oUserInfo = new UserInfo();
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[0].Value=UserName;
			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfoByUserName",parameters);
			if(dSys.Rows.Count==0){ throw new Exception(); }
			// Here the ID comes from the row and is unboxed as an int, so a non-int ID column
			// throws.
			oUserInfo.UserInfoID = (int)dSys.Rows[0]["UserInfoID"];

			oUserInfo.Password = dSys.Rows[0]["Password"].ToString();
			oUserInfo.Email = dSys.Rows[0]["Email"].ToString();
			oUserInfo.UserPowerID = (int)dSys.Rows[0]["UserPowerID"];
			return oUserInfo;
		}
		/// <summary>
		/// Returns the rows sp_ListUserInfoByName yields for the name, unchanged.
		/// </summary>
		public DataTable ListUserInfoByName(string UserName)
		{
			DataTable dSys=null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserName", SqlDbType.NVarChar); parameters[0].Value = UserName;
            SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfoByName",parameters);
			return dSys;
		}

		/// <summary>
		/// Unlike Add, this sends the caller's UserInfoID as well. It then overwrites that ID with
		/// the UserInfoID from the first returned row, parsed the same way as in Add.
		/// </summary>
		public void AddUserInfoForTran(ref UserInfo oUserInfo)
		{
			SqlParameter[] parameters = new SqlParameter[5];
			parameters[0]=new SqlParameter("@UserInfoID",SqlDbType.Int); parameters[0].Value=oUserInfo.UserInfoID;
			parameters[1]=new SqlParameter("@UserName",SqlDbType.NVarChar); parameters[1].Value=oUserInfo.UserName;
			parameters[2]=new SqlParameter("@Password",SqlDbType.VarChar); parameters[2].Value=oUserInfo.Password;
			parameters[3]=new SqlParameter("@Email",SqlDbType.VarChar); parameters[3].Value=oUserInfo.Email;
			parameters[4]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[4].Value=oUserInfo.UserPowerID;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfoForTran",parameters);
			oUserInfo.UserInfoID = int.Parse(dSys.Rows[0]["UserInfoID"].ToString());

		}
		/// <summary>
		/// Pages over the users that have the given UserPowerID. PageUserInfoByPowerCon with the
		/// same UserPowerID gives the total.
		/// </summary>
		public DataTable PageUserInfoByPower(int UserPowerID, int PageSize, int PageIndex)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[3];
			parameters[0]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[0].Value=UserPowerID;
			parameters[1]=new SqlParameter("@PageSize",SqlDbType.Int); parameters[1].Value=PageSize;
			parameters[2]=new SqlParameter("@PageIndex",SqlDbType.Int); parameters[2].Value=PageIndex;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPower",parameters);
			return dSys;
		}
		/// <summary>
		/// Returns the total for one UserPowerID from the first cell, with the same int cast and
		/// empty-result rules as PageUserInfoCon.
		/// </summary>
		public int PageUserInfoByPowerCon(int UserPowerID)
		{
			DataTable dSys=null;
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0]=new SqlParameter("@UserPowerID",SqlDbType.Int); parameters[0].Value=UserPowerID;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon",parameters);
			return (int)dSys.Rows[0][0];
		}

        /// <summary>
        /// Static lookup that reuses sp_GetUserInfo but returns "" instead of throwing when no row
        /// matches. A missing user and a user whose name is empty or NULL therefore look the same
        /// to the caller.
        /// </summary>
        public static string GetUserNameByID(int UserInfoID)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserInfoID", SqlDbType.Int); parameters[0].Value = UserInfoID;
            SqlHelper Sqlh = new SqlHelper();
            DataTable dSys = new DataTable();
            dSys = Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parameters);
            if (dSys.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return dSys.Rows[0]["UserName"].ToString();
            }
        }

        /// <summary>
        /// Wraps GetUserInfoByUserName and returns 0 when it throws. The bare catch turns every
        /// failure into 0, including connection and cast errors as well as a missing name, so
        /// callers can only read 0 as "no ID available".
        /// </summary>
        public static int GetUserInfoIDByName(string UserName)
        {
            UserInfo uInfo = new UserInfo();
            UserInfoCollection uiCollection = new UserInfoCollection();
            try
            {
                uInfo = uiCollection.GetUserInfoByUserName(UserName);
                return uInfo.UserInfoID;
            }
            catch
            {
                return 0;
            }
        }
	}
}
