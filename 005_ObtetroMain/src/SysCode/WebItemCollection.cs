/*
 * Reads and writes site item records through stored procedures on the MainBaseConn connection
 * string, and keeps one ordered item list in the ASP.NET application cache under the key
 * "WebItem". ListWebItemCache fills that entry from ListWebItemOrd on a miss. Every method here
 * that changes item rows or their order removes the entry after its procedure call, so the next
 * cached read reloads from the database. The other list methods query the database on each call,
 * and the single-item read maps the first result row onto a WebItem object.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class WebItemCollection
    {
        public WebItemCollection() { }

        #region Interface

        /// <summary>
        /// Loads one item via sp_GetWebItem, and an empty result throws a message-less Exception.
        /// The unboxing casts need ListOrder and IsDel as SQL int and IsModel and IsMenu as
        /// tinyint; DBNull in any of them throws InvalidCastException.
        /// </summary>
        public WebItem WebItem(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@WebItemID",SqlDbType.Int)
			};

            param[0].Value = WebItemID;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", param);

            if (dt.Rows.Count == 0)
                throw new Exception();

            oWebItem.WebItemID = WebItemID;
            oWebItem.ItemName = dt.Rows[0]["ItemName"].ToString();
            oWebItem.ItemClip = dt.Rows[0]["ItemClip"].ToString();
            oWebItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
            oWebItem.IsDel = (int)dt.Rows[0]["IsDel"];

            oWebItem.IsModel = (byte)dt.Rows[0]["IsModel"] ;
            oWebItem.IsMenu = (byte)dt.Rows[0]["IsMenu"];

            return oWebItem;
        }

        /// <summary>
        /// Sends the caller's WebItemID along with name, clip, order and IsDel. IsModel and IsMenu
        /// are not passed, and nothing is read back into the object.
        /// </summary>
        public void Add(ref WebItem oWebItem)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@WebItemID",SqlDbType.Int), 
				new SqlParameter("@ItemName",SqlDbType.NVarChar), 
				new SqlParameter("@ItemClip",SqlDbType.VarChar), 
				new SqlParameter("@ListOrder",SqlDbType.Int), 
				new SqlParameter("@IsDel",SqlDbType.Int) 
			};

            param[0].Value = oWebItem.WebItemID;
            param[1].Value = oWebItem.ItemName;
            param[2].Value = oWebItem.ItemClip;
            param[3].Value = oWebItem.ListOrder;
            param[4].Value = oWebItem.IsDel;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", param);
            // HttpRuntime.Cache is the same application cache that HttpContext.Current.Cache
            // returns, so this removal is seen by ListWebItemCache. It runs only after the
            // procedure returns, so an insert that throws leaves the cached list in place.
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Updates the same five fields as Add, keyed on WebItemID.
        /// </summary>
        public void Update(WebItem oWebItem)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@WebItemID",SqlDbType.Int), 
				new SqlParameter("@ItemName",SqlDbType.NVarChar), 
				new SqlParameter("@ItemClip",SqlDbType.VarChar), 
				new SqlParameter("@ListOrder",SqlDbType.Int), 
				new SqlParameter("@IsDel",SqlDbType.Int) 
			};

            param[0].Value = oWebItem.WebItemID;
            param[1].Value = oWebItem.ItemName;
            param[2].Value = oWebItem.ItemClip;
            param[3].Value = oWebItem.ListOrder;
            param[4].Value = oWebItem.IsDel;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", param);
            HttpRuntime.Cache.Remove("WebItem");
        }

        public void Delete(int WebItemID)
        {
            // Removes the row through ExecuteNonQuery and then drops the cached list.
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@WebItemID",SqlDbType.Int) };
            param[0].Value = WebItemID;

            SqlHelper oSql = new SqlHelper();
            oSql.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", param);
            HttpRuntime.Cache.Remove("WebItem");

        }

        /// <summary>
        /// Unlike Delete, passes the object's IsDel value along with its ID to sp_PreDelWebItem, so
        /// the caller sets IsDel before calling.
        /// </summary>
        public void PreDelete(WebItem oWebItem)
        {
            SqlParameter[] param = new SqlParameter[] { 
				new SqlParameter("@WebItemID",SqlDbType.Int), 
				new SqlParameter("@IsDel",SqlDbType.Int) 
			};

            param[0].Value = oWebItem.WebItemID;
            param[1].Value = oWebItem.IsDel;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", param);
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion 增\改\删\查 栏目

        #region 栏目维护

        /// <summary>
        /// Returns the sp_ListWebItem table straight from the database, bypassing the cache.
        /// </summary>
        public DataTable WebItems()
        {
            DataTable tlWebItem = null;

            SqlHelper oSql = new SqlHelper();
            tlWebItem = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");

            return tlWebItem;
        }

        /// <summary>
        /// Changes one item's ListOrder. The cached list is the ordered one, so it is removed here
        /// too.
        /// </summary>
        public void UpdWebItemOrd(int WebItemID, int ListOrder)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@WebItemID",SqlDbType.Int), 
				new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = WebItemID;
            param[1].Value = ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", param);
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Supplies the cached list; calling it directly always goes to the database.
        /// </summary>
        public DataTable ListWebItemOrd()
        {
            DataTable tlWebItem = null;

            SqlHelper oSql = new SqlHelper();
            tlWebItem = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");

            return tlWebItem;
        }

        /// <summary>
        /// 缓存读栏目
        /// </summary>
        public DataTable ListWebItemCache()
        {
            // HttpContext.Current is null outside a request, so calling this method without one
            // throws NullReferenceException.
            DataTable _tlWebItem = new DataTable();

            if (HttpContext.Current.Cache["CacheTime"] == null)
            {
                // CacheTime is stored only when absent, so it holds the time of the first call
                // that found it missing; this class never reads it.
                HttpContext.Current.Cache["CacheTime"] = DateTime.Now;
            }

            // The cache indexer stores the value with no expiry or dependency, so the list stays
            // until a write method removes it or memory pressure or an application restart evicts
            // it. Add, Update, Delete, PreDelete and UpdWebItemOrd remove it, so the next read reloads.
            if (HttpContext.Current.Cache["WebItem"] != null)
            {
                // The cached DataTable itself is returned, not a copy, so a caller that edits its
                // rows changes the list every later caller gets until the entry is removed.
                _tlWebItem = (DataTable)HttpContext.Current.Cache["WebItem"];
            }
            else
            {
                _tlWebItem = ListWebItemOrd();
                // Two requests that miss at the same moment both query the database, and the later
                // assignment replaces the earlier table.
                HttpContext.Current.Cache["WebItem"] = _tlWebItem;
            }
            return _tlWebItem;
        }

        /// <summary>
        /// Fetches the sp_ListWebItemForMenu rows on every call, passing an empty parameter array.
        /// </summary>
        public DataTable ListWebItemForMenu()
        {
            DataTable tlWebItem = null;
            SqlParameter[] param = new SqlParameter[] { };

            SqlHelper oSql = new SqlHelper();
            tlWebItem = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu",param);

            return tlWebItem;
        }

        /// <summary>
        /// Fetches the sp_ListWebItemForModel rows on every call, with no cache involved.
        /// </summary>
        public DataTable ListWebItemForModel()
        {
            DataTable tlWebItem = null;
            SqlParameter[] param = new SqlParameter[] { };

            SqlHelper oSql = new SqlHelper();
            tlWebItem = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", param);

            return tlWebItem;
        }

        /// <summary>
        /// Returns the sp_ListWebItemMgt table directly, without caching or parameters.
        /// </summary>
        public DataTable ListWebItemMgt()
        {
            DataTable tlWebItem = null;

            SqlHelper oSql = new SqlHelper();
            tlWebItem = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");

            return tlWebItem;
        }
        #endregion 栏目维护
    }
}
