/*
 * Reads and writes WebItem rows through stored procedures on MainBaseConn, and keeps one
 * process-wide copy of the ordered list under the cache key "WebItem". ListWebItemCache fills that
 * entry from ListWebItemOrd when it is missing. Every write method (add, update, delete, PreDelete
 * and reorder) removes the key after its database call, so the next cached read reloads from the
 * database. HttpRuntime.Cache and HttpContext.Current.Cache are the same application cache, so the
 * removals and the reads work on one entry. All other list methods query the database on every
 * call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using Obtetro.Hire.HelperCode;
namespace Obtetro.Hire.SysCode
{
	public class WebItemCollection
	{
		public WebItemCollection()
		{
		}
		/// <summary>
		/// Throws a bare Exception when no row matches. ListOrder and IsDel are unboxed as int,
		/// while IsModel and IsMenu are unboxed as byte, which matches SQL tinyint. A NULL or a
		/// different column type in any of them throws InvalidCastException.
		/// </summary>
		public WebItem WebItem(int WebItemID)
		{
			WebItem oWebItem = new WebItem();
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=WebItemID;
			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem",parameters);
			if(dSys.Rows.Count==0){ throw new Exception(); }
			oWebItem.WebItemID = WebItemID;
			oWebItem.ItemName = dSys.Rows[0]["ItemName"].ToString();
			oWebItem.ItemClip = dSys.Rows[0]["ItemClip"].ToString();

			oWebItem.ListOrder = (int)dSys.Rows[0]["ListOrder"];

			oWebItem.IsDel = (int)dSys.Rows[0]["IsDel"];

			oWebItem.IsModel = (byte)dSys.Rows[0]["IsModel"];
			oWebItem.IsMenu = (byte)dSys.Rows[0]["IsMenu"];

			return oWebItem;
		}

		/// <summary>
		/// Sends the caller's WebItemID with four other fields but reads nothing back, so the
		/// object's ID stays as it was. IsModel and IsMenu are not sent.
		/// </summary>
		public void Add(ref WebItem oWebItem)
		{
			SqlParameter[] parameters = new SqlParameter[5];
			parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=oWebItem.WebItemID;
			parameters[1]=new SqlParameter("@ItemName",SqlDbType.NVarChar); parameters[1].Value=oWebItem.ItemName;
			parameters[2]=new SqlParameter("@ItemClip",SqlDbType.VarChar); parameters[2].Value=oWebItem.ItemClip;
			parameters[3]=new SqlParameter("@ListOrder",SqlDbType.Int); parameters[3].Value=oWebItem.ListOrder;
			parameters[4]=new SqlParameter("@IsDel",SqlDbType.Int); parameters[4].Value=oWebItem.IsDel;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem",parameters);
			// The key is removed only after the procedure returns, so if the call throws, the
			// cached list is left untouched.
			HttpRuntime.Cache.Remove("WebItem");

		}

		/// <summary>
		/// Sends the same five fields as Add, so IsModel and IsMenu are not changed by this call.
		/// </summary>
		public void Update(WebItem oWebItem)
		{
			SqlParameter[] parameters = new SqlParameter[5];
			parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=oWebItem.WebItemID;
			parameters[1]=new SqlParameter("@ItemName",SqlDbType.NVarChar); parameters[1].Value=oWebItem.ItemName;
			parameters[2]=new SqlParameter("@ItemClip",SqlDbType.VarChar); parameters[2].Value=oWebItem.ItemClip;
			parameters[3]=new SqlParameter("@ListOrder",SqlDbType.Int); parameters[3].Value=oWebItem.ListOrder;
			parameters[4]=new SqlParameter("@IsDel",SqlDbType.Int); parameters[4].Value=oWebItem.IsDel;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem",parameters);
			HttpRuntime.Cache.Remove("WebItem");

		}
		
		/// <summary>
		/// Uses ExecuteNonQuery and clears the cached list after the call returns.
		/// </summary>
		public void Delete(int WebItemID)
		{
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=WebItemID;
		    SqlHelper Sqlh= new SqlHelper();
            Sqlh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem",parameters);
            HttpRuntime.Cache.Remove("WebItem");
		}

		/// <summary>
		/// Sends only WebItemID and the object's IsDel value, so set IsDel before calling. The
		/// value is stored through sp_PreDelWebItem, and the cache is cleared afterwards.
		/// </summary>
		public void PreDelete(WebItem oWebItem)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=oWebItem.WebItemID;
			parameters[1]=new SqlParameter("@IsDel",SqlDbType.Int); parameters[1].Value=oWebItem.IsDel;

			SqlHelper Sqlh= new SqlHelper();
			DataTable dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem",parameters);
			HttpRuntime.Cache.Remove("WebItem");

		}
		/// <summary>
		/// Returns the sp_ListWebItem result straight from the database; the cache is not used.
		/// </summary>
		public DataTable WebItems()
		{
			DataTable dSys=null;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
			return dSys;
		}
        
        /// <summary>
        /// Sets ListOrder for one item, then clears the cache so the cached order is rebuilt on the
        /// next read.
        /// </summary>
        public void UpdWebItemOrd(int WebItemID,int ListOrder)
        {
            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int); parameters[0].Value=WebItemID;
            parameters[1]=new SqlParameter("@ListOrder",SqlDbType.Int); parameters[1].Value=ListOrder;
            
            SqlHelper Sqlh= new SqlHelper();
            DataTable dWebItem=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd",parameters);
            HttpRuntime.Cache.Remove("WebItem");
        }
        /// <summary>
        /// Serves as the source that ListWebItemCache stores on a miss.
        /// </summary>
        public DataTable ListWebItemOrd()
		{
			DataTable dSys=null;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
			return dSys;
		}
        
        /// <summary>
        /// Needs HttpContext.Current, so it only works during a request. The cache holds a
        /// reference to one shared table, so every caller gets the same instance until a write
        /// removes the key, and any change a caller makes to it is seen by later readers.
        /// </summary>
        public DataTable ListWebItemCache()
        {
            DataTable dSys = new DataTable();
            // Sets CacheTime to the current time only while that key is absent; nothing in this
            // class reads it.
            if (HttpContext.Current.Cache["CacheTime"] == null)
            {
                HttpContext.Current.Cache["CacheTime"] = DateTime.Now;
            }
            // On a hit the cached table is returned without a database call. On a miss it is
            // loaded and stored through the indexer, which sets no expiration, so only a write
            // method here or cache eviction clears it.
            if (HttpContext.Current.Cache["WebItem"] != null)
            {
                dSys = (DataTable)HttpContext.Current.Cache["WebItem"];
            }
            else
            {
			    dSys=ListWebItemOrd();
                HttpContext.Current.Cache["WebItem"] = dSys;
            }
	        return dSys;
        }

        /// <summary>
        /// Returns sp_ListWebItemForMenu's rows and sends an empty parameter array; the cache is
        /// not used.
        /// </summary>
        public DataTable ListWebItemForMenu()
        {
            DataTable dSys = null;
            SqlParameter[] parameters = new SqlParameter[0];
            SqlHelper Sqlh =new SqlHelper();
            dSys = Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu",parameters);
            return dSys;
        }

        /// <summary>
        /// Returns sp_ListWebItemForModel's rows and sends an empty parameter array; the cache is
        /// not used.
        /// </summary>
        public DataTable ListWebItemForModel()
        {
            DataTable dSys = null;
            SqlParameter[] parameters = new SqlParameter[0];
            SqlHelper Sqlh = new SqlHelper();
            dSys = Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", parameters);
            return dSys;
        }
        
        /// <summary>
        /// Returns sp_ListWebItemMgt's rows, sends no parameters and does not use the cache.
        /// </summary>
        public DataTable ListWebItemMgt()
		{
			DataTable dSys=null;
			SqlHelper Sqlh=new SqlHelper();
			dSys=Sqlh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
			return dSys;
		}

	}
}
