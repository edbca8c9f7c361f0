/*
 * Reads and writes records that tie a WebItemID, a UserInfoID and a UserPowerID, using one stored
 * procedure per operation. Each method builds its own SqlParameter array, creates a SqlHelper and
 * runs the procedure on the MainBaseConn connection string, so instances keep no state.
 * Single-record reads copy the first returned row onto a UserItemPower object. List and page reads
 * return the DataTable as it comes back. Add writes the generated key onto the passed object so
 * later Update or Delete calls can use it.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.SysCode
{
    /// <summary>
    /// 注：后台时时从数据库中读数据不使用缓存和控件编辑的形式
    /// </summary>
    public class UserItemPowerCollection
    {
        public UserItemPowerCollection()
        {
        }

        /// <summary>
        /// 获取栏目权限，指定编号，获取详细信息
        /// </summary>
        public UserItemPower UserItemPower(int UserItemPowerID)
        {
            // A missing row throws a plain Exception with no message, so callers that may pass an
            // absent key must catch it. UserPowerToolCollection.UserPowerTool returns an object
            // instead in that case.
            UserItemPower oUserItemPower = new UserItemPower();

            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
            parameters[0].Value = UserItemPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Only the first row is read, even if the procedure returns more.
            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserItemPower", parameters);

            if (dt.Rows.Count == 0)
            {
                //表示没有满足条件的记录，
                throw new Exception();

            }
            // The direct casts need non-null int columns. UserItemPowerID is set from the argument.
            oUserItemPower.UserItemPowerID = UserItemPowerID;
            oUserItemPower.WebItemID = (int)dt.Rows[0]["WebItemID"];
            oUserItemPower.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
            oUserItemPower.UserPowerID = (int)dt.Rows[0]["UserPowerID"];

            return oUserItemPower;

        }

        /// <summary>
		/// 新增一个栏目权限
		///通过引用来实现,把实例中的属性记录保存到数据库中
		/// </summary>
		public void Add(ref UserItemPower oUserItemPower)
        {
            // No key is sent. The procedure must return a row with a UserItemPowerID column for
            // the assignment below.
            SqlParameter[] parameters = new SqlParameter[3];
            parameters[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            parameters[0].Value = oUserItemPower.WebItemID;
            parameters[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[1].Value = oUserItemPower.UserInfoID;
            parameters[2] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[2].Value = oUserItemPower.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserItemPower", parameters);

            // The key is parsed from its string form, so any integer column type works. An empty
            // result throws before this line, leaving the object's key unchanged.
            oUserItemPower.UserItemPowerID = int.Parse(dt.Rows[0]["UserItemPowerID"].ToString());

        }

        /// <summary>
        /// 更新一个栏目权限
        /// 通过不引用来实现,把实例中的属性记录写到数据库中
        /// </summary>
        public void Update(UserItemPower oUserItemPower)
        {
            // All four values are sent as they stand, so fill every property, for example by
            // loading the record with UserItemPower, before changing one.
            SqlParameter[] parameters = new SqlParameter[4];
            parameters[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
            parameters[0].Value = oUserItemPower.UserItemPowerID;
            parameters[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
            parameters[1].Value = oUserItemPower.WebItemID;
            parameters[2] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[2].Value = oUserItemPower.UserInfoID;
            parameters[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[3].Value = oUserItemPower.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();

            // The returned table is never read.
            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower", parameters);

        }

        /// <summary>
        /// 删除栏目权限
        /// </summary>
        public void Delete(int UserItemPowerID)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
            parameters[0].Value = UserItemPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Any result of ExecuteNonQuery is discarded, so the caller does not learn whether a
            // row matched.
            oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserItemPower", parameters);

        }

        /// <summary>
        /// 获取所有的栏目权限
        /// </summary>
        /// <returns></returns>
        public DataTable UserItemPowers()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            // No parameters are passed and nothing is cached, so each call queries the full list
            // again.
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPower");

            return dt;
        }

        //按照一定的权限更新
        public void UpdUserItemPower(int WebItemID, int UserInfoID, int UserPowerID)
        {
            // Runs the same sp_UpdUserItemPower as Update but without @UserItemPowerID. The
            // procedure alone decides which record these three values address.
            SqlParameter[] parameters = new SqlParameter[3];
            parameters[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            parameters[0].Value = WebItemID;
            parameters[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[1].Value = UserInfoID;
            parameters[2] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[2].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower", parameters);
           
        }

        /// <summary>
        /// 按职务分页获取栏目权限
        /// </summary>
        /// <param name="UserPowerID">职务编号</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">当前页序号</param>
        /// <returns></returns>
        public DataTable PageUserItemPowerByPower(int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[3];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = UserPowerID;
            parameters[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            parameters[1].Value = PageSize;
            parameters[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            // The procedure does the paging and defines whether PageIndex starts at 0 or 1; both
            // values pass through unchecked.
            parameters[2].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPower", parameters);

            return dt;
        }

        /// <summary>
        /// 按职务获取栏目权限的记录数
        /// </summary>
        /// <param name="UserPowerID">职务编号</param>
        /// <returns></returns>
        public int PageUserItemPowerByPowerCon(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = UserPowerID;
     
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPowerCon", parameters);

            // The total is the first column of the first row. The unboxing cast needs an int
            // column and at least one row, so a bigint count or an empty result throws.
            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// 按用户获取当前用户拥有的所有栏目权限
        /// </summary>
        /// <param name="UserInfoID"></param>
        public DataTable ListUserItemPowerByUser(int UserInfoID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[0].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            // The table is returned as is. An empty table is a normal result, so callers test
            // Rows.Count.
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUser", parameters);


            return dt;
        }
		
		/// <summary>
        /// 按用户获取当前用户在指定栏目的权限
        /// </summary>
		/// <param name="WebItemID"></param>
        /// <param name="UserInfoID"></param>
        public DataTable ListUserItemPowerByUserItem(int WebItemID,int UserInfoID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[2];
			parameters[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            parameters[0].Value = WebItemID;
			parameters[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[1].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Callers test Rows.Count to see whether the user has any entry for this item; rows
            // arrive in whatever order the procedure returns.
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUserItem", parameters);


            return dt;
        }
		
    }
}
