/*
 * Manages the site's function items through stored procedures on MainBaseConn, with a new
 * SqlHelper for each call. Each write (Add, Update, Delete, PreDelete, UpdWebItemOrd) removes the
 * "WebItem" entry from the runtime cache after its procedure returns. The next ListWebItemCache
 * call then reloads the ordered list from sp_ListWebItemOrd and stores it again. HttpRuntime.Cache
 * and HttpContext.Current.Cache are the same cache, so the removal reaches the entry that
 * ListWebItemCache sets. The other list methods always query the database and do not use the
 * cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.FeedBack.HelperCode;
using System.Configuration;
using System.Web;

namespace Obtetro.FeedBack.SysCode
{
    public class WebItemCollection
    {
        public WebItemCollection()
        {
        }

        /// <summary>
        /// 取得某个功能
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        public WebItem WebItem(int WebItemID)
        {
            WebItem oWebItem = new WebItem();

            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", p);

            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }

            // WebItemID is set from the argument. IsDel is cast as int but IsModel and IsMenu as
            // byte, so the column types must match or the cast throws.
            oWebItem.WebItemID = WebItemID;
            oWebItem.ItemName = (string)dt.Rows[0]["ItemName"].ToString();
            oWebItem.ItemClip = (string)dt.Rows[0]["ItemClip"].ToString();
            oWebItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
            oWebItem.IsDel = (int)dt.Rows[0]["IsDel"];
            oWebItem.IsModel = (byte)dt.Rows[0]["IsModel"];
            oWebItem.IsMenu = (byte)dt.Rows[0]["IsMenu"];

            return oWebItem;
        }

        /// <summary>
        /// 增加功能
        /// </summary>
        /// <param name="oWebItem"></param>
        public void Add(ref WebItem oWebItem)
        {
            SqlParameter[] p = new SqlParameter[5];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = oWebItem.WebItemID;
            p[1] = new SqlParameter("@ItemName", SqlDbType.NVarChar);
            p[1].Value = oWebItem.ItemName;
            p[2] = new SqlParameter("@ItemClip", SqlDbType.VarChar);
            p[2].Value = oWebItem.ItemClip;
            p[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            p[3].Value = oWebItem.ListOrder;
            p[4] = new SqlParameter("@IsDel", SqlDbType.Int);
            p[4].Value = oWebItem.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", p);
            // The removal runs only after the procedure returns; if the call throws, the cached
            // list stays as it was.
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// 修改功能
        /// </summary>
        /// <param name="oWebItem"></param>
        public void Update(WebItem oWebItem)
        {
            SqlParameter[] p = new SqlParameter[5];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = oWebItem.WebItemID;
            p[1] = new SqlParameter("@ItemName", SqlDbType.NVarChar);
            p[1].Value = oWebItem.ItemName;
            p[2] = new SqlParameter("@ItemClip", SqlDbType.VarChar);
            p[2].Value = oWebItem.ItemClip;
            p[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            p[3].Value = oWebItem.ListOrder;
            p[4] = new SqlParameter("@IsDel", SqlDbType.Int);
            p[4].Value = oWebItem.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", p);
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// 删除功能
        /// </summary>
        /// <param name="WebItemID"></param>
        public void Delete(int WebItemID)
        {
            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", p);
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// 移到回收站
        /// </summary>
        /// <param name="oWebItem"></param>
        public void PreDelete(WebItem oWebItem)
        {
            SqlParameter[] p = new SqlParameter[2];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = oWebItem.WebItemID;
            p[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            p[1].Value = oWebItem.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", p);
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// 列出所有功能
        /// </summary>
        /// <returns></returns>
        public DataTable WebItems()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");

            return dt;
        }

        /// <summary>
        /// 修改单个站点排序
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <param name="ListOrder"></param>
        public void UpdWebItemOrd(int WebItemID, int ListOrder)
        {
            // The cached "WebItem" table is removed after the change, so ListWebItemCache reloads
            // the new order.
            SqlParameter[] p = new SqlParameter[2];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = WebItemID;
            p[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            p[1].Value = ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", p);
            HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// 列出站点功能排序
        /// </summary>
        /// <returns></returns>
        public DataTable ListWebItemOrd()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");

            return dt;
        }

        /// <summary>
        /// 从缓存中读取功能
        /// </summary>
        /// <returns></returns>
        public DataTable ListWebItemCache()
        {
            DataTable dt = new DataTable();

            // CacheTime records when this method first found no such entry; it is not reset when
            // "WebItem" is removed and is not read in this class.
            if (HttpContext.Current.Cache["CacheTime"] == null)
            {
                HttpContext.Current.Cache["CacheTime"] = DateTime.Now;
            }

            // The returned table is the cached instance itself, so changes a caller makes to it
            // are seen by later callers until the entry is removed.
            if (HttpContext.Current.Cache["WebItem"] != null)
            {
                dt = (DataTable)HttpContext.Current.Cache["WebItem"];
            }
            else
            {
                dt = ListWebItemOrd();
                HttpContext.Current.Cache["WebItem"] = dt;
            }

            return dt;
        }

        /// <summary>
        /// 得到菜单
        /// </summary>
        /// <returns></returns>
        public DataTable ListWebItemForMenu()
        {
            DataTable dt = null;

            SqlParameter[] p = new SqlParameter[0];

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu", p);

            return dt;
        }

        /// <summary>
        /// 得到类目
        /// </summary>
        /// <returns></returns>
        public DataTable ListWebItemForModel()
        {
            DataTable dt = null;

            SqlParameter[] p = new SqlParameter[0];

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", p);

            return dt;
        }

        /// <summary>
        /// 列出功能管理列表
        /// </summary>
        /// <returns></returns>
        public DataTable ListWebItemMgt()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");

            return dt;
        }
    }
}
