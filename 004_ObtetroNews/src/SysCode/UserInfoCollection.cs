/*
 * Provides user-record operations backed by stored procedures on the MainBaseConn database:
 * lookups by ID or name, listings, paged queries with matching count queries, sign-in,
 * single-field updates and inserts. Every method builds a fresh SqlParameter array and SqlHelper
 * and runs one procedure, so the class holds no state. Lookups that return an object map the first
 * result row onto a new UserInfo and throw a bare Exception when there is none. The two static
 * helpers instead turn a missing user into an empty string or 0. Paged methods return one page as
 * a DataTable and pair with a Con method that returns the total count.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
    /// <summary>
    /// UserInfoCollection 用户集合
    /// </summary>
    //  sp_GetUserInfo  sp_ListUserInfo  sp_UpdUserInfo  sp_DelUserInfo  sp_AddUserInfo  GetUserNameByID
    //  sp_PageUserInfo  sp_PageUserInfoCon  sp_UserInfoSignIn  sp_UpdUserInfoPass  sp_UpdUserInfoPower  sp_UpdUserInfoEmail
    //  sp_PageUserInfoSearchUserName  sp_PageUserInfoSearchUserNameCon  sp_GetUserInfoByUserName  sp_ListUserInfoByName
    //  sp_AddUserInfoForTran  sp_PageUserInfoByPower  sp_PageUserInfoByPowerCon
    public class UserInfoCollection
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserInfoCollection()
        {
        }

        /// <summary>
        /// 取得用户对象
        /// </summary>
        public UserInfo UserInfo(int UserInfoID)
        {
            // Fills a new UserInfo from the first returned row. UserInfoID is not read from the
            // row; it is taken from the argument.
            UserInfo iUserInfo = new UserInfo();
            iUserInfo.UserInfoID = UserInfoID;
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;
            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", sps);
            // When no row is found, a message-less Exception is thrown. GetUserNameByID runs the
            // same procedure but returns an empty string instead.
            if (iDT.Rows.Count == 0)
            {
                throw new Exception();
            }
            // ToString turns a DBNull column into an empty string, so a missing UserName, Password
            // or Email arrives as empty rather than null.
            iUserInfo.UserName = iDT.Rows[0]["UserName"].ToString();
            iUserInfo.Password = iDT.Rows[0]["Password"].ToString();
            iUserInfo.Email = iDT.Rows[0]["Email"].ToString();
            // UserPowerID is unboxed straight to int, so the column must be a non-null SQL int or
            // InvalidCastException is thrown.
            iUserInfo.UserPowerID = (int)iDT.Rows[0]["UserPowerID"];

            return iUserInfo;
        }

        /// <summary>
        /// 取得用户对象集合
        /// </summary>
        public DataTable UserInfos()
        {
            DataTable iDT = null;
            SqlHelper iSH = new SqlHelper();
            // Runs the list procedure with no parameter array and returns its table unchanged.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfo");

            return iDT;
        }
        /// <summary>
        /// 更新用户对象
        /// </summary>
        public void Update(UserInfo oUserInfo)
        {
            // All five properties are sent together, including Password, with whatever values they
            // currently hold. The UpdUserInfoPass, UpdUserInfoPower and UpdUserInfoEmail methods
            // each send only the ID and one value.
            SqlParameter[] sps = new SqlParameter[5];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = oUserInfo.UserInfoID;
            sps[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[1].Value = oUserInfo.UserName;
            sps[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            sps[2].Value = oUserInfo.Password;
            sps[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            sps[3].Value = oUserInfo.Email;
            sps[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[4].Value = oUserInfo.UserPowerID;

            SqlHelper iSH = new SqlHelper();
            // The result table is ignored, so this method reports nothing about whether a row
            // changed.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfo", sps);
        }

        /// <summary>
        /// 删除用户对象
        /// </summary>
        public void Delete(int UserInfoID)
        {
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;

            SqlHelper iSH = new SqlHelper();
            // This uses ExecuteNonQuery, so any affected-row count or rows the procedure returns
            // are discarded.
            iSH.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserInfo", sps);
        }
        /// <summary>
        /// 添加用户对象
        /// </summary>
        public void Add(ref UserInfo oUserInfo)
        {
            SqlParameter[] sps = new SqlParameter[4];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = oUserInfo.UserName;
            sps[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sps[1].Value = oUserInfo.Password;
            sps[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            sps[2].Value = oUserInfo.Email;
            sps[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[3].Value = oUserInfo.UserPowerID;

            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfo", sps);
            // The generated ID comes from the UserInfoID column of the first returned row. Parsing
            // through ToString accepts any integer column type, and an empty result throws
            // IndexOutOfRangeException. The same object is updated, so the caller sees the new ID
            // after the call.
            oUserInfo.UserInfoID = int.Parse(iDT.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable PageUserInfo(int PageSize, int PageIndex)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@PageSize", SqlDbType.Int);
            sps[0].Value = PageSize;
            sps[1] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sps[1].Value = PageIndex;

            SqlHelper iSH = new SqlHelper();
            // PageSize and PageIndex are passed through unchecked, so what comes back for zero,
            // negative or out-of-range values depends on the procedure.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfo", sps);
            return iDT;
        }

        /// <summary>
        /// 取得记录的总数
        /// </summary>
        public int PageUserInfoCon()
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[0];

            SqlHelper iSH = new SqlHelper();
            // An empty parameter array is passed, so the procedure is called with no arguments.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoCon", sps);
            // The count is the first cell of the first row, unboxed to int. The procedure must
            // return a SQL int here; a bigint value or an empty result throws.
            return (int)iDT.Rows[0][0];
        }

        /// <summary>
        /// 用户登陆
        /// </summary>
        public DataTable UserInfoSignIn(string UserName, string Password)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = UserName;
            sps[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sps[1].Value = Password;

            SqlHelper iSH = new SqlHelper();
            // No row count is checked here; the table is returned as the procedure produced it,
            // whether empty or not.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UserInfoSignIn", sps);
            return iDT;
        }

        /// <summary>
        /// 修改用户的密码
        /// </summary>
        public void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;
            sps[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sps[1].Value = Password;

            SqlHelper iSH = new SqlHelper();
            // This sends only the ID and the new password; the result table is ignored.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPass", sps);
        }

        /// <summary>
        /// 更改某一用户的权限
        /// </summary>
        public void UpdUserInfoPower(int UserInfoID, int UserPowerID)
        {
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;
            sps[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[1].Value = UserPowerID;

            SqlHelper iSH = new SqlHelper();
            // Only two parameters go out and nothing is read back, so nothing in this method
            // detects an unknown UserInfoID.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoPower", sps);
        }

        /// <summary>
        /// 更改某一用户的Email
        /// </summary>
        public void UpdUserInfoEmail(int UserInfoID, string Email)
        {
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;
            sps[1] = new SqlParameter("@Email", SqlDbType.VarChar);
            sps[1].Value = Email;

            SqlHelper iSH = new SqlHelper();
            // This follows the same two-parameter pattern as the other single-field updates, and
            // its result is likewise ignored.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserInfoEmail", sps);
        }

        /// <summary>
        /// 获得某一权限的用户列表
        /// </summary>
        public DataTable PageUserInfoSearchUserName(string UserName, int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[4];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = UserName;
            sps[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[1].Value = UserPowerID;
            sps[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            sps[2].Value = PageSize;
            sps[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sps[3].Value = PageIndex;

            SqlHelper iSH = new SqlHelper();
            // Despite the summary, both a user name and a power ID are sent alongside the paging
            // values. PageUserInfoSearchUserNameCon takes the same two values for the matching
            // total.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserName", sps);
            return iDT;
        }

        /// <summary>
        /// 获得某一权限的用户数
        /// </summary>
        public int PageUserInfoSearchUserNameCon(string UserName, int UserPowerID)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[2];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = UserName;
            sps[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[1].Value = UserPowerID;

            SqlHelper iSH = new SqlHelper();
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoSearchUserNameCon", sps);
            // This unboxes the first cell to int in the same way as PageUserInfoCon, with the same
            // requirement that the procedure return a SQL int.
            return (int)iDT.Rows[0][0];
        }

        /// <summary>
        /// 根据用户名查询用户
        /// </summary>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo iUserInfo = new UserInfo();
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = UserName;
            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", sps);
            if (iDT.Rows.Count == 0)
            {
                // A missing name throws here, and GetUserInfoIDByName relies on this to return 0.
                throw new Exception();
            }
            // UserName is not copied from the row, so the returned object's UserName stays null.
            // UserInfoID is unboxed and must be a non-null SQL int.
            iUserInfo.UserInfoID = (int)iDT.Rows[0]["UserInfoID"];
            iUserInfo.Password = iDT.Rows[0]["Password"].ToString();
            iUserInfo.Email = iDT.Rows[0]["Email"].ToString();
            iUserInfo.UserPowerID = (int)iDT.Rows[0]["UserPowerID"];

            return iUserInfo;
        }

        /// <summary>
        /// 根据用户名查询用户
        /// </summary>
        public DataTable ListUserInfoByName(string UserName)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[0].Value = UserName;

            SqlHelper iSH = new SqlHelper();
            // This returns the matching rows as a table instead of one object, so it does not
            // throw when none match.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserInfoByName", sps);
            return iDT;
        }

        /// <summary>
        /// 事务处理添加
        /// </summary>
        public void AddUserInfoForTran(ref UserInfo oUserInfo)
        {
            // Unlike Add, this also sends the caller's UserInfoID as a parameter; the ID read back
            // from the first row then replaces it on the object.
            SqlParameter[] sps = new SqlParameter[5];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = oUserInfo.UserInfoID;
            sps[1] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sps[1].Value = oUserInfo.UserName;
            sps[2] = new SqlParameter("@Password", SqlDbType.VarChar);
            sps[2].Value = oUserInfo.Password;
            sps[3] = new SqlParameter("@Email", SqlDbType.VarChar);
            sps[3].Value = oUserInfo.Email;
            sps[4] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[4].Value = oUserInfo.UserPowerID;

            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserInfoForTran", sps);
            oUserInfo.UserInfoID = int.Parse(iDT.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// 分页根据权限查用户
        /// </summary>
        public DataTable PageUserInfoByPower(int UserPowerID, int PageSize, int PageIndex)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[3];
            sps[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[0].Value = UserPowerID;
            sps[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            sps[1].Value = PageSize;
            sps[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sps[2].Value = PageIndex;

            SqlHelper iSH = new SqlHelper();
            // This paged listing is filtered only by power; PageUserInfoByPowerCon gives the total
            // for the same filter.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPower", sps);
            return iDT;
        }

        /// <summary>
        /// 取得根据权限查用户数
        /// </summary>
        /// <returns></returns>
        public int PageUserInfoByPowerCon(int UserPowerID)
        {
            DataTable iDT = null;
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sps[0].Value = UserPowerID;

            SqlHelper iSH = new SqlHelper();
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserInfoByPowerCon", sps);
            // This reads the first cell as an int, as the other count methods do.
            return (int)iDT.Rows[0][0];
        }

        /// <summary>
        /// 取得用户名
        /// </summary>
        public static string GetUserNameByID(int UserInfoID)
        {
            // Because it is static, it can be called without an instance. It reuses sp_GetUserInfo
            // but reads only UserName.
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sps[0].Value = UserInfoID;
            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserInfo", sps);
            if (iDT.Rows.Count == 0)
            {
                // An unknown ID yields an empty string rather than the exception that
                // UserInfo(int) throws.
                return "";
            }
            return iDT.Rows[0]["UserName"].ToString();
        }

        /// <summary>
        /// 根据用户名取得某一用户ID
        /// </summary>
        public static int GetUserInfoIDByName(string UserName)
        {
            UserInfo iUserInfo = new UserInfo();

            UserInfoCollection UserInfos = new UserInfoCollection();
            try
            {
                // For example, a name with no row makes GetUserInfoByUserName throw, and the catch
                // below returns 0. Because the catch takes every exception, 0 also results from
                // database errors or cast failures, not only from a missing name.
                iUserInfo = UserInfos.GetUserInfoByUserName(UserName);

                return iUserInfo.UserInfoID;
            }
            catch
            {
                return 0;
            }
        }
    }
}
