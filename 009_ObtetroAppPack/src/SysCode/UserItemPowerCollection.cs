/*
 * Reads and writes rows that link a WebItemID, a UserInfoID and a UserPowerID, using the same
 * pattern as the other collections. Each method builds its SqlParameter array, makes a new
 * SqlHelper and runs one stored procedure on the "MainBaseConn" connection string. The key lookup
 * copies the first row, and Add writes the new key back into the caller's object.
 * PageUserItemPowerByPower returns one page of rows, and PageUserItemPowerByPowerCon returns the
 * matching total, so a caller can combine them. For example, a total of 45 with PageSize 20 gives
 * three pages. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using Obtetro.AppPack.HelperCode;


namespace Obtetro.AppPack.SysCode
{
	#region 数据集
	/// <summary>
	/// 数据集
	/// </summary>
	public class UserItemPowerCollection
	{
		#region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserItemPowerCollection()
        {
	    }
		#endregion

		#region 根据Key得到项目
        /// <summary>
        /// 根据Key得到项目
        /// </summary>
		public UserItemPower UserItemPower(int UserItemPowerID)
		{
			// Builds a record from the first row returned for the key. The three columns
			// below are copied, and the key is set from the argument.
			UserItemPower oUserItemPower = new UserItemPower();
	        SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            // The single input is the key; the row is looked up only by it.
            parms[0].Value = UserItemPowerID;
			SqlHelper oSqlHelper = new SqlHelper();
	        DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserItemPower", parms);
	        // Zero rows for the key leads to a plain Exception with no message, not to a null or
	        // empty result.
	        if(oDataTable.Rows.Count == 0)
	        {
			  throw new Exception();
		    }
		    oUserItemPower.UserItemPowerID = UserItemPowerID;
		    // Each cast unboxes an SQL int; a NULL in any of these three columns throws
		    // InvalidCastException.
		    oUserItemPower.WebItemID = (int)oDataTable.Rows[0]["WebItemID"] ;
		    oUserItemPower.UserInfoID = (int)oDataTable.Rows[0]["UserInfoID"] ;
		    oUserItemPower.UserPowerID = (int)oDataTable.Rows[0]["UserPowerID"] ;

		    return oUserItemPower;
		}
		#endregion

		#region 增加项目
        /// <summary>
        /// 增加项目
        /// </summary>
        /// <param name="oUserItemPower">数据Bean</param>
		public void Add(ref UserItemPower oUserItemPower)
		{
			// Three inputs and no key; the key comes back in the result instead.
			SqlParameter[] parms = new SqlParameter[3];
            parms[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
            parms[0].Value = oUserItemPower.WebItemID;
            parms[1] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            parms[1].Value = oUserItemPower.UserInfoID;
            parms[2] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            parms[2].Value = oUserItemPower.UserPowerID;
			
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserItemPower",parms);
			// The first row must have a UserItemPowerID column, and int.Parse on its text accepts
			// any numeric column type. An empty result throws IndexOutOfRangeException and leaves
			// the object's key unchanged.
			oUserItemPower.UserItemPowerID = int.Parse(oDataTable.Rows[0]["UserItemPowerID"].ToString()) ;
  		}
		#endregion

		#region 修改项目
        /// <summary>
        /// 修改项目
        /// </summary>
        /// <param name="oUserItemPower">数据Bean</param>
		public void Update(UserItemPower oUserItemPower)
		{
			// All four fields are sent, so an object with unset members sends 0 for them.
			SqlParameter[] parms = new SqlParameter[4];
            parms[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            parms[0].Value = oUserItemPower.UserItemPowerID;
            parms[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            parms[1].Value = oUserItemPower.WebItemID;
            parms[2] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            parms[2].Value = oUserItemPower.UserInfoID;
            parms[3] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            parms[3].Value = oUserItemPower.UserPowerID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower",parms);
		}
		#endregion

		#region 删除项目
        /// <summary>
        /// 删除项目
        /// </summary>
		public void Delete(int UserItemPowerID)
		{
	        SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            parms[0].Value = UserItemPowerID;
			SqlHelper oSqlHelper = new SqlHelper();
		    // ExecuteNonQuery, because nothing is read back after the delete.
		    oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserItemPower",parms);
 		}
		#endregion

		#region 列出项目
        /// <summary>
        /// 列出项目
        /// </summary>
		public DataTable UserItemPowers()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			// No parameters; the columns and row order are whatever sp_ListUserItemPower returns.
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPower");
			return oDataTable;
  		}
		#endregion

        #region 修改
		/// <summary>
		/// Takes the three values directly instead of an object, and no UserItemPowerID is passed.
		/// </summary>
		public void UpdUserItemPower(int WebItemID, int UserInfoID, int UserPowerID)
		{
			SqlParameter[] parms = new SqlParameter[3];
            parms[0] = new SqlParameter("@WebItemID", System.Data.SqlDbType.Int);
            parms[0].Value = WebItemID;
            parms[1] = new SqlParameter("@UserInfoID", System.Data.SqlDbType.Int);
            parms[1].Value = UserInfoID;
            parms[2] = new SqlParameter("@UserPowerID", System.Data.SqlDbType.Int);
            parms[2].Value = UserPowerID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower",parms);
		}
        #endregion

        #region 分页
		public DataTable PageUserItemPowerByPower(int UserPowerID, int PageSize, int PageIndex)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[3];
            parms[0] = new SqlParameter("@UserPowerID", System.Data.SqlDbType.Int);
            parms[0].Value = UserPowerID;
            parms[1] = new SqlParameter("@PageSize", System.Data.SqlDbType.Int);
            // PageSize and PageIndex are passed as given with no range check, so zero or negative
            // values reach the procedure unchanged.
            parms[1].Value = PageSize;
            parms[2] = new SqlParameter("@PageIndex", System.Data.SqlDbType.Int);
            parms[2].Value = PageIndex;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPower", parms);
			return oDataTable;
		}
        #endregion

        #region 分页记录数
		public int PageUserItemPowerByPowerCon(int UserPowerID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserPowerID", System.Data.SqlDbType.Int);
            parms[0].Value = UserPowerID;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPowerCon", parms);
			// Reads the first cell of the first row as the count. The cell must be an SQL int,
			// since a bigint would not unbox to int. An empty result throws instead of returning
			// 0.
			return (int) oDataTable.Rows[0][0];
		}
        #endregion

        #region 列出项目
        /// <summary>
        /// 列出用户项目
        /// </summary>
		public DataTable ListUserItemPowerByUser(int UserInfoID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserInfoID", System.Data.SqlDbType.Int);
            // Filters by user alone; the next method narrows further by WebItemID.
            parms[0].Value = UserInfoID;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUser", parms);
			return oDataTable;
  		}
		#endregion		
		
		#region 列出项目

        /// <summary>
        /// 列出用户项目
        /// </summary>
		public DataTable ListUserItemPowerByUserItem(int WebItemID, int UserInfoID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@WebItemID", System.Data.SqlDbType.Int);
            // Both values are sent together, so the rows returned are those the procedure picks
            // for this pair.
            parms[0].Value = WebItemID;
            parms[1] = new SqlParameter("@UserInfoID", System.Data.SqlDbType.Int);
            parms[1].Value = UserInfoID;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUserItem", parms);
			return oDataTable;
  		}
		#endregion		
		
	}
	#endregion
}
