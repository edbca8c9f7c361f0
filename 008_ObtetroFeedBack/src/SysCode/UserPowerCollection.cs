/*
 * Reads and writes user power records through stored procedures, using the MainBaseConn connection
 * string from the configuration for every call. The lookup by ID maps the first result row onto a
 * UserPower and throws when there is none; the list methods hand back each procedure's DataTable
 * as is. Every method creates a fresh SqlHelper and parameter array, so nothing is shared between
 * calls. Add and Update send all seven fields, PreDelete sends the ID and IsDel, and any result is
 * ignored.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Obtetro.FeedBack.HelperCode;
namespace Obtetro.FeedBack.SysCode
{
    /// <summary>
    /// 类 UserPowerCollection 的摘要说明
    /// </summary>
    public class UserPowerCollection
    {
        public UserPowerCollection()
        {
        }
        /// <summary>
        /// 获取当个权限的信息
        /// </summary>
        public UserPower UserPower(int UserPowerID)
        {
            UserPower oUserPower = new UserPower();
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@UserPowerID",SqlDbType.Int),
                 
            };
            sqlparams[0].Value = UserPowerID;

            SqlHelper ohelper = new SqlHelper();

            // A missing MainBaseConn entry makes ConnectionStrings return null, so this line
            // throws NullReferenceException.
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPower", sqlparams);

            // An ID with no row throws a plain Exception with no message.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                
                // PowerName and PowerMemo must both be non-null strings, and IsDel, ListOrder and
                // Icon must be int. A DBNull throws InvalidCastException. UserPowerID is
                // taken from the argument.
                oUserPower.UserPowerID = UserPowerID;
                oUserPower.PowerName = (string)dt.Rows[0]["PowerName"];
                oUserPower.PowerMemo = (string)dt.Rows[0]["PowerMemo"];
                oUserPower.IsDel = (Int32)dt.Rows[0]["IsDel"];
                oUserPower.ListOrder = (Int32)dt.Rows[0]["ListOrder"];
                oUserPower.Icon = (Int32)dt.Rows[0]["Icon"];
                // IsShow must be a non-null bit column to unbox as bool.
                oUserPower.IsShow = (bool)dt.Rows[0]["IsShow"];
             
                return oUserPower;
            }

        }

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="oUserPower"></param>
        public void Add(ref UserPower oUserPower)
        {

            // The ref parameter is only read; nothing returned by the procedure is copied back
            // into the object.
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@UserPowerID",SqlDbType.Int),
		new SqlParameter("@PowerName",SqlDbType.VarChar),
		new SqlParameter("@PowerMemo",SqlDbType.VarChar),
		new SqlParameter("@IsDel",SqlDbType.Int),
		new SqlParameter("@ListOrder",SqlDbType.Int),
		new SqlParameter("@Icon",SqlDbType.Int),
		new SqlParameter("@IsShow",SqlDbType.Bit),
			};

            // Index order follows the array: 0 ID, 1 name, 2 memo, 3 IsDel, 4 ListOrder, 5 Icon, 6
            // IsShow. A new field must be added to both lists at the same index.
            sqlparams[0].Value = oUserPower.UserPowerID;
            sqlparams[1].Value = oUserPower.PowerName;
            sqlparams[2].Value = oUserPower.PowerMemo;
            sqlparams[3].Value = oUserPower.IsDel;
            sqlparams[4].Value = oUserPower.ListOrder;
            sqlparams[5].Value = oUserPower.Icon;
            sqlparams[6].Value = oUserPower.IsShow;

            SqlHelper ohelper = new SqlHelper();

            // The returned table is discarded.
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPower", sqlparams);


        }

        /// <summary>
        /// 修改权限
        /// </summary>
        public void Update(UserPower oUserPower)
        {

            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@UserPowerID",SqlDbType.Int),
		new SqlParameter("@PowerName",SqlDbType.VarChar),
		new SqlParameter("@PowerMemo",SqlDbType.VarChar),
		new SqlParameter("@IsDel",SqlDbType.Int),
		new SqlParameter("@ListOrder",SqlDbType.Int),
		new SqlParameter("@Icon",SqlDbType.Int),
		new SqlParameter("@IsShow",SqlDbType.Bit),
			};

            // Same mapping as Add. PowerName and PowerMemo are VarChar with no size, so their
            // length follows the values.
            sqlparams[0].Value = oUserPower.UserPowerID;
            sqlparams[1].Value = oUserPower.PowerName;
            sqlparams[2].Value = oUserPower.PowerMemo;
            sqlparams[3].Value = oUserPower.IsDel;
            sqlparams[4].Value = oUserPower.ListOrder;
            sqlparams[5].Value = oUserPower.Icon;
            sqlparams[6].Value = oUserPower.IsShow;

            SqlHelper ohelper = new SqlHelper();

            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPower", sqlparams);




        }

        public void Delete(int UserPowerID)
        {
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@UserPowerID",SqlDbType.Int),
            };
            // Only the ID is sent, through ExecuteNonQuery.
            sqlparams[0].Value = UserPowerID;
            SqlHelper ohelper = new SqlHelper();
            ohelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPower", sqlparams);
        }
       
        public void PreDelete(UserPower oUserPower)
        {

            SqlParameter[] sqlparams = new SqlParameter[] { 
                new SqlParameter("@UserPowerID",SqlDbType.Int),
                new SqlParameter("@IsDel",SqlDbType.Int)     
            };           
             // Only UserPowerID and IsDel are read from the object, so IsDel must be set before
             // the call.
             sqlparams[0].Value = oUserPower.UserPowerID;
             sqlparams[1].Value = oUserPower.IsDel;
             
             SqlHelper ohelper = new SqlHelper();
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelUserPower", sqlparams);
        }

        public DataTable UserPowers()
        {
            DataTable dt = null;

            SqlHelper ohelper = new SqlHelper();
            // No parameters are passed.
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPower");

            return dt;


        }

        /// <summary>
        /// Unlike ListToolTypeByOrder, this ordered list takes a user power ID as its one argument.
        /// </summary>
        public DataTable ListUserPowerByOrder(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] sqlparams = new SqlParameter[] { 
                 new SqlParameter("@UserPowerID",SqlDbType.Int)    
            };
            sqlparams[0].Value = UserPowerID;
            SqlHelper ohelper = new SqlHelper();
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerByOrder", sqlparams);

            return dt;
        }

        /// <summary>
        /// 获取能进入后台的用户组
        /// </summary>
        /// <returns></returns>
        public DataTable ListUserPowerMgt()
        {
            DataTable dt = null;

            SqlHelper ohelper = new SqlHelper();
            // Passes no parameters; any selection happens inside sp_ListUserPowerMgt.
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerMgt");

            return dt;


        }




    }
}
