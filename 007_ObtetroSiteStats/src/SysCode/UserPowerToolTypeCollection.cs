/*
 * Data access for records that link a user power group to a tool type ID string. Each method
 * builds SqlParameters, creates a new SqlHelper and runs one stored procedure against the
 * MainBaseConn connection string. Reads copy the first result row onto a UserPowerToolType, and
 * Add writes the new ID back onto the caller's object. Nothing is cached or kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// 用户组权限可用工具类型集合类
	/// </summary>
	public class UserPowerToolTypeCollection
	{
		public UserPowerToolTypeCollection()
		{
		}

		/// <summary>
		/// Loads one row through sp_GetUserPowerToolType; no row throws a bare Exception.
		/// UserPowerID and ToolTypeID are copied, and the returned object's UserPowerToolTypeID
		/// is set from the argument.
		/// </summary>
		public Obtetro.SiteStats.SysCode.UserPowerToolType UserPowerToolType(int UserPowerToolTypeID)
		{
			
			Obtetro.SiteStats.SysCode.UserPowerToolType oUserPowerToolType = new Obtetro.SiteStats.SysCode.UserPowerToolType();
			
			
			
			SqlParameter[] prams = new SqlParameter[1];
			prams[0] = new SqlParameter("@UserPowerToolTypeID", SqlDbType.Int);
			prams[0].Value = UserPowerToolTypeID;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolType", prams);


			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			else
			{
				oUserPowerToolType.UserPowerToolTypeID = UserPowerToolTypeID;
				// These are direct casts: UserPowerID must be an int and ToolTypeID a string, so a
				// DBNull in either one throws InvalidCastException.
				oUserPowerToolType.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
				oUserPowerToolType.ToolTypeID = (string)dt.Rows[0]["ToolTypeID"];
			}
			return oUserPowerToolType;
		}

		/// <summary>
		/// Inserts without an ID. The first returned row must carry UserPowerToolTypeID, which is
		/// parsed into the passed object. An empty result throws on Rows[0].
		/// </summary>
		public void Add(ref Obtetro.SiteStats.SysCode.UserPowerToolType oUserPowerToolType)
		{
			SqlParameter[] prams = new SqlParameter[2];
			
			prams[0] = new SqlParameter("@UserPowerID",SqlDbType.Int );
			prams[0].Value = oUserPowerToolType.UserPowerID;
			
			prams[1] = new SqlParameter("@ToolTypeID",SqlDbType.VarChar );
			prams[1].Value = oUserPowerToolType.ToolTypeID;
			
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerToolType", prams);

// Parsing the text form accepts whatever integer column type the procedure returns.
oUserPowerToolType.UserPowerToolTypeID = int.Parse(dt.Rows[0]["UserPowerToolTypeID"].ToString());
		}

		
		/// <summary>
		/// Writes all three fields, keyed by UserPowerToolTypeID; the returned table is not read.
		/// </summary>
		public void Update(Obtetro.SiteStats.SysCode.UserPowerToolType oUserPowerToolType)
		{
			
			SqlParameter[] prams = new SqlParameter[3];
			
			prams[0] = new SqlParameter("@UserPowerToolTypeID",SqlDbType.Int );
			prams[0].Value = oUserPowerToolType.UserPowerToolTypeID;
			
			prams[1] = new SqlParameter("@UserPowerID",SqlDbType.Int );
			prams[1].Value = oUserPowerToolType.UserPowerID;
			
			prams[2] = new SqlParameter("@ToolTypeID",SqlDbType.VarChar );
			prams[2].Value = oUserPowerToolType.ToolTypeID;
			
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerToolType", prams);
		}

		/// <summary>
		/// Removes the row by ID with ExecuteNonQuery through sp_DelUserPowerToolType.
		/// </summary>
		public void Delete(int UserPowerToolTypeID)
		{
			SqlParameter[] prams = new SqlParameter[1];
			prams[0] = new SqlParameter("@UserPowerToolTypeID", SqlDbType.Int);
			prams[0].Value = UserPowerToolTypeID;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerToolType", prams);
		}

		/// <summary>
		/// Returns the unfiltered list from sp_ListUserPowerToolType as the procedure shapes it.
		/// </summary>
		public DataTable UserPowerToolTypes()
		{
            DataTable dt = null;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolType");
            return dt;
        }

        /// <summary>
        /// Looks up by group rather than by record ID and keeps only the first row. UserPowerID is
        /// not copied onto the result, so it stays at its default of 0 even though the caller
        /// passed the real value.
        /// </summary>
        public UserPowerToolType GetUserPowerToolTypeByUserPowerID(int UserPowerID)
        {

            Obtetro.SiteStats.SysCode.UserPowerToolType oUserPowerToolType = new Obtetro.SiteStats.SysCode.UserPowerToolType();



            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            prams[0].Value = UserPowerID;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolTypeByUserPowerID", prams);


            if (dt.Rows.Count == 0)
            {
                // A group with no row throws a plain Exception, so callers that may meet such
                // groups have to catch it.
                throw new Exception();
            }
            else
            {
                oUserPowerToolType.UserPowerToolTypeID = (int)dt.Rows[0]["UserPowerToolTypeID"];
                // ToolTypeID is cast straight to string, so a DBNull value throws
                // InvalidCastException.
                oUserPowerToolType.ToolTypeID = (string)dt.Rows[0]["ToolTypeID"];
            }
            return oUserPowerToolType;
        }
	}
}
