/*
 * Reads and writes ToolType records through stored procedures on the MainBaseConn connection.
 * Every method builds its own SqlParameter array and SqlHelper, so calls share no state and can be
 * made in any order. Single records come back as ToolType objects, and lists come back as
 * DataTables straight from the procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.SysCode
{
    public class ToolTypeCollection
    {
        public ToolTypeCollection()
        {
        }
        /// <summary>
        /// An ID with no row throws a bare Exception without a message; the casts unbox directly,
        /// so a NULL or a column of another type throws InvalidCastException.
        /// </summary>
        public ToolType ToolType(int ToolTypeID)
        {
            ToolType oToolType = new ToolType();
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
            param[0].Value = ToolTypeID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,System.Data.CommandType.StoredProcedure,"sp_GetToolType",param);
            if (dt.Rows.Count == 0) { throw new Exception(); }
            oToolType.ToolTypeID = ToolTypeID;
            oToolType.ToolTypeName = (string)dt.Rows[0]["ToolTypeName"];
            oToolType.IsDel = (int)dt.Rows[0]["IsDel"];
            oToolType.ListOrder = (int)dt.Rows[0]["ListOrder"];
            oToolType.Icon = (int)dt.Rows[0]["Icon"];
            oToolType.IsShow = (bool)dt.Rows[0]["IsShow"];
            return oToolType;
        }
        /// <summary>
        /// All six parameters, the ID included, are input-only and nothing is read from the result,
        /// so the object passed by ref comes back as it went in.
        /// </summary>
        public void Add(ref ToolType oToolType)
        {
            SqlParameter[] param = new SqlParameter[6];
            param[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
            param[0].Value = oToolType.ToolTypeID;
            // No size is set, so SqlClient takes the size from the value.
            param[1] = new SqlParameter("@ToolTypeName",SqlDbType.VarChar);
            param[1].Value = oToolType.ToolTypeName;
            param[2] = new SqlParameter("@IsDel",SqlDbType.Int);
            param[2].Value = oToolType.IsDel;
            param[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
            param[3].Value = oToolType.ListOrder;
            param[4] = new SqlParameter("@Icon",SqlDbType.Int);
            param[4].Value = oToolType.Icon;
            param[5] = new SqlParameter("@IsShow",SqlDbType.Bit);
            param[5].Value = oToolType.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddToolType", param);
        }
        /// <summary>
        /// Sends the same six values as Add, in the same order, to sp_UpdToolType.
        /// </summary>
        public void Update(ToolType oToolType)
        {
            SqlParameter[] param = new SqlParameter[6];
            param[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
            param[0].Value = oToolType.ToolTypeID;
            param[1] = new SqlParameter("@ToolTypeName",SqlDbType.VarChar);
            param[1].Value = oToolType.ToolTypeName;
            param[2] = new SqlParameter("@IsDel",SqlDbType.Int);
            param[2].Value = oToolType.IsDel;
            param[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
            param[3].Value = oToolType.ListOrder;
            param[4] = new SqlParameter("@Icon",SqlDbType.Int);
            param[4].Value = oToolType.Icon;
            param[5] = new SqlParameter("@IsShow",SqlDbType.Bit);
            param[5].Value = oToolType.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdToolType", param);
        }
        /// <summary>
        /// Sends only the ID and reads no result, whereas PreDelete also passes the caller's IsDel
        /// value to a different procedure.
        /// </summary>
        public void Delete(int ToolTypeID)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
            param[0].Value = ToolTypeID;
            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelToolType", param);
        }
        /// <summary>
        /// Only ToolTypeID and IsDel are taken from the object, so IsDel must hold the wanted value
        /// before the call.
        /// </summary>
        public void PreDelete(ToolType oToolType)
        {
            SqlParameter[] param = new SqlParameter[2];
            param[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
            param[0].Value = oToolType.ToolTypeID;
            param[1] = new SqlParameter("@IsDel",SqlDbType.Int);
            param[1].Value = oToolType.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelToolType", param);
        }
        public DataTable ToolTypes()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,System.Data.CommandType.StoredProcedure,"sp_ListToolType");
            return dt;
        }
        public DataTable ListToolTypeByOrder()
        {
            DataTable dt = null;
            // An empty array, so the procedure gets no parameters, just as ToolTypes calls its own
            // procedure with none.
            SqlParameter[] param = new SqlParameter[0];
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByOrder", param);
            return dt;
        }
        public DataTable ListToolTypeByUserPowerID(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByUserPowerID", param);
            return dt;
        }
        /// <summary>
        /// Sends the same single UserPowerID parameter as ListToolTypeByUserPowerID and differs
        /// only in the procedure it calls.
        /// </summary>
        public DataTable JoinToolTypeByUserPower(int UserPowerID)
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
            param[0].Value = UserPowerID;
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,System.Data.CommandType.StoredProcedure,"sp_JoinToolTypeByUserPower",param);
            return dt;
        }
    }
}
