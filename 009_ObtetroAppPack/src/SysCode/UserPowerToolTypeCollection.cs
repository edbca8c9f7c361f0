/*
 * Reads and writes UserPowerToolType records through stored procedures on the MainBaseConn
 * database. Every call builds its own parameters and SqlHelper, so methods keep no state and need
 * no order. Lookups by key or by UserPowerID return a populated object or throw, and lists return
 * the raw DataTable. Add writes the generated key back through its ref parameter. If MainBaseConn
 * is missing from configuration, the connection-string lookup returns null and each method fails
 * before reaching the database.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode {
	public class UserPowerToolTypeCollection {
		public UserPowerToolTypeCollection() { }

		public UserPowerToolType UserPowerToolType(int UserPowerToolTypeID) {
			UserPowerToolType oUserPowerToolType = new UserPowerToolType();
			SqlParameter[] paras = new SqlParameter[1];
			paras[0] = new SqlParameter("@UserPowerToolTypeID", SqlDbType.Int);
			paras[0].Value = UserPowerToolTypeID;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolType", paras);
			// An unknown key throws a plain Exception with no message.
			if(dt.Rows.Count == 0) { throw new Exception();}
			oUserPowerToolType.UserPowerToolTypeID = UserPowerToolTypeID;
			oUserPowerToolType.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
			// Both casts unbox directly, so a database null or a column of another type throws
			// InvalidCastException; ToolTypeID must come back as character data.
			oUserPowerToolType.ToolTypeID = (string)dt.Rows[0]["ToolTypeID"];
			return oUserPowerToolType;
		}

		public void Add(ref UserPowerToolType oUserPowerToolType) {
			SqlParameter[] paras = new SqlParameter[2];
			paras[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			paras[0].Value = oUserPowerToolType.UserPowerID;
			// ToolTypeID is sent as VarChar with no length set, matching its string type on the
			// object.
			paras[1] = new SqlParameter("@ToolTypeID", SqlDbType.VarChar);
			paras[1].Value = oUserPowerToolType.ToolTypeID;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerToolType", paras);
			// Expects the add procedure to return one row with the new key. ToString then
			// int.Parse accepts any numeric column type, and an empty result throws
			// IndexOutOfRangeException.
			oUserPowerToolType.UserPowerToolTypeID = int.Parse(dt.Rows[0]["UserPowerToolTypeID"].ToString());
		}

		public void Update(UserPowerToolType oUserPowerToolType) {
			SqlParameter[] paras = new SqlParameter[3];
			paras[0] = new SqlParameter("@UserPowerToolTypeID", SqlDbType.Int);
			paras[0].Value = oUserPowerToolType.UserPowerToolTypeID;
			paras[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			paras[1].Value = oUserPowerToolType.UserPowerID;
			paras[2] = new SqlParameter("@ToolTypeID", SqlDbType.VarChar);
			paras[2].Value = oUserPowerToolType.ToolTypeID;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerToolType", paras);
		}

		public void Delete(int UserPowerToolTypeID) {
			SqlParameter[] paras = new SqlParameter[1];
			paras[0] = new SqlParameter("@UserPowerToolTypeID", SqlDbType.Int);
			paras[0].Value = UserPowerToolTypeID;
			SqlHelper sqlH = new SqlHelper();
			sqlH.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerToolType", paras);
		}

		public DataTable UserPowerToolTypes() {
			DataTable dt = null;
			SqlHelper sqlH = new SqlHelper();
			dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolType");
			return dt;
		}

		/// <summary>
		/// Only the first returned row is used, and only UserPowerToolTypeID and ToolTypeID are
		/// filled, so the returned object's UserPowerID stays 0. A caller needing it already holds
		/// the value it passed in.
		/// </summary>
		public UserPowerToolType GetUserPowerToolTypeByUserPowerID(int UserPowerID) {
			UserPowerToolType oUserPowerToolType = new UserPowerToolType();
			SqlParameter[] paras = new SqlParameter[1];
			paras[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			paras[0].Value = UserPowerID;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolTypeByUserPowerID", paras);
			if(dt.Rows.Count == 0) { throw new Exception();}
			oUserPowerToolType.UserPowerToolTypeID = (int)dt.Rows[0]["UserPowerToolTypeID"];
			oUserPowerToolType.ToolTypeID = (string)dt.Rows[0]["ToolTypeID"];
			return oUserPowerToolType;
		}
	}
}
