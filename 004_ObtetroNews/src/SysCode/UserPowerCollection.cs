/*
 * Reads and writes user permission categories (menus) in the MainBaseConn database through stored
 * procedures. A single row is mapped to a UserPower object, and lists come back as raw DataTables.
 * Each method makes its own parameter array matching the procedure's signature and a new
 * SqlHelper, so calls share no state and can come in any order. Removal has two paths: PreDelete
 * sends an IsDel value for a row, while Delete calls sp_DelUserPower by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
	/// <summary>
	/// 用户权限类CollectionNewsTypeClass    UserPowerCollection
	/// UserPower.cs,Stored procedure file
	/// UserPowerCollection.cs
	///
    /// 描述
	///		UserPowerCollection.cs 操作类
	/// 版本
	///		V1.0
	/// </summary>
	public class UserPowerCollection
	{

	
		/// <summary>
		/// The class holds no fields, so an instance only serves as a handle for the calls and
		/// costs nothing to create.
		/// </summary>
		public UserPowerCollection()
		{
		}

        
		/// <summary>
		/// Get a UserPower
		/// </summary>
		/// <param name="UserPowerID">UserPower ID</param>
		/// <returns></returns>
		public UserPower UserPower(int UserPowerID)
		{
			// A fresh object is built on each call and is returned only if every field reads
			// without error.
			UserPower oUserPower = new UserPower();
			SqlParameter[] SparamList = new SqlParameter[1];
			//@UserPowerID int
			SparamList[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			SparamList[0].Value= UserPowerID;
			SqlHelper oSqlHelper = new SqlHelper();
			// The ID is the only parameter; a missing row ends in a bare Exception below, before
			// any property is set.
			DataTable odt = oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPower",SparamList);
			if( odt.Rows.Count == 0)
				throw new System.Exception() ;
			
			// Set Properties
			oUserPower.UserPowerID = UserPowerID;
			// Unlike the LanPack reader, these are direct casts, so a DBNull in any column throws
			// InvalidCastException instead of becoming an empty string. Each column must hold
			// exactly the matching type, e.g. IsShow must be a bit read as bool.
			oUserPower.PowerName = (string)odt.Rows[0]["PowerName"];
			oUserPower.PowerMemo = (string)odt.Rows[0]["PowerMemo"];
			oUserPower.IsDel = (int)odt.Rows[0]["IsDel"];
			oUserPower.ListOrder = (int)odt.Rows[0]["ListOrder"];
			oUserPower.Icon = (int)odt.Rows[0]["Icon"];
			oUserPower.IsShow = (bool)odt.Rows[0]["IsShow"];
			return oUserPower;
		}

		/// <summary>
		/// 增加权限分类(菜单)
		/// </summary>
		/// <param name="oUserPower"></param>
		public void Add(ref UserPower oUserPower)
		{
			// UserPowerID is sent on insert along with the other six fields; the result table is
			// ignored, so oUserPower comes back unchanged.
			SqlParameter[] SparamList = new SqlParameter[7];

			//@UserPowerID int
			SparamList[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			// Parameter names and SQL types mirror the procedure's signature; a mismatch in a name
			// fails at the database, not here.
			SparamList[0].Value= oUserPower.UserPowerID;
			//@PowerName varchar(50)
			SparamList[1] = new SqlParameter("@PowerName",SqlDbType.VarChar);
			SparamList[1].Value= oUserPower.PowerName;
			//@PowerMemo varchar(50)
			SparamList[2] = new SqlParameter("@PowerMemo",SqlDbType.VarChar);
			SparamList[2].Value= oUserPower.PowerMemo;
			//@IsDel int
			SparamList[3] = new SqlParameter("@IsDel",SqlDbType.Int);
			SparamList[3].Value= oUserPower.IsDel;
			//@ListOrder int
			SparamList[4] = new SqlParameter("@ListOrder",SqlDbType.Int);
			SparamList[4].Value= oUserPower.ListOrder;
			//@Icon int
			SparamList[5] = new SqlParameter("@Icon",SqlDbType.Int);
			SparamList[5].Value= oUserPower.Icon;
			//@IsShow bit
			SparamList[6] = new SqlParameter("@IsShow",SqlDbType.Bit);
			SparamList[6].Value= oUserPower.IsShow;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable odt = oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddUserPower",SparamList);
		}


		/// <summary>
		/// Update a UserPower
		/// </summary>
		/// <param name="oUserPower">UserPower to be update</param>
		public void Update(UserPower oUserPower)
		{
			// All seven fields go out, so a caller changing only some of them should start from an
			// object loaded through UserPower.
			SqlParameter[] SparamList = new SqlParameter[7];

			//@UserPowerID int
			SparamList[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			SparamList[0].Value= oUserPower.UserPowerID;
			//@PowerName varchar(50)
			SparamList[1] = new SqlParameter("@PowerName",SqlDbType.VarChar);
			SparamList[1].Value= oUserPower.PowerName;
			//@PowerMemo varchar(50)
			SparamList[2] = new SqlParameter("@PowerMemo",SqlDbType.VarChar);
			SparamList[2].Value= oUserPower.PowerMemo;
			//@IsDel int
			SparamList[3] = new SqlParameter("@IsDel",SqlDbType.Int);
			SparamList[3].Value= oUserPower.IsDel;
			//@ListOrder int
			SparamList[4] = new SqlParameter("@ListOrder",SqlDbType.Int);
			SparamList[4].Value= oUserPower.ListOrder;
			//@Icon int
			SparamList[5] = new SqlParameter("@Icon",SqlDbType.Int);
			SparamList[5].Value= oUserPower.Icon;
			//@IsShow bit
			SparamList[6] = new SqlParameter("@IsShow",SqlDbType.Bit);
			SparamList[6].Value= oUserPower.IsShow;
			SqlHelper oSqlHelper = new SqlHelper();
			// The result table is dropped; only the procedure's effect matters.
			DataTable odt = oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserPower",SparamList);
		}

		/// <summary>
		/// Delete a UserPower
		/// </summary>
		/// <param name="UserPowerID">已经删除的用户权限分类(菜单)</param>
		public void Delete(int UserPowerID)
		{
			SqlParameter[] SparamList = new SqlParameter[1];
			//@UserPowerID int
			SparamList[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			SparamList[0].Value= UserPowerID;

			SqlHelper oSqlHelper = new SqlHelper();
			// ExecuteNonQuery is used here, while every other write in this class goes through
			// ExecuteDataTable.
			oSqlHelper.ExecuteNonQuery( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserPower",SparamList);
	
		}

        /// <summary>
        /// More L Pre delete
        /// </summary>
        /// <param name="oUserPower"></param>
        public void PreDelete(UserPower oUserPower)
        {
            // Only UserPowerID and IsDel are read from the object, so the other fields may be left
            // unset. IsDel is passed as given, so the caller chooses the value to store.
            SqlParameter[] SparamList = new SqlParameter[2];
            //@UserPowerID int
            SparamList[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            SparamList[0].Value = oUserPower.UserPowerID;
            //@IsDel INT
            SparamList[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            SparamList[1].Value = oUserPower.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable odt = oSqlHelper.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_PreDelUserPower", SparamList);

        }

        /// <summary>
        /// 取出权限分类
        /// </summary>
        /// <returns></returns>
        public DataTable UserPowers()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Rows come back exactly as sp_ListUserPower returns them.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPower"); 
            return dt;
        }

        /// <summary>
        /// 排序，生成一级菜单
        /// </summary>
        /// <param name="UserPowerID"></param>
        /// <returns></returns>
        public DataTable ListUserPowerByOrder(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] SparamList = new SqlParameter[1];
            //@UserPowerID int
            SparamList[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            // The ID is the procedure's only input; the method adds no filtering or sorting of its
            // own.
            SparamList[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListUserPowerByOrder", SparamList);
            return dt;
        }

        /// <summary>
        /// 取出菜单，不显示已删除菜单
        /// </summary>
        /// <returns></returns>
        public DataTable ListUserPowerMgt()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // sp_ListUserPowerMgt takes no parameters, and its table is returned unchanged.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
                                            CommandType.StoredProcedure, 
                                            "sp_ListUserPowerMgt"); 
            return dt;
        }
     }
}
