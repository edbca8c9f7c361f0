/*
 * Maps MessageSet records to and from the database through stored procedures on MainBaseConn. Each
 * call builds its parameters, makes a fresh SqlHelper and runs one procedure, with no shared
 * state. MessageSet loads a record into an object. Add and AddMessageSet both call
 * sp_AddMessageSet but handle the ID differently. Update and Delete work by MessageSetID, and
 * MessageSets returns the full list table.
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
    public class MessageSetCollection
    {
        public MessageSetCollection()
        {
        }
        /// <summary>
        /// Loads one record. Unlike the SMItem and ToolType lookups, MessageSetID is parsed from
        /// the returned row instead of being copied from the argument.
        /// </summary>
        public MessageSet MessageSet(int MessageSetID)
        {
            MessageSet oMessageSet = new MessageSet();
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@MessageSetID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = MessageSetID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetMessageSet", oSqlParameters);
            // A missing ID raises a bare Exception rather than returning null.
            if (oDataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            oMessageSet.MessageSetID = int.Parse(oDataTable.Rows[0]["MessageSetID"].ToString());
            // Content, Memo and Icon use direct string casts, so a NULL in any of them throws
            // InvalidCastException; MessageType must come back as tinyint to unbox as byte.
            oMessageSet.Content = (string)oDataTable.Rows[0]["Content"];
            oMessageSet.Memo = (string)oDataTable.Rows[0]["Memo"];
            oMessageSet.Icon = (string)oDataTable.Rows[0]["Icon"];
            oMessageSet.MessageType = (byte)oDataTable.Rows[0]["MessageType"];
            return oMessageSet;
        }
        /// <summary>
        /// Inserts without an ID and copies the new key from the MessageSetID column of the first
        /// returned row into the ref argument; if the procedure returns no row, Rows[0] throws.
        /// </summary>
        public void Add(ref MessageSet oMessageSet)
        {
            // Text fields are sent as VarChar, and their order must match the index assignments
            // that follow.
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@Content",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Memo",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Icon",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@MessageType",System.Data.SqlDbType.TinyInt)
                                          };
            oSqlParameters[0].Value = oMessageSet.Content;
            oSqlParameters[1].Value = oMessageSet.Memo;
            oSqlParameters[2].Value = oMessageSet.Icon;
            oSqlParameters[3].Value = oMessageSet.MessageType;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddMessageSet", oSqlParameters);
            oMessageSet.MessageSetID = int.Parse(oDataTable.Rows[0]["MessageSetID"].ToString());
        }
        /// <summary>
        /// Sends all four fields of the record identified by MessageSetID to sp_UpdMessageSet; the
        /// table it returns is discarded.
        /// </summary>
        public void Update(MessageSet oMessageSet)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@MessageSetID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@Content",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Memo",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Icon",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@MessageType",System.Data.SqlDbType.TinyInt)
                                          };
            oSqlParameters[0].Value = oMessageSet.MessageSetID;
            oSqlParameters[1].Value = oMessageSet.Content;
            oSqlParameters[2].Value = oMessageSet.Memo;
            oSqlParameters[3].Value = oMessageSet.Icon;
            oSqlParameters[4].Value = oMessageSet.MessageType;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdMessageSet", oSqlParameters);
        }
        /// <summary>
        /// Deletes by ID through ExecuteNonQuery; the method returns nothing that would report
        /// whether a row existed.
        /// </summary>
        public void Delete(int MessageSetID)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@MessageSetID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = MessageSetID;
            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelMessageSet", oSqlParameters);
        }
        /// <summary>
        /// Returns the sp_ListMessageSet table without filtering or reshaping it.
        /// </summary>
        public DataTable MessageSets()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListMessageSet");
            return oDataTable;
        }
        /// <summary>
        /// Calls the same sp_AddMessageSet as Add but also sends the caller's MessageSetID and
        /// reads nothing back, so oMessageSet keeps the ID it already had.
        /// </summary>
        public void AddMessageSet(ref MessageSet oMessageSet)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@MessageSetID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@Content",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Memo",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@Icon",System.Data.SqlDbType.VarChar),
                                              new SqlParameter("@MessageType",System.Data.SqlDbType.TinyInt)
                                          };
            oSqlParameters[0].Value = oMessageSet.MessageSetID;
            oSqlParameters[1].Value = oMessageSet.Content;
            oSqlParameters[2].Value = oMessageSet.Memo;
            oSqlParameters[3].Value = oMessageSet.Icon;
            oSqlParameters[4].Value = oMessageSet.MessageType;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddMessageSet", oSqlParameters);
        }
    }
}
