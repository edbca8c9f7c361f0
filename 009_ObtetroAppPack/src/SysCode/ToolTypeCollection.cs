/*
 * Reads and writes ToolType records and lists them, sometimes filtered by a user power ID, via
 * stored procedures on MainBaseConn. Every method fills its parameters by position, creates a new
 * SqlHelper and runs a single procedure, so calls are independent and share no state. ToolType
 * loads one record into an object. Add, Update and PreDelete push object fields, and Delete works
 * by ID. The list methods hand back the procedure's table unchanged.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode
{
    public class ToolTypeCollection
    {
        public ToolTypeCollection()
        {
        }

        /// <summary>
        /// Fills a new ToolType from the first returned row, keeping the ID from the argument.
        /// </summary>
        public ToolType ToolType(int ToolTypeID)
        {
            ToolType oToolType = new ToolType();
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = ToolTypeID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetToolType", oSqlParameters);
            // No matching row raises a plain Exception with no message.
            if (oDataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            oToolType.ToolTypeID = ToolTypeID;
            // Each column is unboxed by a direct cast, so the database types must line up:
            // ToolTypeName a string, IsDel, ListOrder and Icon int, and IsShow a bit read as bool.
            // A NULL in any column throws InvalidCastException.
            oToolType.ToolTypeName = (string)oDataTable.Rows[0]["ToolTypeName"];
            oToolType.IsDel = (int)oDataTable.Rows[0]["IsDel"];
            oToolType.ListOrder = (int)oDataTable.Rows[0]["ListOrder"];
            oToolType.Icon = (int)oDataTable.Rows[0]["Icon"];
            oToolType.IsShow = (bool)oDataTable.Rows[0]["IsShow"];
            return oToolType;
        }

        /// <summary>
        /// Unlike the other Add methods, this one sends ToolTypeID as an input and reads nothing
        /// back, so after the call oToolType still holds the ID the caller set.
        /// </summary>
        public void Add(ref ToolType oToolType)
        {
            // Positions 0 to 5 here pair with the index assignments below; reordering one list
            // without the other sends values to the wrong parameter.
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ToolTypeName",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
                                              new SqlParameter("@Icon",System.Data.SqlDbType.Int),
                                              new SqlParameter("@IsShow",System.Data.SqlDbType.Bit)
                                          };
            oSqlParameters[0].Value = oToolType.ToolTypeID;
            oSqlParameters[1].Value = oToolType.ToolTypeName;
            oSqlParameters[2].Value = oToolType.IsDel;
            oSqlParameters[3].Value = oToolType.ListOrder;
            oSqlParameters[4].Value = oToolType.Icon;
            oSqlParameters[5].Value = oToolType.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddToolType", oSqlParameters);
        }
        /// <summary>
        /// Sends all six fields, keyed by ToolTypeID, to sp_UpdToolType and ignores the returned
        /// table.
        /// </summary>
        public void Update(ToolType oToolType)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ToolTypeName",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
                                              new SqlParameter("@Icon",System.Data.SqlDbType.Int),
                                              new SqlParameter("@IsShow",System.Data.SqlDbType.Bit)
                                          };
            oSqlParameters[0].Value = oToolType.ToolTypeID;
            oSqlParameters[1].Value = oToolType.ToolTypeName;
            oSqlParameters[2].Value = oToolType.IsDel;
            oSqlParameters[3].Value = oToolType.ListOrder;
            oSqlParameters[4].Value = oToolType.Icon;
            oSqlParameters[5].Value = oToolType.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdToolType", oSqlParameters);
        }
        /// <summary>
        /// Deletes by ID with ExecuteNonQuery; no result is read.
        /// </summary>
        public void Delete(int ToolTypeID)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = ToolTypeID;
            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelToolType", oSqlParameters);
        }
        /// <summary>
        /// Sends just ToolTypeID and IsDel, so callers set IsDel on the object to the flag they
        /// want stored before calling.
        /// </summary>
        public void PreDelete(ToolType oToolType)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = oToolType.ToolTypeID;
            oSqlParameters[1].Value = oToolType.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_PreDelToolType", oSqlParameters);
        }
        /// <summary>
        /// Returns the sp_ListToolType table as produced; its columns come from the procedure, not
        /// from ToolType.
        /// </summary>
        public DataTable ToolTypes()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolType");
            return oDataTable;
        }



        /// <summary>
        /// Calls sp_ListToolTypeByOrder with an empty parameter array and returns its table.
        /// </summary>
        public DataTable ListToolTypeByOrder()
        {
            DataTable oDataTable = null;
            SqlParameter[] oSqlParameters ={
                                          };
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolTypeByOrder", oSqlParameters);
            return oDataTable;
        }
        /// <summary>
        /// Passes UserPowerID as the only argument to sp_ListToolTypeByUserPowerID and returns its
        /// table.
        /// </summary>
        public DataTable ListToolTypeByUserPowerID(int UserPowerID)
        {
            DataTable oDataTable = null;
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@UserPowerID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolTypeByUserPowerID", oSqlParameters);
            return oDataTable;
        }

        /// <summary>
        /// Takes the same single UserPowerID argument as ListToolTypeByUserPowerID but runs
        /// sp_JoinToolTypeByUserPower. Here the SqlHelper is created before the parameters, which
        /// has no effect on the call.
        /// </summary>
        public DataTable JoinToolTypeByUserPower(int UserPowerID)
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@UserPowerID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = UserPowerID;
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_JoinToolTypeByUserPower", oSqlParameters);
            return oDataTable;
        }

    }
}
