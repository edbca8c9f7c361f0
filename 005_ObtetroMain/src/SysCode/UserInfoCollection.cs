/*
 * Every method opens a new SqlHelper, reads the "MainBaseConn" connection string from
 * configuration and runs one stored procedure with typed parameters. Nothing is kept between
 * calls, so the methods can be called in any order. Single-record reads copy the first returned
 * row into a UserInfo and throw when no row comes back. List and page methods return the DataTable
 * as the procedure produced it, and count methods read the first cell of the first row. Add and
 * AddUserInfoForTran write the key the database returns back into the caller's object, and the two
 * static helpers turn a missing user into "" or 0 instead of an exception.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data;
using Obtetro.Main.HelperCode;
using System.Configuration;
/// <summary>
/// 用户操作逻辑类
/// </summary>
namespace Obtetro.Main.SysCode
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, and the static members need
    /// no instance of their own.
    /// </summary>
    public class UserInfoCollection
    {
        public UserInfoCollection()
        {
        }
        /// <summary>
        /// 读取一个对象的信息
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <returns>一个"用户信息对象"</returns>
        public UserInfo UserInfo(int UserInfoID)
        {
            // Created before the query so there is one object to fill; when no row is found it is
            // dropped by the throw below.
            UserInfo oUserInfo = new UserInfo();

            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            // The connection string is looked up by name on every call; if "MainBaseConn" is
            // missing from configuration, the indexer returns null and reading ConnectionString
            // throws NullReferenceException.
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_GetUserInfo", aoParam);
            // An unknown ID surfaces as a plain Exception with no message, so callers must catch
            // it to tell "not found" apart from a result.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                // The ID is taken from the argument, not from the row; the other fields come from
                // the first row only, and any further rows are ignored.
                oUserInfo.UserInfoID = UserInfoID;
                // ToString turns a DBNull column into an empty string, so a NULL name, password or
                // email never reaches the object as null.
                oUserInfo.UserName = dt.Rows[0]["UserName"].ToString();
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                // The direct cast needs the column to come back as a SQL int; a DBNull or any
                // other type throws InvalidCastException.
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            }
            return oUserInfo;
        }
        /// <summary>
        /// 读取所有用户数据
        /// </summary>
        /// <returns>数据集表</returns>
        public DataTable UserInfos()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // No parameters are sent and the table is returned untouched, so its column names are
            // whatever sp_ListUserInfo selects.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_ListUserInfo");
            return dt;
        }
        /// <summary>
        /// 更新一个"用户对象"
        /// </summary>
        /// <param name="oUserInfo">用户对象</param>
        public void Update(UserInfo oUserInfo)
        {
            // With CommandType.StoredProcedure the parameters bind by name, so the order of the
            // array entries does not matter.
            SqlParameter[] aoParam = new SqlParameter[5];

            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = oUserInfo.UserInfoID;

            // The name goes as NVarChar, which keeps non-ASCII text, while Password and Email go
            // as VarChar.
            aoParam[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            // A null Value makes ADO.NET treat the parameter as not supplied, so a null field here
            // is not the same as sending SQL NULL.
            aoParam[1].Value = oUserInfo.UserName;

            aoParam[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            aoParam[2].Value = oUserInfo.Password;

            aoParam[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            aoParam[3].Value = oUserInfo.Email;

            aoParam[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[4].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UpdUserInfo", aoParam);
        }
        /// <summary>
        /// 删除一个"用户对象"
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        public void Delete(int UserInfoID)
        {
            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Uses ExecuteNonQuery, so no result table is built for the delete.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_DelUserInfo", aoParam);
        }
        /// <summary>
        /// 加一个新的"用户"
        /// </summary>
        /// <param name="oUserInfo">用户对象</param>
        public void Add(ref UserInfo oUserInfo)
        {
            // No @UserInfoID is sent, because the key is created by the database and read back
            // after the call.
            SqlParameter[] aoParam = new SqlParameter[4];
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[0].Value = oUserInfo.UserName;

            aoParam[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            aoParam[1].Value = oUserInfo.Password;

            aoParam[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            aoParam[2].Value = oUserInfo.Email;

            aoParam[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[3].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_AddUserInfo", aoParam);
            // The procedure must return at least one row with a UserInfoID column, or Rows[0]
            // throws IndexOutOfRangeException. Parsing through ToString accepts any numeric column
            // type: a decimal 42 becomes "42" and then 42. The result is written into the caller's
            // object, so the passed UserInfo carries its new key once the call returns.
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }
        /// <summary>
        /// "用户信息"分页显示
        /// </summary>
        /// <param name="PageSize">每页显示的记录数</param>
        /// <param name="PageIndex">当前所在页数</param>
        /// <returns>当前页的记录集</returns>
        public DataTable PageUserInfo(int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] aoParam = new SqlParameter[2];
            // PageSize and PageIndex pass through unchecked, including zero or negative values,
            // and how a page is counted is decided by sp_PageUserInfo.
            aoParam[0] = new SqlParameter("@PageSize", SqlDbType.Int);
            aoParam[0].Value = PageSize;
            aoParam[1] = new SqlParameter("@PageIndex", SqlDbType.Int);
            aoParam[1].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfo", aoParam);
            return dt;
        }
        /// <summary>
        /// 计算"用户信息"的分页记录总数
        /// </summary>
        /// <returns>总记录数</returns>
        public int PageUserInfoCon()
        {
            DataTable dt = null;
            // An empty array sends no parameters.
            SqlParameter[] aoParam = new SqlParameter[0];

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfoCon", aoParam);
            // Reads the first cell of the first row. The cast needs it to be a SQL int, and an
            // empty result throws IndexOutOfRangeException. The count pairs with PageUserInfo: for
            // example, 45 rows at PageSize 10 make 5 pages.
            return (int)dt.Rows[0][0];
        }
        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="Password">密码</param>
        /// <returns>结果值</returns>
        public DataTable UserInfoSignIn(string UserName, string Password)
        {
            DataTable dt = null;
            SqlParameter[] aoParam = new SqlParameter[2];
            // Both values are sent as given. The procedure's rows come back unchanged, so the
            // caller decides from the table whether sign-in succeeded.
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[0].Value = UserName;

            aoParam[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            aoParam[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UserInfoSignIn", aoParam);
            return dt;
        }
        /// <summary>
        /// 更新用户密码
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="Password">新密码</param>
        public void UpdUserInfoPass(int UserInfoID, string Password)
        {
            // Only the ID and the new password are sent; the other columns are left to
            // sp_UpdUserInfoPass.
            SqlParameter[] aoParam = new SqlParameter[2];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            aoParam[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            aoParam[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UpdUserInfoPass", aoParam);
        }
        /// <summary>
        /// 更新用户权限
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="UserPowerID">新权限ID</param>
        public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
        {
            // Only the ID and the new UserPowerID are sent, so the rest of the record is not
            // rewritten.
            SqlParameter[] aoParam = new SqlParameter[2];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            aoParam[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[1].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UpdUserInfoPower", aoParam);
        }
        /// <summary>
        /// 更新用户Email
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="Email">新Email</param>
        public void UpdUserInfoEmail(int UserInfoID, string Email)
        {
            // Only the ID and the new Email are sent, as VarChar like the full Update.
            SqlParameter[] aoParam = new SqlParameter[2];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            aoParam[1] = new SqlParameter("@Email", SqlDbType.VarChar);
            aoParam[1].Value = Email;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UpdUserInfoEmail", aoParam);
        }
        /// <summary>
        /// 翻页查询匹配名称的用户信息
        /// </summary>
        /// <param name="UserName">模糊用户名称</param>
        /// <param name="UserPowerID">用户权限</param>
        /// <param name="PageSize">分页尺寸</param>
        /// <param name="PageIndex">当前所在页数</param>
        /// <returns>数据表</returns>
        public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable dt = null;

            SqlParameter[] aoParam = new SqlParameter[4];

            // The partial name is sent exactly as given; no wildcard characters are added here.
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[0].Value = UserName;

            aoParam[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[1].Value = UserPowerID;

            // Use the same UserName and UserPowerID as PageUserInfoSearchUserNameCon so that the
            // page count and the pages agree.
            aoParam[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            aoParam[2].Value = PageSize;

            aoParam[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            aoParam[3].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName", aoParam);
            return dt;
        }
        /// <summary>
        /// 统计匹配名称的记录总数
        /// </summary>
        /// <param name="UserName">模糊字符串</param>
        /// <param name="UserPowerID">用户权限</param>
        /// <returns>结果值</returns>
        public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
        {
            DataTable dt = null;

            SqlParameter[] aoParam = new SqlParameter[2];

            // Must receive the same filter values as PageUserInfoSearchUserName, or the total will
            // not match the pages it describes.
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[0].Value = UserName;

            aoParam[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[1].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon", aoParam);
            // Same first-cell read as PageUserInfoCon: it needs an int column and at least one
            // row.
            return (int)dt.Rows[0][0];
        }
        /// <summary>
        /// 按用户名查询一个"用户信息"
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>一个"用户信息对象"</returns>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();

            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_GetUserInfoByUserName", aoParam);
            // A name with no match throws, and GetUserInfoIDByName depends on this to return 0.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                // Unlike UserInfo(int), the ID comes from the row and is cast directly, so the
                // column must be a SQL int.
                oUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
                oUserInfo.Password = dt.Rows[0]["Password"].ToString();
                oUserInfo.Email = dt.Rows[0]["Email"].ToString();
                oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            }
            return oUserInfo;
        }
        /// <summary>
        /// 读取匹配名称的"用户信息"记录
        /// </summary>
        /// <param name="UserName">用户名模糊查询</param>
        /// <returns>数据集表</returns>
        public DataTable ListUserInfoByName(string UserName)
        {
            DataTable dt = null;
            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            // Sent as given, with no wildcard added, and all matching rows are returned unpaged.
            aoParam[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_ListUserInfoByName", aoParam);
            return dt;
        }
        /// <summary>
        /// 加一个新的"用户"
        /// </summary>
        /// <param name="oUserInfo">用户对象</param>
        public void AddUserInfoForTran(ref UserInfo oUserInfo)
        {
            // Unlike Add, this also sends the object's current UserInfoID, then overwrites it with
            // the UserInfoID column of the first returned row.
            SqlParameter[] aoParam = new SqlParameter[5];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = oUserInfo.UserInfoID;

            aoParam[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            aoParam[1].Value = oUserInfo.UserName;

            aoParam[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            aoParam[2].Value = oUserInfo.Password;

            aoParam[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            aoParam[3].Value = oUserInfo.Email;

            aoParam[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[4].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_AddUserInfoForTran", aoParam);
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }
        /// <summary>
        /// 按权限分页显示用户信息
        /// </summary>
        /// <param name="UserPowerID">用户权限ID</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <returns>分页后的记录集</returns>
        public DataTable PageUserInfoByPower(int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable dt = null;

            SqlParameter[] aoParam = new SqlParameter[3];
            // The power filter is sent alongside the paging values; PageUserInfoByPowerCon with
            // the same UserPowerID gives the matching total.
            aoParam[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[0].Value = UserPowerID;

            aoParam[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            aoParam[1].Value = PageSize;

            aoParam[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            aoParam[2].Value = PageIndex;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfoByPower", aoParam);
            return dt;
        }
        /// <summary>
        /// 按权限统计记录总数
        /// </summary>
        /// <param name="UserPowerID">用户权限ID</param>
        /// <returns>记录总数</returns>
        public int PageUserInfoByPowerCon(int UserPowerID)
        {
            DataTable dt = null;

            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            aoParam[0].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon", aoParam);
            // The first cell of the first row must be a SQL int, or the cast throws.
            return (int)dt.Rows[0][0];
        }
        /// <summary>
        /// 通过用户ID获取用户名
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <returns>用户名</returns>
        public static string GetUserNameByID(int UserInfoID)
        {
            // Runs sp_GetUserInfo, the same procedure as UserInfo(int), but is static and needs no
            // instance.
            SqlParameter[] aoParam = new SqlParameter[1];
            aoParam[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            aoParam[0].Value = UserInfoID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_GetUserInfo", aoParam);

            // No matching row gives an empty string rather than an exception, so callers cannot
            // tell an unknown ID from a stored empty name.
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return dt.Rows[0]["UserName"].ToString();
            }
        }
        /// <summary>
        /// Maps any failure to 0. The bare catch takes every exception, so a missing name, a
        /// database error or a missing connection string all return 0.
        /// </summary>
        public static int GetUserInfoIDByName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();
            // An instance is needed because GetUserInfoByUserName is not static.
            UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                oUserInfo = oUserInfoCollection.GetUserInfoByUserName(UserName);
                return oUserInfo.UserInfoID;
            }
            catch
            {
                return 0;
            }
        }
    }
}
