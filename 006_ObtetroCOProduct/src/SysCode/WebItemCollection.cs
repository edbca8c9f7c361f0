/*
 * Wraps the stored procedures for WebItem rows and keeps a cached copy of the ordered list in the
 * ASP.NET application cache under the key "WebItem". Add, Update, Delete, PreDelete and
 * UpdWebItemOrd each remove that key after their procedure returns. The next ListWebItemCache call
 * then finds the key empty and reloads the list through ListWebItemOrd. Other list methods always
 * query the database directly. ListWebItemCache reads HttpContext.Current, so it needs a live
 * request, while the write methods use HttpRuntime.Cache, which is the same cache.
 */
using System;
using Obtetro.COProduct.HelperCode;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Configuration;

namespace  Obtetro.COProduct.SysCode
{	
	///<summary>
	/// WebItemCollection
	/// </summary>

	public class WebItemCollection
	{

		#region constructors

		/// <summary>
		/// No state is created; the only shared data is the application cache entry.
		/// </summary>
		public WebItemCollection()
		{
		}
		#endregion


		#region Public Methods

		//Get One
		public WebItem WebItem(int WebItemID)
		{

			WebItem oWebItem = new WebItem();
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int)};
			parameters[0].Value = WebItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			// Same pattern as the other collections: one stored procedure, with only the first row
			// used.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", parameters);
			// A missing ID throws a bare Exception rather than returning null.
			if (oDataTable.Rows.Count==0) {
				throw new Exception();
			}
			
				oWebItem.WebItemID = WebItemID;
				oWebItem.ItemName = oDataTable.Rows[0]["ItemName"].ToString();
				oWebItem.ItemClip = oDataTable.Rows[0]["ItemClip"].ToString();
				oWebItem.ListOrder = (int) oDataTable.Rows[0]["ListOrder"];
				// IsDel is read as int, while IsModel and IsMenu are read as byte, so each cast
				// needs the matching column type or it throws InvalidCastException.
				oWebItem.IsDel = (int) oDataTable.Rows[0]["IsDel"];
				oWebItem.IsModel = (byte) oDataTable.Rows[0]["IsModel"];
				oWebItem.IsMenu = (byte) oDataTable.Rows[0]["IsMenu"];
			return oWebItem;
		}

		//Add
		public void Add(ref WebItem oWebItem)
		{
			// Add sends WebItemID itself and reads nothing back, so the caller chooses the key.
			// Neither Add nor Update sends IsModel or IsMenu.
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int),
						 new SqlParameter("@ItemName", SqlDbType.NVarChar),
						 new SqlParameter("@ItemClip", SqlDbType.VarChar),
						 new SqlParameter("@ListOrder", SqlDbType.Int),
						 new SqlParameter("@IsDel", SqlDbType.Int)};
			parameters[0].Value = oWebItem.WebItemID;
			parameters[1].Value = oWebItem.ItemName;
			parameters[2].Value = oWebItem.ItemClip;
			parameters[3].Value = oWebItem.ListOrder;
			parameters[4].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", parameters);
			// The cache entry is removed only after the procedure succeeds. If the procedure
			// throws, Remove is never reached and the old list stays cached.
			System.Web.HttpRuntime.Cache.Remove("WebItem");
		}

		//Update
		public void Update(WebItem oWebItem)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int),
						 new SqlParameter("@ItemName", SqlDbType.NVarChar),
						 new SqlParameter("@ItemClip", SqlDbType.VarChar),
						 new SqlParameter("@ListOrder", SqlDbType.Int),
						 new SqlParameter("@IsDel", SqlDbType.Int)};
			parameters[0].Value = oWebItem.WebItemID;
			parameters[1].Value = oWebItem.ItemName;
			parameters[2].Value = oWebItem.ItemClip;
			parameters[3].Value = oWebItem.ListOrder;
			parameters[4].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", parameters);
			// Clearing the key makes the next ListWebItemCache call load the edited row.
			System.Web.HttpRuntime.Cache.Remove("WebItem");

		}

		//Delete
		public void Delete(int WebItemID)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int)};
			parameters[0].Value = WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", parameters);
			// The cache is cleared after a delete as well, so removed items drop out of the cached
			// list on its next load.
			System.Web.HttpRuntime.Cache.Remove("WebItem");

		}

		//PreDelete
		public void PreDelete(WebItem oWebItem)
		{
			// Only WebItemID and IsDel are taken from the object, so the caller sets IsDel before
			// calling; Delete, by contrast, sends just the ID.
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int),
									 new SqlParameter("@IsDel", SqlDbType.Int)};
			parameters[0].Value = oWebItem.WebItemID;
			parameters[1].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", parameters);
			System.Web.HttpRuntime.Cache.Remove("WebItem");

		}

		//List
		public DataTable WebItems()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
			return oDataTable;
		}

		//UpdWebItemOrd
		public void UpdWebItemOrd(int WebItemID,int ListOrder)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@WebItemID", SqlDbType.Int),
						 new SqlParameter("@ListOrder", SqlDbType.Int)};
			parameters[0].Value = WebItemID;
			parameters[1].Value = ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", parameters);
			// Reordering also clears the cache, because the cached table comes from the ordered
			// list.
			System.Web.HttpRuntime.Cache.Remove("WebItem");

		}

		//ListWebItemOrd
		public DataTable ListWebItemOrd()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
			return oDataTable;
		}

			//ListWebItemCache
		public DataTable ListWebItemCache()
		{
			DataTable oDataTable = new DataTable();

			// CacheTime is written only when absent, so it keeps the time of the first call that
			// found it empty.
			if(System.Web.HttpContext.Current.Cache["CacheTime"] == null)
			{
				System.Web.HttpContext.Current.Cache["CacheTime"] = DateTime.Now;
			}

			if(System.Web.HttpContext.Current.Cache["WebItem"] != null)
			{
				// Callers receive the same DataTable instance that stays in the cache, so changes
				// they make to it are seen by later callers until the key is removed.
				oDataTable = (DataTable) System.Web.HttpContext.Current.Cache["WebItem"];
			}
			else
			{
				oDataTable = ListWebItemOrd();
				// The indexer stores the entry with no expiry, so it lasts until a write method
				// removes it or the cache evicts it.
				System.Web.HttpContext.Current.Cache["WebItem"] = oDataTable;
			}

			return oDataTable;
		}

		//ListWebItemForMenu
		public DataTable ListWebItemForMenu()
		{
			DataTable oDataTable = null;
			// An empty parameter array is passed, so the procedure receives no arguments.
			SqlParameter[] parameters = new SqlParameter[] {};
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu",parameters);
			return oDataTable;
		}

		//ListWebItemForModel
		public DataTable ListWebItemForModel()
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {};
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel",parameters);
			return oDataTable;
		}

		//ListWebItemMgt
		public DataTable ListWebItemMgt()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			// Like WebItems, this bypasses the cache and queries the database on every call.
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
			return oDataTable;
		}
		#endregion
	}
}
