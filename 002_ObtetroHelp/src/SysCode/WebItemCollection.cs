/*
 * Reads and writes WebItem records through stored procedures on the MainBaseConn connection
 * string, each method using a fresh SqlHelper. ListWebItemCache keeps the ordered list from
 * sp_ListWebItemOrd in the ASP.NET cache under "WebItem". Each write method here (Add, Update,
 * Delete, PreDelete and UpdWebItemOrd) removes that entry after its procedure returns, so the next
 * cached read reloads from the database. HttpRuntime.Cache and HttpContext.Current.Cache are the
 * same application cache, so the removals and the cached read act on one entry. The other list
 * methods bypass the cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using Obtetro.Help.HelperCode;
namespace Obtetro.Help.SysCode
{
    /// <summary>
    ///WebItemCollection 的摘要说明
    /// </summary>
    public class WebItemCollection
    {
        public WebItemCollection()
        {

        }
        #region 实体类方法
        #region 读取
        /// <summary>
        ///依据序号读取信息
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        public WebItem WebItem(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@WebItemID", SqlDbType.Int)};
            parms[0].Value = WebItemID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", parms);
            // An id with no row throws a plain System.Exception without a message.
            if (oDataTable.Rows.Count == 0)
            {
                throw new System.Exception();
            }
            else
            {
                oWebItem.WebItemID = WebItemID;
                // ToString turns a DBNull name or clip into the empty string. The int and byte
                // casts below throw on DBNull or on any other column type, so IsModel and IsMenu
                // must come back as tinyint.
                oWebItem.ItemName = oDataTable.Rows[0]["ItemName"].ToString();
                oWebItem.ItemClip = oDataTable.Rows[0]["ItemClip"].ToString();
                oWebItem.ListOrder = (int)(oDataTable.Rows[0]["ListOrder"]);
                oWebItem.IsDel = (int)(oDataTable.Rows[0]["IsDel"]);
                oWebItem.IsModel = (byte)(oDataTable.Rows[0]["IsModel"]);
                oWebItem.IsMenu = (byte)(oDataTable.Rows[0]["IsMenu"]);
            }
            return oWebItem;
        }
        #endregion
        #region 增加
        /// <summary>
        /// 增加记录
        /// </summary>
        public void Add(ref WebItem oWebItem) 
        {
            // Only five fields are sent; IsModel and IsMenu on the object are not passed to
            // sp_AddWebItem.
            SqlParameter[] parms = new SqlParameter[]
			 {
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@ItemName", SqlDbType.NVarChar),
					new SqlParameter("@ItemClip", SqlDbType.VarChar),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)};
			parms[0].Value = oWebItem.WebItemID;
			parms[1].Value = oWebItem.ItemName;
			parms[2].Value = oWebItem.ItemClip;
			parms[3].Value = oWebItem.ListOrder;
			parms[4].Value = oWebItem.IsDel;
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", parms);		
            // Removal runs only after the procedure returns, so if the procedure throws, the
            // cached list stays in place. Removing a key that is absent does nothing.
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新记录
        /// </summary>
        public void Update(WebItem oWebItem)
        {
            // Like Add, this sends five fields and leaves IsModel and IsMenu out of the call.
            SqlParameter[] parms = new SqlParameter[] 
			 {
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@ItemName", SqlDbType.NVarChar),
					new SqlParameter("@ItemClip", SqlDbType.VarChar),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)};
			parms[0].Value = oWebItem.WebItemID;
			parms[1].Value = oWebItem.ItemName;
			parms[2].Value = oWebItem.ItemClip;
			parms[3].Value = oWebItem.ListOrder;
			parms[4].Value = oWebItem.IsDel;
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", parms);
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion
        #region 删除
        #region 物理删除
        /// <summary>
        /// 删除记录
        /// </summary>
        public void Delete(int WebItemID) 
        {
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@WebItemID", SqlDbType.Int)};
            parms[0].Value = WebItemID;
            SqlHelper oSqlHelper = new SqlHelper();
            // Runs ExecuteNonQuery and then clears the cached list, just like the other writes.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", parms);
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion
        #region 逻辑删除
        /// <summary>
        /// 删除
        /// </summary>
        public void PreDelete(WebItem oWebItem)
        {
            // Only the id and IsDel go to the procedure, so the caller sets IsDel on the object
            // before calling.
            SqlParameter[] parms = new SqlParameter[] {
                new SqlParameter("@WebItemID", SqlDbType.Int) ,
                new SqlParameter("@IsDel", SqlDbType.Int) };
            parms[0].Value = oWebItem.WebItemID;
            parms[1].Value = oWebItem.IsDel;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", parms); 
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion
        #endregion
        #region 列出信息
        /// <summary>
        /// 列出WebItems
        /// </summary>
        public DataTable WebItems()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Reads sp_ListWebItem directly each time; this list is not the one kept in the cache.
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
            return oDataTable;
        }
        #region 更新排序
        /// <summary>
        /// Changes ListOrder for one item only, then removes the cached WebItem table so
        /// ListWebItemCache reloads the new order.
        /// </summary>
        public void UpdWebItemOrd(int WebItemID,int ListOrder)
        {
            SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter("@WebItemID", SqlDbType.Int),
                new SqlParameter("@ListOrder", SqlDbType.Int)};
            parms[0].Value = WebItemID;
            parms[1].Value = ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", parms);
            HttpRuntime.Cache.Remove("WebItem");
        }
        #endregion
        #region 列出排序
        public DataTable ListWebItemOrd()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // This is the query whose result ListWebItemCache stores; calling it directly always
            // hits the database.
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
            return oDataTable;
        }
        #endregion
        #region 列出缓存
        public DataTable ListWebItemCache()
        {
            DataTable oDataTable = new DataTable();
            // CacheTime is written only when absent, so it keeps the time of the first call after
            // the entry was last evicted or removed. This method does not read it.
            if (HttpContext.Current.Cache["CacheTime"]==null)
            {
                HttpContext.Current.Cache["CacheTime"]=System.DateTime.Now;
            }
            // On a hit the stored DataTable object itself is returned, so every caller shares one
            // instance until a write method removes the key. On a miss the fresh table is stored
            // with no expiry set by this call.
            if (HttpContext.Current.Cache["WebItem"] != null)
            {
                oDataTable = (DataTable)(HttpContext.Current.Cache["WebItem"]);
            }
            else
            {
                oDataTable = ListWebItemOrd();
                HttpContext.Current.Cache["WebItem"] = oDataTable;
            }
            return oDataTable;
            
        }
        #endregion
        #region 菜单列出
        public DataTable ListWebItemForMenu()
        {
            DataTable oDataTable = null;
            // An empty parameter array is passed, so sp_ListWebItemForMenu runs with no arguments,
            // the same as the overload without parameters.
            SqlParameter[] parms = new SqlParameter[] { };
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu", parms);
            return oDataTable;
        }
        #endregion
        #region 模块管理列出
        public DataTable ListWebItemForModel()
        {
            DataTable oDataTable = null;
            SqlParameter[] parms = new SqlParameter[] { };
            SqlHelper oSqlHelper = new SqlHelper();
            // Uncached, like ListWebItemForMenu; the result comes straight from
            // sp_ListWebItemForModel.
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", parms);
            return oDataTable;
        }
        #endregion
        #region 模块列出，管理页面
        public DataTable ListWebItemMgt()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Returns sp_ListWebItemMgt's table as is, without touching the WebItem cache.
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
            return oDataTable;
        }
        #endregion
        #endregion
        #endregion


    }
}
