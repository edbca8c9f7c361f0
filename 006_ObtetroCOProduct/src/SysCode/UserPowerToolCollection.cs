/*
 * Reads and writes UserPowerTool rows through stored procedures on the "MainBaseConn" connection
 * string. Each call builds positional parameters and runs one procedure with a new SqlHelper. The
 * two single-row lookups differ on a miss: lookup by ID returns a default object, while lookup by
 * UserPowerID and ToolTypeID throws. Add writes the generated key back into the caller's object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.COProduct.HelperCode;
namespace Obtetro.COProduct.SysCode
{
	public class UserPowerToolCollection
	{
		public UserPowerToolCollection()
		{
		}
		/// <summary>
		/// ToolID is unboxed with a string cast, so a DBNull in that column throws
		/// InvalidCastException rather than yielding null.
		/// </summary>
		public UserPowerTool UserPowerTool(int UserPowerToolID)
		{
			UserPowerTool oUserPowerTool = new UserPowerTool();
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerToolID", SqlDbType.Int)
			};
			parameters[0].Value = UserPowerToolID;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerTool", parameters);
			// An unknown ID does not throw: the object comes back with default field values (0 and
			// null). On a hit, UserPowerToolID is set from the argument.
			if (dt.Rows.Count == 0)
			{
			}
			else
			{
				oUserPowerTool.UserPowerToolID = UserPowerToolID;
				oUserPowerTool.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
				oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
				oUserPowerTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
			}
			return oUserPowerTool;
		}
		/// <summary>
		/// Inserts UserPowerID, ToolID and ToolTypeID, then parses the new key from the first
		/// result row into UserPowerToolID. If no row comes back, Rows[0] throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void Add(ref UserPowerTool oUserPowerTool)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerID", SqlDbType.Int),
				new SqlParameter("@ToolID", SqlDbType.VarChar),
				new SqlParameter("@ToolTypeID", SqlDbType.Int)
			};
			parameters[0].Value = oUserPowerTool.UserPowerID;
			parameters[1].Value = oUserPowerTool.ToolID;
			parameters[2].Value = oUserPowerTool.ToolTypeID;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerTool", parameters);
			oUserPowerTool.UserPowerToolID = int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());
		}
		/// <summary>
		/// Rewrites all three data fields for the row named by UserPowerToolID.
		/// </summary>
		public void Update(UserPowerTool oUserPowerTool)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerToolID", SqlDbType.Int),
				new SqlParameter("@UserPowerID", SqlDbType.Int),
				new SqlParameter("@ToolID", SqlDbType.VarChar),
				new SqlParameter("@ToolTypeID", SqlDbType.Int)
			};
			parameters[0].Value = oUserPowerTool.UserPowerToolID;
			parameters[1].Value = oUserPowerTool.UserPowerID;
			parameters[2].Value = oUserPowerTool.ToolID;
			parameters[3].Value = oUserPowerTool.ToolTypeID;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerTool", parameters);
		}
		/// <summary>
		/// Deletes by ID through ExecuteNonQuery, so nothing is read back.
		/// </summary>
		public void Delete(int UserPowerToolID)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerToolID", SqlDbType.Int)
			};
			parameters[0].Value = UserPowerToolID;
			SqlHelper mySqlHelper = new SqlHelper();
			mySqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerTool", parameters);
		}
		public DataTable UserPowerTools()
		{
			DataTable dt = null;
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerTool");
			return dt;
		}
		/// <summary>
		/// Looks up a row by the pair of UserPowerID and ToolTypeID and throws a bare Exception
		/// when none matches. Only UserPowerToolID and ToolID are filled; UserPowerID and
		/// ToolTypeID keep their defaults of 0 rather than being copied from the arguments.
		/// </summary>
		public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID, int ToolTypeID)
		{
			UserPowerTool oUserPowerTool = new UserPowerTool();
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerID", SqlDbType.Int),
				new SqlParameter("@ToolTypeID", SqlDbType.Int)
			};
			parameters[0].Value = UserPowerID;
			parameters[1].Value = ToolTypeID;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower", parameters);
			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			// If the procedure returns several rows, only the first one is used.
			oUserPowerTool.UserPowerToolID = (int)dt.Rows[0]["UserPowerToolID"];
			oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
			return oUserPowerTool;
		}
		/// <summary>
		/// Returns the rows for one UserPowerID without checking the count, so an empty table is a
		/// valid result here.
		/// </summary>
		public DataTable ListUserPowerToolByUserPower(int UserPowerID)
		{
			DataTable dt = null;
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};
			parameters[0].Value = UserPowerID;
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parameters);
			return dt;
		}
	}
}
