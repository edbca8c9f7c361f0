/*
 * Provides data access for user accounts: single lookups, paged and filtered lists with matching
 * totals, a sign-in query, and inserts, updates and deletes. Each call runs one stored procedure
 * against the MainBaseConn connection through a new SqlHelper. Records come back either as a
 * UserInfo filled from the first result row or as a raw DataTable. Each paged list has a companion
 * ...Con method whose count comes from the first cell, so a caller can size its pager. Two static
 * helpers soften failure: GetUserNameByID returns an empty string and GetUserInfoIDByName returns
 * 0 instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration; //连接字符串
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// UserInfoCollection 得到用户信息列表的类
    /// </summary>
    public class UserInfoCollection
    {
        public UserInfoCollection()
        {
        }
        /// <summary>
        /// 取得客户
        /// </summary>
        /// <param name="UserInfoID">客户的编号</param>
        /// <returns>客户</returns>
        public UserInfo UserInfo(int UserInfoID)
        {
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int)  
                               };
            parm[0].Value = UserInfoID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parm);
           
            //没有查询到则报错
            if (dt.Rows.Count == 0)
            {
                // An unknown ID throws rather than returning a half-filled object; GetUserNameByID
                // queries the same procedure but returns an empty string instead.
                throw new Exception();
            }
            else
            {
                oUserInfo.UserInfoID = UserInfoID;
                // ToString turns a NULL column (DBNull) into an empty string, so these three text
                // fields never fail on NULL, while the direct int cast on UserPowerID needs a
                // non-null int column.
                oUserInfo.UserName = dt.Rows[0]["UserName"].ToString();
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            }

            return oUserInfo;
        }
        /// <summary>
        /// 取得所有的客户列表
        /// </summary>
        /// <returns>客户列表</returns>
        public DataTable UserInfos()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Returns every user in one table with no paging; PageUserInfo together with
            // PageUserInfoCon gives one page at a time.
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfo");
            return oDataTable;
        }
        /// <summary>
        /// 把客户内容保存到服务器上
        /// </summary>
        /// <param name="oUserInfo">客户</param>
        public void Update(UserInfo oUserInfo)
        {
            // The whole record, key included, is sent, so the object should come fully populated,
            // for instance from UserInfo(id); UpdUserInfoPass, UpdUserInfoPower and
            // UpdUserInfoEmail send only the key and one field.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int),
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@Password",SqlDbType.VarChar),
                                   new SqlParameter("@Email",SqlDbType.VarChar),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int)  
                               };
            parm[0].Value = oUserInfo.UserInfoID;
            parm[1].Value = oUserInfo.UserName;
            parm[2].Value = oUserInfo.Password;
            parm[3].Value = oUserInfo.Email;
            parm[4].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfo", parm);
        }
        /// <summary>
        /// 把客户从服务器上删除
        /// </summary>
        /// <param name="UserInfoID">客户</param>
        public void Delete(int UserInfoID)
        {
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int)  
                               };
            parm[0].Value = UserInfoID;
            SqlHelper oSqlHelper = new SqlHelper();
            // ExecuteNonQuery is used because no result is read, so deleting an unknown ID is not
            // reported back.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserInfo", parm);
        }
        /// <summary>
        /// 增加客户
        /// </summary>
        /// <param name="oUserInfo">客户数据</param>
        public void Add(ref UserInfo oUserInfo)
        {
            // The key is not sent; sp_AddUserInfo produces it and returns it in its result.
            // UserName goes as NVarChar so non-ASCII names keep their characters, while Password
            // and Email use VarChar.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@Password",SqlDbType.VarChar),
                                   new SqlParameter("@Email",SqlDbType.VarChar),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int)  
                               };
            parm[0].Value = oUserInfo.UserName;
            parm[1].Value = oUserInfo.Password;
            parm[2].Value = oUserInfo.Email;
            parm[3].Value = oUserInfo.UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfo", parm);
            // Writes the new key back through the ref argument. ToString plus Int32.Parse accept
            // an int or bigint column, e.g. 17 becomes "17" and then 17. If the procedure returns
            // no row, Rows[0] throws and the object is left unchanged.
            oUserInfo.UserInfoID = Int32.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// 用户列表分页
        /// </summary>
        /// <returns></returns>
        public DataTable PageUserInfo(int PageSize, int PageIndex)
        {
            // PageSize and PageIndex are passed through as given and the procedure decides which
            // rows form the page. PageUserInfoCon supplies the total behind these pages, e.g. 45
            // users at PageSize 10 need 5 pages, the last holding 5.
            DataTable oDataTable = null;
            SqlParameter[] parm ={
                                
                                   new SqlParameter("@PageSize",SqlDbType.Int),
                                   new SqlParameter("@PageIndex",SqlDbType.Int)  
                               };
            parm[0].Value = PageSize;
            parm[1].Value = PageIndex;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfo", parm);
            return oDataTable;
        }

        /// <summary>
        /// 用户列表总条数
        /// </summary>
        /// <returns></returns>
        public int PageUserInfoCon()
        {
            DataTable oDataTable = null;
            // An empty parameter array is passed because the count procedure takes no arguments.
            SqlParameter[] parm ={
                               };
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoCon", parm);
            // The count is the first column of the first row, unboxed with a direct cast, so the
            // procedure must return exactly an int; a bigint value would make the cast throw.
            return (int)oDataTable.Rows[0][0];
        }

        /// <summary>
        /// 用户登陆验证
        /// </summary>
        /// <returns></returns>
        public DataTable UserInfoSignIn(string UserName, string Password)
        {
            // No row check is made here; the returned table, possibly empty, is all the caller
            // gets for deciding whether the name and password were accepted.
            DataTable oDataTable = null;
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@Password",SqlDbType.VarChar)  
                               };
            parm[0].Value = UserName;
            parm[1].Value = Password;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UserInfoSignIn", parm);
            return oDataTable;
        }

        /// <summary>
        /// 更改用户密码
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="Password">用户密码</param>
        public void UpdUserInfoPass(int UserInfoID, string Password)
        {
            // Sends only the key and the new password, so the rest of the record need not be
            // loaded first.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int),
                                   new SqlParameter("@Password",SqlDbType.VarChar)  
                               };
            parm[0].Value = UserInfoID;
            parm[1].Value = Password;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPass", parm);
        }

        /// <summary>
        /// 更改用户权限
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="UserPowerID">用户权限</param>
        public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
        {
            // Same shape as UpdUserInfoPass, carrying only the key and the new UserPowerID.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int)  
                               };
            parm[0].Value = UserInfoID;
            parm[1].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPower", parm);
        }
        /// <summary>
        /// 更改用户邮箱
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="Email">用户邮箱</param>
        public void UpdUserInfoEmail(int UserInfoID, string Email)
        {
            // Key and new Email only; Email goes as VarChar, as in Add and Update.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int),
                                   new SqlParameter("@Email",SqlDbType.VarChar)  
                               };
            parm[0].Value = UserInfoID;
            parm[1].Value = Email;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoEmail", parm);
        }

        /// <summary>
        /// 用户名搜索列表分页
        /// </summary>
        /// <returns></returns>
        public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
        {
            // Pass the same UserName and UserPowerID filters to PageUserInfoSearchUserNameCon so
            // that its total matches the rows paged through here.
            DataTable oDataTable = null;
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int),
                                   new SqlParameter("@PageSize",SqlDbType.Int),
                                   new SqlParameter("@PageIndex",SqlDbType.Int)  
                               };
            parm[0].Value = UserName;
            parm[1].Value = UserPowerID;
            parm[2].Value = PageSize;
            parm[3].Value = PageIndex;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName", parm);
            return oDataTable;
        }

        /// <summary>
        /// 用户名搜索列表总条数
        /// </summary>
        /// <returns></returns>
        public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
        {
            DataTable oDataTable = null;
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int)
                               };
            parm[0].Value = UserName;
            parm[1].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon", parm);
            // As in PageUserInfoCon, the total is read from the first cell and must be an int.
            return (int)oDataTable.Rows[0][0];
        }

        /// <summary>
        /// 根据用户名查找ID,权限,email，密码
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns></returns>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            // UserName is never assigned on the result, so the returned object carries only the
            // ID, password, email and power; the caller already holds the name it searched by.
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar)
                               };
            parm[0].Value = UserName;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", parm);

            //没有查询到则报错
            if (dt.Rows.Count == 0)
            {
                // An unknown name throws; GetUserInfoIDByName relies on this to return 0.
                throw new Exception();
            }
            else
            {
                // UserInfoID and UserPowerID are unboxed directly and need non-null int columns,
                // while the text fields go through ToString and read NULL as an empty string.
                oUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            }
            return oUserInfo;
        }

        /// <summary>
        /// 根据用户名取得用户列表
        /// </summary>
        /// <returns>客户列表</returns>
        public DataTable ListUserInfoByName(string UserName)
        {
            DataTable oDataTable = null;
            SqlParameter[] parm ={
                                   new SqlParameter("@UserName",SqlDbType.NVarChar)
                               };
            // The rows come back as a table rather than a single UserInfo, and no row check is
            // made, so unlike GetUserInfoByUserName nothing is thrown when no user matches.
            parm[0].Value = UserName;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfoByName", parm);
            return oDataTable;
        }

        /// <summary>
        /// 增加事务独享的客户,仅为自动更新用户列表提供
        /// </summary>
        /// <param name="oUserInfo">客户数据</param>
        public void AddUserInfoForTran(ref UserInfo oUserInfo)
        {
            // Unlike Add, the caller's UserInfoID is sent along with the other fields, and the key
            // returned by sp_AddUserInfoForTran then overwrites it through the ref argument.
            SqlParameter[] parm ={
								   new SqlParameter("@UserInfoID",SqlDbType.Int),
                                   new SqlParameter("@UserName",SqlDbType.NVarChar),
                                   new SqlParameter("@Password",SqlDbType.VarChar),
                                   new SqlParameter("@Email",SqlDbType.VarChar),
                                   new SqlParameter("@UserPowerID",SqlDbType.Int)  
                               };
			parm[0].Value = oUserInfo.UserInfoID;
            parm[1].Value = oUserInfo.UserName;
            parm[2].Value = oUserInfo.Password;
            parm[3].Value = oUserInfo.Email;
            parm[4].Value = oUserInfo.UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfoForTran", parm);
            oUserInfo.UserInfoID = Int32.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }


        /// <summary>
        /// 根据用户权限列表分页
        /// </summary>
        /// <returns></returns>
        public DataTable PageUserInfoByPower(int UserPowerID, int PageSize, int PageIndex)
        {
            // Call PageUserInfoByPowerCon with the same UserPowerID to get the total behind these
            // pages.
            DataTable oDataTable = null;
            SqlParameter[] parm ={
        						   new SqlParameter("@UserPowerID",SqlDbType.Int),
                                   new SqlParameter("@PageSize",SqlDbType.Int),
                                   new SqlParameter("@PageIndex",SqlDbType.Int)  
                               };

            parm[0].Value = UserPowerID;
            parm[1].Value = PageSize;
            parm[2].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPower", parm);
            return oDataTable;
        }

        /// <summary>
        /// 根据用户权限列表总条数
        /// </summary>
        /// <returns></returns>
        public int PageUserInfoByPowerCon(int UserPowerID)
        {
            DataTable oDataTable = null;
            SqlParameter[] parm ={
        						   new SqlParameter("@UserPowerID",SqlDbType.Int)  
                               };
            parm[0].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon", parm);
            return (int)oDataTable.Rows[0][0];
        }

        /// <summary>
        /// 根据用户ID获取用户名
        /// </summary>
        /// <returns></returns>
        public static string GetUserNameByID(int UserInfoID)
        {
            // Static, so callers need no instance; it reuses sp_GetUserInfo but reads only
            // UserName.
            SqlParameter[] parm ={
                                   new SqlParameter("@UserInfoID",SqlDbType.Int)  
                               };
            parm[0].Value = UserInfoID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", parm);

            //没有查询到则返回空
            if (dt.Rows.Count == 0)
            {
                // An unknown ID returns an empty string instead of throwing, so callers treat ""
                // as not found.
                return "";
            }
            else
            {
                return dt.Rows[0]["UserName"].ToString();
            }
        }
        /// <summary>
        /// 根据用户名获取用户ID
        /// </summary>
        /// <returns></returns>
        public static int GetUserInfoIDByName(string UserName)
        {
            // Creates its own instance so it can call GetUserInfoByUserName from a static context.
            UserInfo oUserInfo = new UserInfo();
            UserInfoCollection collectionUserInfo = new UserInfoCollection();
            try
            {
                oUserInfo = collectionUserInfo.GetUserInfoByUserName(UserName);
                return oUserInfo.UserInfoID;
            }
            catch
            {
                // Any exception, whether the name is unknown or the query itself fails, becomes 0,
                // so a zero result only means no ID could be obtained.
                return 0;
            }
        }
    }
}
