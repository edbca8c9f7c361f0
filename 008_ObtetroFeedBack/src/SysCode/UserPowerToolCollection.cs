/*
 * Maps user-power-tool records to and from stored procedures. Each method builds SqlParameters,
 * runs one procedure on MainBaseConn through a fresh SqlHelper, and either returns a table or
 * fills a UserPowerTool from the first row. Nothing is shared between calls. The two single-record
 * lookups differ on a miss: the lookup by ID returns an unfilled object, while the lookup by power
 * and tool type throws.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Obtetro.FeedBack.HelperCode;
using System.Configuration;
namespace Obtetro.FeedBack.SysCode {
	/// <summary>
	/// UserPowerTooll 的摘要说明。
	/// </summary>
	public class UserPowerToolCollection
	{

		public UserPowerToolCollection()
		{
		}

		#region "方法"
	/// <summary>
	/// 取得单条数据
	/// </summary>
	/// <param name="UserPowerToolID"></param>
	/// <returns></returns>
		public UserPowerTool UserPowerTool(int UserPowerToolID)
		{	
			UserPowerTool oUserPowerTool=new UserPowerTool();
			
			SqlParameter[] parms = new SqlParameter[1];

			parms[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
			parms[0].Value = UserPowerToolID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPowerTool",parms);

			// With no row, the object is returned as its parameterless constructor left it,
			// without any error, so callers have to inspect the result rather than catch.
			if( dt.Rows.Count == 0 )
			{
				//找不到指定记录
                
			}
			else
			{
				oUserPowerTool.UserPowerToolID = UserPowerToolID;
				oUserPowerTool.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
				// Cast to string rather than converted with ToString, so a NULL ToolID throws
				// InvalidCastException instead of loading as an empty string.
				oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
				oUserPowerTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
			}	

			return oUserPowerTool;
		}



	/// <summary>
	/// 增加一条记录
	/// </summary>
		public void Add(ref UserPowerTool oUserPowerTool)
		{
			// Three values go in and the database supplies the ID. The ID is read back from the
			// UserPowerToolID column of the first row into the caller's object, and an empty
			// result throws on Rows[0].
			SqlParameter[] parms = new SqlParameter[3];

			
			parms[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			parms[0].Value = oUserPowerTool.UserPowerID;
			
			parms[1] = new SqlParameter("@ToolID",SqlDbType.VarChar);
			parms[1].Value = oUserPowerTool.ToolID;
			
			parms[2] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
			parms[2].Value = oUserPowerTool.ToolTypeID;

			
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,
				"sp_AddUserPowerTool",parms);

            oUserPowerTool.UserPowerToolID = int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());
		}
		
		
		
	/// <summary>
	/// 更新一条记录
	/// </summary>
		public void Update(UserPowerTool oUserPowerTool)
		{
			// All four fields are sent, so the procedure receives every current value of the
			// object.
			SqlParameter[] parms = new SqlParameter[4];			
			
			parms[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
			parms[0].Value = oUserPowerTool.UserPowerToolID;
			
			parms[1] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			parms[1].Value = oUserPowerTool.UserPowerID;
			
			parms[2] = new SqlParameter("@ToolID",SqlDbType.VarChar);
			parms[2].Value = oUserPowerTool.ToolID;
			
			parms[3] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
			parms[3].Value = oUserPowerTool.ToolTypeID;			

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserPowerTool",parms);
		}
		
	
	/// <summary>
	/// 删除一条记录
	/// </summary>
		public void Delete(int UserPowerToolID)
		{
			SqlParameter[] parms = new SqlParameter[1];
			
			parms[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
			parms[0].Value = UserPowerToolID;

			SqlHelper oSqlHelper = new SqlHelper();
			// Nothing is read back, so deleting an ID that does not exist goes unnoticed here.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserPowerTool",parms);
		}

	/// <summary>
	/// 取出所有的数据集合
	/// </summary>
	/// <returns></returns>
		public DataTable UserPowerTools()
		{	
			DataTable dt=null;
			
			SqlHelper oSqlHelper = new SqlHelper();
 			// Every row is returned with no filter or paging.
 			dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserPowerTool");
			
			return dt;
		}

        /// <summary>
        /// Finds the entry for one power and tool type, throwing a plain Exception when none
        /// exists.
        /// </summary>
        public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID, int ToolTypeID)
        {
            UserPowerTool oUserPowerTool = new UserPowerTool();

            SqlParameter[] parms = new SqlParameter[2];

            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;

            parms[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[1].Value = ToolTypeID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower", parms);

            if (dt.Rows.Count == 0)
            {
                //找不到指定记录
                throw new Exception();
            }
            else
            {
                // Only the entry ID and ToolID are filled; UserPowerID and ToolTypeID on the
                // result are set neither from the arguments nor from the row, even though they are
                // the search keys.
                oUserPowerTool.UserPowerToolID = (int)dt.Rows[0]["UserPowerToolID"];
                oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
            }

            return oUserPowerTool;
        }

        /// <summary>
        /// Returns all entries for one power as a table, with no throw when there are none.
        /// </summary>
        public DataTable ListUserPowerToolByUserPower(int UserPowerID)
        {
            DataTable dt = null;

            SqlParameter[] parms = new SqlParameter[1];

            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parms);

            return dt;
        }

        #endregion



    }
}
