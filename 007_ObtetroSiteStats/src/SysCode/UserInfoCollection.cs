/*
 * Reads and writes user accounts through stored procedures on the MainBaseConn connection string.
 * Each method builds its SqlParameter array, creates a new SqlHelper and runs one procedure. It
 * then returns the DataTable as-is, copies the first row into a UserInfo, reads a single count
 * cell, or discards the result. Paged queries come in pairs: one method takes PageSize and
 * PageIndex and returns one page, and its matching Con method returns the count for the same
 * filters. No state is kept between calls, so one instance can serve calls in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// UserInfoCollection 的摘要说明
	/// </summary>
	public class UserInfoCollection
	{
		public UserInfoCollection()
		{
		}



        /// <summary>
        /// Looks up one user by ID through sp_GetUserInfo and copies the first row into a new
        /// UserInfo. A missing row raises a plain Exception with no message, where GetUserNameByID
        /// returns "" instead.
        /// </summary>
        public UserInfo UserInfo(int UserInfoID)
        {
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            // The connection string is read from configuration on every call. If MainBaseConn is
            // absent, the indexer yields null and reading ConnectionString throws before any query
            // runs.
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parames);

            if (m_DataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                // UserInfoID is taken from the argument rather than the row, so it always equals
                // the ID the caller asked for.
                oUserInfo.UserInfoID = UserInfoID;
                oUserInfo.UserName = m_DataTable.Rows[0]["UserName"].ToString();
                // ToString on a DBNull cell yields an empty string, so a NULL Password or Email
                // comes back as "" rather than null.
                oUserInfo.Password = m_DataTable.Rows[0]["Password"].ToString(); ;
                oUserInfo.Email = m_DataTable.Rows[0]["Email"].ToString(); ;
                // The direct (int) cast needs the cell to hold a boxed Int32; a NULL or a
                // differently typed column throws InvalidCastException.
                oUserInfo.UserPowerID = (int)m_DataTable.Rows[0]["UserPowerID"];
                return oUserInfo;
            }
        }

        /// <summary>
        /// Returns every row sp_ListUserInfo yields, with no filtering or paging applied here.
        /// </summary>
        public DataTable UserInfos()
        {
            DataTable dt = null;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfo");

            return dt;
        }
        /// <summary>
        /// Sends all five fields, so every column the procedure writes takes its value from
        /// oUserInfo; the returned table is not used.
        /// </summary>
        public void Update(UserInfo oUserInfo)
        {
            // SqlClient matches stored procedure parameters by name, so these names must stay in
            // step with sp_UpdUserInfo, while their order in the array does not matter.
            SqlParameter[] parames = new SqlParameter[5];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = oUserInfo.UserInfoID;
            parames[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[1].Value = oUserInfo.UserName;
            parames[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            parames[2].Value = oUserInfo.Password;
            parames[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            parames[3].Value = oUserInfo.Email;
            parames[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[4].Value = oUserInfo.UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfo", parames);
        }
        /// <summary>
        /// Runs ExecuteNonQuery rather than ExecuteDataTable, since nothing is read back.
        /// </summary>
        public void Delete(int UserInfoID)
        {
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DBhelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserInfo", parames);
        }
        /// <summary>
        /// Inserts without an ID, then writes the UserInfoID from the first returned row back into
        /// oUserInfo, so after the call the caller's object carries the key sp_AddUserInfo
        /// returned.
        /// </summary>
        public void Add(ref UserInfo oUserInfo)
        {
            SqlParameter[] parames = new SqlParameter[4];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = oUserInfo.UserName;
            parames[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parames[1].Value = oUserInfo.Password;
            parames[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            parames[2].Value = oUserInfo.Email;
            parames[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[3].Value = oUserInfo.UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfo", parames);
            // Going through ToString and int.Parse accepts any numeric column type. An empty
            // result throws IndexOutOfRangeException at Rows[0], and a NULL ID becomes "", which
            // makes int.Parse throw FormatException.
            oUserInfo.UserInfoID = int.Parse(m_DataTable.Rows[0]["UserInfoID"].ToString());
        }
        /// <summary>
        /// Returns one page chosen by sp_PageUserInfo; whether PageIndex counts from 0 or 1 is
        /// decided by the procedure, and PageUserInfoCon supplies the matching count.
        /// </summary>
        public DataTable PageUserInfo(int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@PageSize", SqlDbType.Int);
            parames[0].Value = PageSize;
            parames[1] = new SqlParameter("@PageIndex", SqlDbType.Int);
            parames[1].Value = PageIndex;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfo", parames);

            return dt;
        }

        /// <summary>
        /// Sends an empty parameter array and returns the cell at row 0, column 0. An empty result
        /// throws at Rows[0], and the (int) cast throws if the procedure returns any type other
        /// than Int32.
        /// </summary>
        public int PageUserInfoCon()
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[0];

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoCon", parames);

            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Returns whatever rows sp_UserInfoSignIn yields for the name and password, leaving the
        /// caller to judge success from the rows. The password is sent exactly as passed in.
        /// </summary>
        public DataTable UserInfoSignIn(string UserName, string Password)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = UserName;
            parames[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parames[1].Value = Password;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UserInfoSignIn", parames);

            return dt;
        }

        /// <summary>
        /// Sends only the ID and the new password, so unlike Update the caller need not load the
        /// other fields first.
        /// </summary>
        public void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;
            parames[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parames[1].Value = Password;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPass", parames);
        }

        /// <summary>
        /// Same single-field pattern as UpdUserInfoPass, for UserPowerID; the returned table is not
        /// kept.
        /// </summary>
        public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
        {
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;
            parames[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[1].Value = UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPower", parames);
        }

        /// <summary>
        /// Email goes as VarChar, so it is sent as non-Unicode text, while UserName parameters
        /// elsewhere use NVarChar.
        /// </summary>
        public void UpdUserInfoEmail(int UserInfoID, string Email)
        {
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;
            parames[1] = new SqlParameter("@Email", SqlDbType.VarChar);
            parames[1].Value = Email;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoEmail", parames);
        }

        /// <summary>
        /// Pages users filtered by UserName and UserPowerID. Pass PageUserInfoSearchUserNameCon the
        /// same two values, so the count describes the same set as the pages.
        /// </summary>
        public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[4];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = UserName;
            parames[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[1].Value = UserPowerID;
            parames[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            parames[2].Value = PageSize;
            parames[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            parames[3].Value = PageIndex;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName", parames);

            return dt;
        }

        /// <summary>
        /// Reads the filtered count from row 0, column 0, with the same cast and empty-result
        /// limits as PageUserInfoCon.
        /// </summary>
        public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[2];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = UserName;
            parames[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[1].Value = UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon", parames);

            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Looks up a user by name and throws a plain Exception when no row comes back;
        /// GetUserInfoIDByName turns that throw into 0.
        /// </summary>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = UserName;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", parames);

            if (m_DataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                // Here the ID comes from the row. UserName is not assigned, so the returned object
                // keeps whatever value a new UserInfo starts with.
                oUserInfo.UserInfoID = (int)m_DataTable.Rows[0]["UserInfoID"];
                oUserInfo.Password = m_DataTable.Rows[0]["Password"].ToString(); ;
                oUserInfo.Email = m_DataTable.Rows[0]["Email"].ToString(); ;
                oUserInfo.UserPowerID = (int)m_DataTable.Rows[0]["UserPowerID"];
                return oUserInfo;
            }
        }

        /// <summary>
        /// Returns the raw table from sp_ListUserInfoByName; no row check is made here, unlike
        /// GetUserInfoByUserName.
        /// </summary>
        public DataTable ListUserInfoByName(string UserName)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[0].Value = UserName;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfoByName", parames);

            return dt;
        }

        /// <summary>
        /// Works like Add but also sends the caller's current UserInfoID. It then overwrites that
        /// ID with the one from the first returned row, with the same parse and empty-result
        /// behaviour as Add.
        /// </summary>
        public void AddUserInfoForTran(ref UserInfo oUserInfo)
        {
            SqlParameter[] parames = new SqlParameter[5];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = oUserInfo.UserInfoID;
            parames[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parames[1].Value = oUserInfo.UserName;
            parames[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            parames[2].Value = oUserInfo.Password;
            parames[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            parames[3].Value = oUserInfo.Email;
            parames[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[4].Value = oUserInfo.UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfoForTran", parames);
            oUserInfo.UserInfoID = int.Parse(m_DataTable.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// Pages users with one UserPowerID; PageUserInfoByPowerCon called with the same
        /// UserPowerID gives the matching count.
        /// </summary>
        public DataTable PageUserInfoByPower(int UserPowerID ,int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[3];
            parames[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[0].Value = UserPowerID;
            parames[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            parames[1].Value = PageSize;
            parames[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            parames[2].Value = PageIndex;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPower", parames);

            return dt;
        }

        public int PageUserInfoByPowerCon(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parames[0].Value = UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon", parames);

            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Being static, this needs no instance. It runs the same sp_GetUserInfo as UserInfo(int)
        /// but returns an empty string for an unknown ID instead of throwing.
        /// </summary>
        public static string GetUserNameByID(int UserInfoID)
        {
            SqlParameter[] parames = new SqlParameter[1];
            parames[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parames[0].Value = UserInfoID;

            Obtetro.SiteStats.HelperCode.SqlHelper DBhelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable m_DataTable = DBhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parames);

            if (m_DataTable.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                // A NULL UserName also converts to "", so callers cannot tell it apart from a
                // missing user.
                return m_DataTable.Rows[0]["UserName"].ToString();
            }
        }

        /// <summary>
        /// The catch takes every exception, so a database or configuration failure also returns 0,
        /// and that is indistinguishable from a name that was not found.
        /// </summary>
        public static int GetUserInfoIDByName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();
            UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                oUserInfo = oUserInfoCollection.GetUserInfoByUserName(UserName);
                return oUserInfo.UserInfoID;
            }
            catch
            {
                return 0;
            }
        }
    }
}
