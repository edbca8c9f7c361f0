/*
 * Performs reads and writes of user power tool records, each method making one stored procedure
 * call on the MainBaseConn connection through a new SqlHelper and keeping no state between calls.
 * The lookup by id returns an empty object when nothing matches, while the lookup by UserPowerID
 * and ToolTypeID throws, so callers must handle a miss differently for each. Add writes the
 * generated id back into the caller's object, and the list methods return the DataTable as the
 * procedure built it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.Help.SysCode
{

	public class UserPowerToolCollection
	{
		public UserPowerToolCollection()
		{
		}

		/// <summary>
		/// When no row matches, this returns a new, empty UserPowerTool rather than null or an
		/// exception. When a row matches, its UserPowerToolID is set to the requested id.
		/// </summary>
		public UserPowerTool UserPowerTool(int UserPowerToolID)
		{
			UserPowerTool oUserPowerTool = new UserPowerTool();

			SqlParameter[] param = new SqlParameter[1];
			param[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int );
			param[0].Value = UserPowerToolID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPowerTool",param);

			if ( oDataTable.Rows.Count == 0 )
				return oUserPowerTool;

			oUserPowerTool.UserPowerToolID = UserPowerToolID;
			// The (int) and (string) casts throw InvalidCastException if a column is NULL or of
			// another type, unlike the ToString reads in SiteFileCollection.
			oUserPowerTool.UserPowerID = (int)oDataTable.Rows[0]["UserPowerID"];
			oUserPowerTool.ToolID = (string)oDataTable.Rows[0]["ToolID"];
			oUserPowerTool.ToolTypeID = (int)oDataTable.Rows[0]["ToolTypeID"];

			return oUserPowerTool;
		}

		/// <summary>
		/// Expects sp_AddUserPowerTool to return a UserPowerToolID column; its string form is
		/// parsed into the passed object, and an empty result throws on Rows[0].
		/// </summary>
		public void Add(ref UserPowerTool oUserPowerTool)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] =new SqlParameter("@UserPowerID",SqlDbType.Int );
			param[0].Value = oUserPowerTool.UserPowerID;
			param[1] =new SqlParameter("@ToolID",SqlDbType.VarChar );
			param[1].Value = oUserPowerTool.ToolID;
			param[2] =new SqlParameter("@ToolTypeID",SqlDbType.Int );
			param[2].Value = oUserPowerTool.ToolTypeID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddUserPowerTool",param);

			oUserPowerTool.UserPowerToolID = Int32.Parse(oDataTable.Rows[0]["UserPowerToolID"].ToString());

		}	

		/// <summary>
		/// Sends all four fields, including unchanged ones; any table returned by
		/// sp_UpdUserPowerTool is ignored.
		/// </summary>
		public void Update(UserPowerTool oUserPowerTool)
		{
			SqlParameter[] param = new SqlParameter[4];
			param[0] =new SqlParameter("@UserPowerToolID",SqlDbType.Int );
			param[0].Value = oUserPowerTool.UserPowerToolID;
			param[1] =new SqlParameter("@UserPowerID",SqlDbType.Int );
			param[1].Value = oUserPowerTool.UserPowerID;
			param[2] =new SqlParameter("@ToolID",SqlDbType.VarChar );
			param[2].Value = oUserPowerTool.ToolID;
			param[3] =new SqlParameter("@ToolTypeID",SqlDbType.Int );
			param[3].Value = oUserPowerTool.ToolTypeID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserPowerTool",param);

		}	

		public void Delete(int UserPowerToolID)
		{
			SqlParameter[] param = new SqlParameter[1];
			param[0] =new SqlParameter("@UserPowerToolID",SqlDbType.Int );
			param[0].Value = UserPowerToolID;

			SqlHelper oSqlHelper = new SqlHelper();
			// ExecuteNonQuery is enough here because nothing is read back.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserPowerTool",param);
		}

		public DataTable UserPowerTools()
		{
			DataTable oDataTable = null;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserPowerTool");
			return oDataTable;
		}

		/// <summary>
		/// Throws a bare Exception when no row matches. Only UserPowerToolID and ToolID are filled
		/// from the row; UserPowerID and ToolTypeID on the result are not copied from the
		/// arguments, so they keep whatever a new UserPowerTool holds.
		/// </summary>
		public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID , int ToolTypeID)
		{
			UserPowerTool oUserPowerTool = new UserPowerTool();

			SqlParameter[] param = new SqlParameter[2];
			param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int );
			param[0].Value = UserPowerID;
			param[1] = new SqlParameter("@ToolTypeID",SqlDbType.Int );
			param[1].Value = ToolTypeID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPowerToolByUserPower",param);

			if ( oDataTable.Rows.Count == 0 )
				throw new Exception();

			oUserPowerTool.UserPowerToolID = (int)oDataTable.Rows[0]["UserPowerToolID"];
			oUserPowerTool.ToolID = (string)oDataTable.Rows[0]["ToolID"];

			return oUserPowerTool;
		}

		/// <summary>
		/// Filters by UserPowerID alone, so rows for every ToolTypeID come back, whereas
		/// GetUserPowerToolByUserPower narrows by tool type and reads a single row.
		/// </summary>
		public DataTable ListUserPowerToolByUserPower(int UserPowerID )
		{
			DataTable oDataTable = null;

			SqlParameter[] param = new SqlParameter[1];
			param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int );
			param[0].Value = UserPowerID;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserPowerToolByUserPower",param);
			return oDataTable;
		}


	}
}
