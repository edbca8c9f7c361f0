using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using Obtetro.Main.HelperCode;
namespace Obtetro.Main.SysCode
{
    /// <summary>
    ///UserPowerCollection 的摘要说明
    /// </summary>
    public class UserPowerCollection
    {
        /// <summary>
        /// Stored-procedure access for UserPower rows. Each call builds its own SqlHelper against
        /// the MainBaseConn connection string. That entry must exist in configuration, or reading
        /// ConnectionString off the null lookup throws a NullReferenceException.
        /// </summary>
        public UserPowerCollection()
        {

        }
        #region 实体类方法
        #region 读取
        /// <summary>
        ///依据序号读取信息
        /// </summary>
        /// <param name="UserPowerID"></param>
        /// <returns></returns>
        public UserPower UserPower(int UserPowerID) 
        {
            UserPower oUserPower = new UserPower();
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@UserPowerID", SqlDbType.Int)};
            parms[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            // Every field below is read from the first row only, so the procedure is expected to
            // return at most one row per id.
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPower", parms);
            // An id with no row raises a plain Exception with no message. Callers cannot tell a
            // missing record apart from other failures by its type.
            if (oDataTable.Rows.Count == 0)
            {
                throw new System.Exception();
            }
            else
            {
                oUserPower.UserPowerID = UserPowerID;
                // These are direct casts. A NULL PowerName or PowerMemo arrives as DBNull, and the
                // string cast then throws InvalidCastException. IsDel, ListOrder and Icon must
                // come back as int, and IsShow as bit.
                oUserPower.PowerName = (string)(oDataTable.Rows[0]["PowerName"]);
                oUserPower.PowerMemo = (string)(oDataTable.Rows[0]["PowerMemo"]);
                oUserPower.IsDel = (int)(oDataTable.Rows[0]["IsDel"]);
                oUserPower.ListOrder = (int)(oDataTable.Rows[0]["ListOrder"]);
                oUserPower.Icon = (int)(oDataTable.Rows[0]["Icon"]);
                oUserPower.IsShow = (bool)(oDataTable.Rows[0]["IsShow"]);
            }
            return oUserPower;
        }
        #endregion
        #region 增加
        /// <summary>
        /// 增加记录
        /// </summary>
        public void Add(ref UserPower oUserPower) 
        {
            // Add sends the same seven parameters as Update, including UserPowerID, so every field
            // of the object is passed as it stands.
            SqlParameter[] parms = new SqlParameter[]
			 {
					new SqlParameter("@UserPowerID",SqlDbType.Int),
					new SqlParameter("@PowerName",SqlDbType.VarChar),
					new SqlParameter("@PowerMemo",SqlDbType.VarChar),
					new SqlParameter("@IsDel",SqlDbType.Int),
					new SqlParameter("@ListOrder",SqlDbType.Int),
					new SqlParameter("@Icon",SqlDbType.Int),
					new SqlParameter("@IsShow",SqlDbType.Bit)};
			parms[0].Value = oUserPower.UserPowerID;
			parms[1].Value = oUserPower.PowerName;
			parms[2].Value = oUserPower.PowerMemo;
			parms[3].Value = oUserPower.IsDel;
			parms[4].Value = oUserPower.ListOrder;
			parms[5].Value = oUserPower.Icon;
			parms[6].Value = oUserPower.IsShow;
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPower", parms);		
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新记录
        /// </summary>
        public void Update(UserPower oUserPower)
        {
            SqlParameter[] parms = new SqlParameter[] 
			 {
					new SqlParameter("@UserPowerID",SqlDbType.Int),
					new SqlParameter("@PowerName",SqlDbType.VarChar),
					new SqlParameter("@PowerMemo",SqlDbType.VarChar),
					new SqlParameter("@IsDel",SqlDbType.Int),
					new SqlParameter("@ListOrder",SqlDbType.Int),
					new SqlParameter("@Icon",SqlDbType.Int), 
					new SqlParameter("@IsShow",SqlDbType.Bit)};
			parms[0].Value = oUserPower.UserPowerID;
			parms[1].Value = oUserPower.PowerName;
			parms[2].Value = oUserPower.PowerMemo;
			parms[3].Value = oUserPower.IsDel;
			parms[4].Value = oUserPower.ListOrder;
			parms[5].Value = oUserPower.Icon;
			parms[6].Value = oUserPower.IsShow;
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPower", parms);
        }
        #endregion
        #region 删除
        #region 物理删除
        /// <summary>
        /// 删除记录
        /// </summary>
        public void Delete(int UserPowerID) 
        {
            // Physical delete, through sp_DelUserPower. PreDelete instead only sends a flag value.
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@UserPowerID", SqlDbType.Int)};
            parms[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPower", parms);
        }
        #endregion
        #region 逻辑删除
        /// <summary>
        /// 删除
        /// </summary>
        public void PreDelete(UserPower oUserPower)
        {
            // Logical delete. Only the id and the object's IsDel value are sent, so the caller
            // sets IsDel to the wanted flag before calling. Other fields are ignored.
            SqlParameter[] parms = new SqlParameter[] {
                new SqlParameter("@UserPowerID", SqlDbType.Int) ,
                new SqlParameter("@IsDel", SqlDbType.Int) };
            parms[0].Value = oUserPower.UserPowerID;
            parms[1].Value = oUserPower.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelUserPower", parms); 
        }
        #endregion
        #endregion
        #region 列出信息
        /// <summary>
        /// 列出UserPowers
        /// </summary>
        public DataTable UserPowers()
        {
            // Plain listing with no parameters. Nothing is cached, so each call reads the
            // database.
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPower");
            return oDataTable;
        }
        #region 用户排序
        /// <summary>
        /// The result set and its order come from sp_ListUserPowerByOrder for the given id.
        /// </summary>
        public DataTable ListUserPowerByOrder(int UserPowerID)
        {
            DataTable oDataTable = null;
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@UserPowerID", SqlDbType.Int)};
            parms[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerByOrder", parms);
            return oDataTable;
        }
        #endregion
        #region 列出类别
        /// <summary>
        /// Management listing from sp_ListUserPowerMgt, read fresh on every call.
        /// </summary>
        public DataTable ListUserPowerMgt()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerMgt");
            return oDataTable;
        }
        #endregion
        #endregion
        #endregion
    }
}
