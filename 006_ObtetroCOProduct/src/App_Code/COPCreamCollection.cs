/*
 * Wraps the stored procedures for COPCream rows in the MainBaseConn database. It covers reading
 * one row, adding, updating and deleting rows, listing them all, changing list order, and lookups
 * by SortPath or COPItemID. The class holds no state: each method reads the connection string,
 * builds its own SqlParameter array, creates a new SqlHelper and runs one stored procedure. Calls
 * therefore need no set order, and one instance can serve any number of them. Reads return either
 * a filled COPCream or the procedure's DataTable as it comes back.
 */
using System;
using Obtetro.COProduct.HelperCode;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Configuration;

namespace  Obtetro.COProduct.App_Code
{	
	///<summary>
	/// COPCreamCollection
	/// </summary>

	public class COPCreamCollection
	{

		#region constructors

		/// <summary>
		/// Nothing is initialised here; all setup happens inside each call.
		/// </summary>
		public COPCreamCollection()
		{
		}
		#endregion


		#region Public Methods

		//Get One
		public COPCream COPCream(int COPCreamID)
		{

			// The object is filled only after the row count check, so an unknown ID never yields a
			// half-filled COPCream.
			COPCream oCOPCream = new COPCream();
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPCreamID", SqlDbType.Int)};
			parameters[0].Value = COPCreamID;
			SqlHelper oSqlHelper = new SqlHelper();
			// If MainBaseConn is missing from configuration, the ConnectionStrings indexer returns
			// null and reading ConnectionString throws before the database is reached.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetCOPCream", parameters);
			// A missing row raises a bare Exception with no message instead of returning null, so
			// callers must catch it to tell "not found" apart from success.
			if (oDataTable.Rows.Count==0) {
				throw new Exception();
			}
			
				// The key comes from the argument, not from the returned row.
				oCOPCream.COPCreamID = COPCreamID;
				// Only the first row is read. The (int) casts throw InvalidCastException on
				// DBNull, while SortPath goes through ToString, which turns DBNull into an empty
				// string.
				oCOPCream.COPItemID = (int) oDataTable.Rows[0]["COPItemID"];
				oCOPCream.COPSortID = (int) oDataTable.Rows[0]["COPSortID"];
				oCOPCream.SortPath = oDataTable.Rows[0]["SortPath"].ToString();
				oCOPCream.ListOrder = (int) oDataTable.Rows[0]["ListOrder"];
			return oCOPCream;
		}

		//Add
		public void Add(ref COPCream oCOPCream)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPItemID", SqlDbType.Int),
						 new SqlParameter("@COPSortID", SqlDbType.Int),
						 new SqlParameter("@SortPath", SqlDbType.VarChar),
						 new SqlParameter("@ListOrder", SqlDbType.Int)};
			parameters[0].Value = oCOPCream.COPItemID;
			parameters[1].Value = oCOPCream.COPSortID;
			parameters[2].Value = oCOPCream.SortPath;
			parameters[3].Value = oCOPCream.ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddCOPCream", parameters);
			// The new key is taken from the first row sp_AddCOPCream returns and written back into
			// the caller's object. ToString followed by Int32.Parse accepts other numeric column
			// types, so a bigint holding 57 still yields 57. An empty result throws
			// IndexOutOfRangeException.
			oCOPCream.COPCreamID = Int32.Parse(oDataTable.Rows[0]["COPCreamID"].ToString());
		}

		//Update
		public void Update(COPCream oCOPCream)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPCreamID", SqlDbType.Int),
						 new SqlParameter("@COPItemID", SqlDbType.Int),
						 new SqlParameter("@COPSortID", SqlDbType.Int),
						 new SqlParameter("@SortPath", SqlDbType.VarChar),
						 new SqlParameter("@ListOrder", SqlDbType.Int)};
			parameters[0].Value = oCOPCream.COPCreamID;
			parameters[1].Value = oCOPCream.COPItemID;
			parameters[2].Value = oCOPCream.COPSortID;
			parameters[3].Value = oCOPCream.SortPath;
			parameters[4].Value = oCOPCream.ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			// The returned table is discarded. COPCreamID picks the row, and the other four fields
			// are sent as they stand on the object.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPCream", parameters);

		}

		//Delete
		public void Delete(int COPCreamID)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPCreamID", SqlDbType.Int)};
			parameters[0].Value = COPCreamID;

			SqlHelper oSqlHelper = new SqlHelper();
			// ExecuteNonQuery is used because no rows come back; what happens for an ID that does
			// not exist is decided by sp_DelCOPCream.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelCOPCream", parameters);

		}

		//List
		public DataTable COPCreams()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPCream");
			return oDataTable;
		}

		//UpdCOPCreamOrd
		public void UpdCOPCreamOrd(int COPCreamID,int ListOrder)
		{
			// Only ListOrder is sent with the key, so one row can be reordered without resending
			// its other fields.
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPCreamID", SqlDbType.Int),
						 new SqlParameter("@ListOrder", SqlDbType.Int)};
			parameters[0].Value = COPCreamID;
			parameters[1].Value = ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPCreamOrd", parameters);

		}

		//ListCOPCreamOrd
		public DataTable ListCOPCreamOrd(string SortPath)
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@SortPath", SqlDbType.VarChar)};
			parameters[0].Value = SortPath;
			SqlHelper oSqlHelper = new SqlHelper();
			// SortPath is a VarChar parameter with no size, so SqlParameter takes the size from
			// the string it is given.
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPCreamOrd",parameters);
			return oDataTable;
		}

		//TopCOPCreamChk
		public DataTable TopCOPCreamChk(int COPItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPItemID", SqlDbType.Int)};
			parameters[0].Value = COPItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			// The result is returned as it comes back from sp_TopCOPCreamChk and may have no rows.
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopCOPCreamChk",parameters);
			return oDataTable;
		}

		//TopCOPCreamByCon
		public DataTable TopCOPCreamByCon(int TopCon,string SortPath)
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@TopCon", SqlDbType.Int),
						 new SqlParameter("@SortPath", SqlDbType.VarChar)};
			// TopCon is passed through unchecked; zero or negative values are left to the
			// procedure.
			parameters[0].Value = TopCon;
			parameters[1].Value = SortPath;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopCOPCreamByCon",parameters);
			return oDataTable;
		}

		//DelCOPCreamByItem
		public void DelCOPCreamByItem(int COPItemID)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPItemID", SqlDbType.Int)};
			parameters[0].Value = COPItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			// The filter is COPItemID rather than the row key, so one call can remove several rows
			// linked to the same item.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelCOPCreamByItem", parameters);

		}
		#endregion
	}
}
