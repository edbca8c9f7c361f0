/*
 * Wraps each user-table stored procedure in one method. Each method builds a typed SqlParameter
 * array, creates a fresh SqlHelper, and runs the procedure against the MainBaseConn connection
 * string. It then either returns the resulting DataTable or copies its first row into a UserInfo.
 * No state is kept between calls, so methods can be called in any order and each makes its own
 * round trip. Single-record lookups throw when nothing matches, while the two static helpers turn
 * a miss into an empty string or 0. Paged lists have matching count methods that read one scalar
 * from the first cell.
 */
namespace Obtetro.FeedBack.SysCode
{
	using System;
	using System.Web;
	using System.Data;
	using System.Data.SqlClient;
	using Obtetro.FeedBack.HelperCode;
	using System.Configuration;


    /// <summary>
    /// UserInfo 的摘要说明。
    /// </summary>
    public class UserInfoCollection
    {
        public UserInfoCollection()
        {

        }

        #region "方法"

        /// <summary>
        /// 取得单条数据
        /// </summary>
        /// <param name="UserInfoID"></param>
        /// <returns></returns>
        public UserInfo UserInfo(int UserInfoID)
        {
            // Filled only on a hit; a miss throws before this object is returned.
            UserInfo oUserInfo = new UserInfo();

            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserInfoID",SqlDbType.Int);
			parms[0].Value = UserInfoID;

			SqlHelper oSqlHelper = new SqlHelper();
			// If the MainBaseConn entry is missing from configuration, the indexer yields null and
			// reading ConnectionString throws NullReferenceException before any database call.
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserInfo",parms);

			// A missing ID throws a plain Exception with no message; GetUserNameByID calls the
			// same procedure and returns an empty string instead. When several rows come back,
			// only the first is used.
			if( dt.Rows.Count == 0 )
			{
				//找不到指定记录
				throw new Exception();
			}
			else
			{
                // The ID is copied from the argument rather than read from the row.
                oUserInfo.UserInfoID = UserInfoID;
                // ToString on a DBNull column gives an empty string, so NULL text columns load as
                // "" rather than null.
                oUserInfo.UserName = dt.Rows[0]["UserName"].ToString();
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                // The unboxing cast needs an Int32 value; a NULL or differently typed column
                // throws InvalidCastException.
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
			}	

			return oUserInfo;
        }


        /// <summary>
        /// 取出所有的数据集合
        /// </summary>
        /// <returns></returns>
		public DataTable UserInfos()
		{	
			DataTable dt=null;
			
			SqlHelper oSqlHelper = new SqlHelper();
 			// Every row the procedure yields is returned without paging, and the column names are
 			// whatever sp_ListUserInfo selects.
 			dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserInfo");
			
			return dt;
		}


		/// <summary>
		/// 更新一条记录
		/// </summary>
        public void Update(UserInfo oUserInfo)
		{
			// Every field is sent, including ones the caller may not mean to change; to change
			// only the password, power or email, UpdUserInfoPass, UpdUserInfoPower and
			// UpdUserInfoEmail send just the ID and that one value.
			SqlParameter[] parms = new SqlParameter[5];
			
			parms[0] = new SqlParameter("@UserInfoID",SqlDbType.Int);
			parms[0].Value = oUserInfo.UserInfoID;

			// UserName is always sent as NVarChar and Password and Email as VarChar throughout
			// this class; these types have to stay aligned with the procedures' declared
			// parameters.
			parms[1] = new SqlParameter("@UserName",SqlDbType.NVarChar);
			parms[1].Value = oUserInfo.UserName;

			parms[2] = new SqlParameter("@Password",SqlDbType.VarChar);
			parms[2].Value = oUserInfo.Password;

			parms[3] = new SqlParameter("@Email",SqlDbType.VarChar);
			parms[3].Value = oUserInfo.Email;

			parms[4] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			parms[4].Value = oUserInfo.UserPowerID;

 			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfo", parms);
		}
		
	
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public void Delete(int UserInfoID)
		{
			SqlParameter[] parms = new SqlParameter[1];
			
			parms[0] = new SqlParameter("@UserInfoID",SqlDbType.Int);
			parms[0].Value = UserInfoID;

 			SqlHelper oSqlHelper = new SqlHelper();
			// Nothing is read back, and deleting an ID that does not exist is not detected here.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserInfo",parms);
		}


		/// <summary>
		/// 增加一条记录
		/// </summary>
        public void Add(ref UserInfo oUserInfo)
		{
			// The ID is left out because the database assigns it; the procedure's first result row
			// must carry a UserInfoID column.
			SqlParameter[] parms = new SqlParameter[4];
		
			parms[0] = new SqlParameter("@UserName",SqlDbType.NVarChar);
			parms[0].Value = oUserInfo.UserName;

			parms[1] = new SqlParameter("@Password",SqlDbType.VarChar);
			parms[1].Value = oUserInfo.Password;

			parms[2] = new SqlParameter("@Email",SqlDbType.VarChar);
			parms[2].Value = oUserInfo.Email;

			parms[3] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			parms[3].Value = oUserInfo.UserPowerID;
			
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, 
				"sp_AddUserInfo",parms);

            // Parsing the text form accepts any numeric column type holding a whole number,
            // whereas an unboxing cast would demand Int32. An empty result throws on Rows[0]. The
            // new ID is written into the caller's own object.
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
		}


        /// <summary>
        /// 分页取得数据集合
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public DataTable PageUserInfo(int PageSize,int PageIndex)
        {	
			DataTable dt=null;
		
			SqlParameter[] parms = new SqlParameter[2];

			// Page size and index go to the procedure unchecked; which index is the first page and
			// how an out-of-range page behaves are decided there.
			parms[0] = new SqlParameter("@PageSize",SqlDbType.Int);
			parms[0].Value = PageSize;

			parms[1] = new SqlParameter("@PageIndex",SqlDbType.Int);
			parms[1].Value = PageIndex;
			
			SqlHelper oSqlHelper = new SqlHelper();
			dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageUserInfo",parms);
			
			return dt;
		}


		/// <summary>
		/// 显示记录总数
		/// </summary>
		/// <returns></returns>
		public int PageUserInfoCon()
		{	
			DataTable dt=null;
		
			// The empty array means the procedure receives no arguments.
			SqlParameter[] parms = new SqlParameter[0];
			
			SqlHelper oSqlHelper = new SqlHelper();
			dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageUserInfoCon",parms);
			
			// The total is the first cell of the first row unboxed as int, so an empty result, a
			// NULL or a bigint value throws.
			return (int)dt.Rows[0][0];
		}

        /// <summary>
        /// 登入方法
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public DataTable UserInfoSignIn(string UserName, string Password)
        {
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[0].Value = UserName;

            parms[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parms[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();
            // The table is returned as is; this method neither counts rows nor throws on zero, so
            // a name and password that match nothing come back as whatever the procedure selects.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UserInfoSignIn", parms);

            return dt;
        }

        /// <summary>
        /// 更新密码方法
        /// </summary>
        /// <param name="UserInfoID"></param>
        /// <param name="Password"></param>
        public void UpdUserInfoPass(int UserInfoID, string Password)
        {
            // Only the ID and the new password are sent, leaving every other field to the
            // procedure.
            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parms[0].Value = UserInfoID;

            parms[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parms[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPass", parms);
        }

        /// <summary>
        /// 更新角色方法
        /// </summary>
        /// <param name="UserInfoID"></param>
        /// <param name="UserPowerID"></param>
        public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
        {
            // Same pattern as UpdUserInfoPass, with the power ID as the single changed value.
            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parms[0].Value = UserInfoID;

            parms[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[1].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPower", parms);
        }

        /// <summary>
        /// 更新Email方法
        /// </summary>
        /// <param name="UserInfoID"></param>
        /// <param name="Email"></param>
        public void UpdUserInfoEmail(int UserInfoID, string Email)
        {
            // Same pattern again, sending the ID and the new email as VarChar.
            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parms[0].Value = UserInfoID;

            parms[1] = new SqlParameter("@Email", SqlDbType.VarChar);
            parms[1].Value = Email;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoEmail", parms);
        }

        /// <summary>
        /// 搜索用户名方法
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserPowerID"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
        {
            // Filters by user name and power ID and then pages the result with the same PageSize
            // and PageIndex pair as PageUserInfo.
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[4];
            
            parms[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[0].Value = UserName;

            parms[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[1].Value = UserPowerID;

            parms[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            parms[2].Value = PageSize;

            parms[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            parms[3].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName", parms);

            return dt;
        }

        /// <summary>
        /// 搜索用户名记录总数
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserPowerID"></param>
        /// <returns></returns>
        public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
        {
            DataTable dt = null;

            // Takes the same two filter values as PageUserInfoSearchUserName, without the paging
            // pair, and returns the first cell as the total.
            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[0].Value = UserName;

            parms[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[1].Value = UserPowerID;
            
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon", parms);

            return (int)dt.Rows[0][0];
        }




        /// <summary>
        /// Looks a user up by name and throws a plain Exception when no row matches. UserName is
        /// not copied from the row, so it stays null on the returned object; the caller already
        /// holds the name it passed.
        /// </summary>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();

            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", parms);

            if (dt.Rows.Count == 0)
            {
                //找不到指定记录
                throw new Exception();
            }
            else
            {
                // Unlike UserInfo(int), the ID has to come from the row here, and the cast needs a
                // non-NULL Int32.
                oUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            }

            return oUserInfo;
        }


        /// <summary>
        /// Returns every row the procedure matches for the name. Zero rows come back as an empty
        /// table rather than raising, unlike GetUserInfoByUserName.
        /// </summary>
        public DataTable ListUserInfoByName(string UserName)
        {
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfoByName", parms);

            return dt;
        }

        /// <summary>
        /// Unlike Add, this also sends the caller's UserInfoID, then overwrites it with the
        /// UserInfoID in the first returned row. An object sent with 7 keeps 7 only if the
        /// procedure selects 7 back.
        /// </summary>
        public void AddUserInfoForTran(ref UserInfo oUserInfo)
        {
            SqlParameter[] parms = new SqlParameter[5];
            parms[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parms[0].Value = oUserInfo.UserInfoID;

            parms[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parms[1].Value = oUserInfo.UserName;

            parms[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            parms[2].Value = oUserInfo.Password;

            parms[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            parms[3].Value = oUserInfo.Email;

            parms[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[4].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,
                "sp_AddUserInfoForTran", parms);

            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// Same paging pair as PageUserInfo, narrowed to one UserPowerID; PageUserInfoByPowerCon
        /// takes the same ID to return the total.
        /// </summary>
        public DataTable PageUserInfoByPower(int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[3];

            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;

            parms[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            parms[1].Value = PageSize;

            parms[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            parms[2].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPower", parms);

            return dt;
        }

        /// <summary>
        /// 显示记录总数
        /// </summary>
        /// <param name="UserPowerID"></param>
        /// <returns></returns>
        public int PageUserInfoByPowerCon(int UserPowerID)
        {
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon", parms);

            // First cell of the first row, unboxed as int, exactly as in PageUserInfoCon.
            return (int)dt.Rows[0][0];
        }


        /// <summary>
        /// Static, so it needs no instance; runs the same sp_GetUserInfo as UserInfo(int) but reads
        /// only the name.
        /// </summary>
        public static string GetUserNameByID(int UserInfoID)
        {
            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parms[0].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parms);

            // A miss returns an empty string instead of throwing; database or configuration errors
            // still propagate.
            if (dt.Rows.Count == 0)
            {
                //找不到指定记录
                return "";
            }
            else
            {
                // A NULL UserName also comes back as an empty string through ToString, the same as
                // a missing row.
                return dt.Rows[0]["UserName"].ToString();
            }
        }

        /// <summary>
        /// Uses a fresh collection and delegates to GetUserInfoByUserName, which throws on a miss.
        /// </summary>
        public static int GetUserInfoIDByName(string UserName)
        {
            // This instance is replaced by the lookup result before it is read.
            UserInfo oUserInfo = new UserInfo();
            UserInfoCollection oUserInfoCol = new UserInfoCollection();

            try
            {
                oUserInfo = oUserInfoCol.GetUserInfoByUserName(UserName);

                return oUserInfo.UserInfoID;
            }
            catch
            {
                // The bare catch turns every failure into 0, not only an unknown name but also
                // connection, configuration and cast errors.
                return 0;
            }
        }

        #endregion
    }

}
