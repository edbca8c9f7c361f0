/*
 * Reads and writes SMItem records through stored procedures on the MainBaseConn connection string.
 * Every method builds its own SqlParameter array, creates a new SqlHelper and runs one procedure,
 * so no connection or state is kept between calls. SMItem fetches one record into an object. Add,
 * Update, PreDelete and UpdSMItemOrd push object fields or single values to the database, and
 * Delete removes a record by ID. The three list methods return whatever table their procedure
 * yields.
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
namespace Obtetro.AppPack.App_Code
{
    public class SMItemCollection
    {
        public SMItemCollection()
        {
        }
        /// <summary>
        /// Looks up one item by ID and copies the first returned row into a new SMItem; the ID is
        /// taken from the argument, not from the row.
        /// </summary>
        public SMItem SMItem(int SMItemID)
        {
            SMItem oSMItem = new SMItem();
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@SMItemID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = SMItemID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetSMItem", oSqlParameters);
            // An empty result raises a plain Exception with no message, so callers that need to
            // handle a missing ID must catch Exception.
            if (oDataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            oSMItem.SMItemID = SMItemID;
            // ToString turns a DBNull text column into an empty string. The direct casts below
            // need SortStyle to arrive as a tinyint byte and IsDel and ListOrder as int, so a NULL
            // or differently typed column throws InvalidCastException.
            oSMItem.ItemName = oDataTable.Rows[0]["ItemName"].ToString();
            oSMItem.ItemInfo = oDataTable.Rows[0]["ItemInfo"].ToString();
            oSMItem.SortStyle = (byte)oDataTable.Rows[0]["SortStyle"];
            oSMItem.IsDel = (int)oDataTable.Rows[0]["IsDel"];
            oSMItem.ListOrder = (int)oDataTable.Rows[0]["ListOrder"];
            return oSMItem;
        }
        /// <summary>
        /// Inserts the item and writes the generated key back into oSMItem.SMItemID, read from the
        /// SMItemID column of the first row sp_AddSMItem returns; an empty result throws when
        /// Rows[0] is read.
        /// </summary>
        public void Add(ref SMItem oSMItem)
        {
            // Values are assigned by index, not by name, so the parameter order here must match
            // the assignments below.
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@ItemName",System.Data.SqlDbType.NVarChar),
                                              new SqlParameter("@ItemInfo",System.Data.SqlDbType.NVarChar),
                                              new SqlParameter("@SortStyle",System.Data.SqlDbType.TinyInt),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ListOrder",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = oSMItem.ItemName;
            oSqlParameters[1].Value = oSMItem.ItemInfo;
            oSqlParameters[2].Value = oSMItem.SortStyle;
            oSqlParameters[3].Value = oSMItem.IsDel;
            oSqlParameters[4].Value = oSMItem.ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddSMItem", oSqlParameters);
            oSMItem.SMItemID = int.Parse(oDataTable.Rows[0]["SMItemID"].ToString());
        }
        /// <summary>
        /// Sends every field, keyed by SMItemID, to sp_UpdSMItem; the returned table is not read.
        /// </summary>
        public void Update(SMItem oSMItem)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@SMItemID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ItemName",System.Data.SqlDbType.NVarChar),
                                              new SqlParameter("@ItemInfo",System.Data.SqlDbType.NVarChar),
                                              new SqlParameter("@SortStyle",System.Data.SqlDbType.TinyInt),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ListOrder",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = oSMItem.SMItemID;
            oSqlParameters[1].Value = oSMItem.ItemName;
            oSqlParameters[2].Value = oSMItem.ItemInfo;
            oSqlParameters[3].Value = oSMItem.SortStyle;
            oSqlParameters[4].Value = oSMItem.IsDel;
            oSqlParameters[5].Value = oSMItem.ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSMItem", oSqlParameters);
        }
        /// <summary>
        /// Removes by ID with ExecuteNonQuery, while the other writers go through ExecuteDataTable.
        /// </summary>
        public void Delete(int SMItemID)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@SMItemID",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = SMItemID;
            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelSMItem", oSqlParameters);
        }
        /// <summary>
        /// Sends only SMItemID and IsDel, so the caller sets IsDel on the object to the wanted flag
        /// before calling; the other fields are not sent.
        /// </summary>
        public void PreDelete(SMItem oSMItem)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@SMItemID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@IsDel",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = oSMItem.SMItemID;
            oSqlParameters[1].Value = oSMItem.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_PreDelSMItem", oSqlParameters);
        }
        /// <summary>
        /// Returns the sp_ListSMItem result as is; its columns depend on that procedure, not on
        /// SMItem.
        /// </summary>
        public DataTable SMItems()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSMItem");
            return oDataTable;
        }
        /// <summary>
        /// Sends one item's new position, for example SMItemID 7 with ListOrder 3, to
        /// sp_UpdSMItemOrd and ignores the returned table.
        /// </summary>
        public void UpdSMItemOrd(int SMItemID, int ListOrder)
        {
            SqlParameter[] oSqlParameters ={
                                              new SqlParameter("@SMItemID",System.Data.SqlDbType.Int),
                                              new SqlParameter("@ListOrder",System.Data.SqlDbType.Int)
                                          };
            oSqlParameters[0].Value = SMItemID;
            oSqlParameters[1].Value = ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSMItemOrd", oSqlParameters);
        }
        /// <summary>
        /// Returns the sp_ListSMItemMgt table unchanged for callers to bind or iterate.
        /// </summary>
        public DataTable ListSMItemMgt()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSMItemMgt");
            return oDataTable;
        }
        /// <summary>
        /// Passes an empty parameter array, so sp_ListSMItemOrd is called with no arguments.
        /// </summary>
        public DataTable ListSMItemOrd()
        {
            DataTable oDataTable = null;
            SqlParameter[] oSqlParameters ={
                                          };
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSMItemOrd", oSqlParameters);
            return oDataTable;
        }
    }
}
