/*
 * Maps user item power records, each linking a WebItemID, a UserInfoID and a UserPowerID, between
 * UserItemPower objects and stored procedures called through SqlHelper with the MainBaseConn
 * connection string. Each method builds its own parameters and helper, so no state is shared and
 * calls can run in any order. Add fills in the generated UserItemPowerID, which the single-record
 * lookup, Update and Delete then take. Rows can be listed whole, by user, by user and item, or a
 * page at a time by power with a separate count.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode {
    public class UserItemPowerCollection {
        public UserItemPowerCollection(){
        }


        /// <summary>
        /// Throws a plain Exception with no message when no row matches, so callers must catch it
        /// rather than test for null. The three ID columns are unboxed with direct casts, which
        /// fail on DBNull or non-Int32 values.
        /// </summary>
        public UserItemPower UserItemPower(int UserItemPowerID) {
            UserItemPower oUserItemPower = new UserItemPower();
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            param[0].Value = UserItemPowerID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserItemPower",param);
            if(objTable.Rows.Count == 0){
            	throw new System.Exception();
            }
            oUserItemPower.UserItemPowerID = UserItemPowerID;
            oUserItemPower.WebItemID = (int)objTable.Rows[0]["WebItemID"];
            oUserItemPower.UserInfoID = (int)objTable.Rows[0]["UserInfoID"];
            oUserItemPower.UserPowerID = (int)objTable.Rows[0]["UserPowerID"];
            return oUserItemPower;
        }


        /// <summary>
        /// Reads the new UserItemPowerID from the first returned row through int.Parse of its text.
        /// An empty result throws on Rows[0] and leaves the object's ID unchanged.
        /// </summary>
        public void Add(ref UserItemPower oUserItemPower){
            SqlParameter[] param = new SqlParameter[3];
            
            param[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[0].Value = oUserItemPower.WebItemID;
            param[1] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            param[1].Value = oUserItemPower.UserInfoID;
            param[2] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[2].Value = oUserItemPower.UserPowerID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable=sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddUserItemPower",param);
            oUserItemPower.UserItemPowerID = int.Parse(objTable.Rows[0]["UserItemPowerID"].ToString());
        }


        /// <summary>
        /// Sends all four values as they stand on the object and discards the returned table, so
        /// this method does not report whether any row matched.
        /// </summary>
        public void Update(UserItemPower oUserItemPower) {
            SqlParameter[] param = new SqlParameter[4];
            
            param[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            param[0].Value = oUserItemPower.UserItemPowerID;
            param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[1].Value = oUserItemPower.WebItemID;
            param[2] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            param[2].Value = oUserItemPower.UserInfoID;
            param[3] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[3].Value = oUserItemPower.UserPowerID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable oTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserItemPower",param);
        }


        /// <summary>
        /// Uses ExecuteNonQuery and reads no result, so an ID with no row is not reported here.
        /// </summary>
        public void Delete(int UserItemPowerID) {
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@UserItemPowerID",SqlDbType.Int);
            param[0].Value = UserItemPowerID;
            SqlHelper sqlHelp = new SqlHelper();
            sqlHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserItemPower",param);
        }


        /// <summary>
        /// Returns the table sp_ListUserItemPower yields, with no filter or paging applied here.
        /// </summary>
        public DataTable UserItemPowers() {
            DataTable objTable = null;
            SqlHelper sqlHelp = new SqlHelper();
            objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserItemPower");
            return objTable;
        }


        public void UpdUserItemPower(int WebItemID,int UserInfoID,int UserPowerID) {
            SqlParameter[] param = new SqlParameter[3];
            
            param[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[0].Value = WebItemID;
            param[1] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            param[1].Value = UserInfoID;
            param[2] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[2].Value = UserPowerID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserItemPower",param);
        }


        /// <summary>
        /// UserPowerID, PageSize and PageIndex are passed unchanged, so sp_PageUserItemPowerByPower
        /// alone decides the paging bounds and the base of PageIndex.
        /// </summary>
        public DataTable PageUserItemPowerByPower(int UserPowerID,int PageSize,int PageIndex) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[3];
            
            param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[0].Value = UserPowerID;
            param[1] = new SqlParameter("@PageSize",SqlDbType.Int);
            param[1].Value = PageSize;
            param[2] = new SqlParameter("@PageIndex",SqlDbType.Int);
            param[2].Value = PageIndex;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageUserItemPowerByPower",param);
            return objTable;
        }


        /// <summary>
        /// Returns the total for the same UserPowerID filter, read from the first column of the
        /// first row with a direct int cast. An empty result or a non-Int32 value throws.
        /// </summary>
        public int PageUserItemPowerByPowerCon(int UserPowerID) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[0].Value = UserPowerID;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageUserItemPowerByPowerCon",param);
            return (int)objTable.Rows[0][0];
        }


        /// <summary>
        /// Returns the unpaged rows sp_ListUserItemPowerByUser yields for one UserInfoID. An
        /// unknown user gives whatever the procedure returns, and this method does not check it.
        /// </summary>
        public DataTable ListUserItemPowerByUser(int UserInfoID) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            param[0].Value = UserInfoID;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserItemPowerByUser",param);
            return objTable;
        }


        /// <summary>
        /// Filters by one user and one WebItemID. This method does not check how many rows come
        /// back, so callers should test Rows.Count before indexing.
        /// </summary>
        public DataTable ListUserItemPowerByUserItem(int WebItemID,int UserInfoID) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[2];
            
            param[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[0].Value = WebItemID;
            param[1] = new SqlParameter("@UserInfoID",SqlDbType.Int);
            param[1].Value = UserInfoID;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserItemPowerByUserItem",param);
            return objTable;
        }

    }
}
