/*
 * Manages WebItem records through stored procedures on the MainBaseConn database and fronts the
 * ordered list with an application-wide cache entry. Each write method runs its procedure first
 * and only then removes the "WebItem" key from HttpRuntime.Cache. That is the same cache
 * ListWebItemCache reads through HttpContext.Current.Cache. If a procedure call throws, the
 * removal is skipped and the cached list stays as it was. The other list methods query the
 * database on every call.
 */
using System;
using System.Data;
using System.Configuration;
using Obtetro.AppPack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.AppPack.SysCode
{
    public class WebItemCollection
    {
        public WebItemCollection()
        {
        }

        /// <summary>
        /// Copies the first returned row into a new WebItem and throws a message-less base
        /// Exception when none comes back. ListOrder and IsDel must arrive as Int32 and IsModel and
        /// IsMenu as Byte, since the unboxing casts reject NULL and other types.
        /// </summary>
        public WebItem WebItem(int WebItemID)
        {
            WebItem oWebItem = new WebItem();

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = WebItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            System.Data.DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", myParameter);

            //Ê×Ïî¼ì²é
            if (dt.Rows.Count == 0)
            {
                //´íÎóÉèÖÃ¡û
                throw new Exception();
            }

            oWebItem.WebItemID = WebItemID;
            oWebItem.ItemName = dt.Rows[0]["ItemName"].ToString();
            oWebItem.ItemClip = dt.Rows[0]["ItemClip"].ToString();
            oWebItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
            oWebItem.IsDel = (int)dt.Rows[0]["IsDel"];
            oWebItem.IsModel = (byte)dt.Rows[0]["IsModel"];
            oWebItem.IsMenu = (byte)dt.Rows[0]["IsMenu"];

            return oWebItem;
        }

        /// <summary>
        /// Sends five fields, including the WebItemID already on the caller's object. Unlike the
        /// FLUnit and ModelStyle Add methods, nothing is written back into oWebItem, so the ref
        /// argument leaves the caller's variable as it was.
        /// </summary>
        public void Add(ref WebItem oWebItem)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[5];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = oWebItem.WebItemID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@ItemName", SqlDbType.NVarChar);
            myParameter[1].Value = oWebItem.ItemName;
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@ItemClip", SqlDbType.VarChar);
            myParameter[2].Value = oWebItem.ItemClip;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[3].Value = oWebItem.ListOrder;
            myParameter[4] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[4].Value = oWebItem.IsDel;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_AddWebItem", myParameter);
            // Removing a key that is not cached simply returns null, so this step is harmless even
            // if the list was never loaded.
            System.Web.HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Uses the same five parameters as Add, with WebItemID serving as the key. IsModel and
        /// IsMenu, which WebItem(id) reads, are not passed by either method.
        /// </summary>
        public void Update(WebItem oWebItem)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[5];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = oWebItem.WebItemID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@ItemName", SqlDbType.NVarChar);
            myParameter[1].Value = oWebItem.ItemName;
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@ItemClip", SqlDbType.VarChar);
            myParameter[2].Value = oWebItem.ItemClip;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[3].Value = oWebItem.ListOrder;
            myParameter[4] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[4].Value = oWebItem.IsDel;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", myParameter);
            System.Web.HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Deletes by ID through ExecuteNonQuery and then drops the cached list, so the next
        /// ListWebItemCache call rebuilds it from the database.
        /// </summary>
        public void Delete(int WebItemID)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = WebItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            mySqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", myParameter);
            System.Web.HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Sends only WebItemID and IsDel from the object, so the caller sets IsDel to the value to
        /// pass; other fields are not sent.
        /// </summary>
        public void PreDelete(WebItem oWebItem)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = oWebItem.WebItemID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[1].Value = oWebItem.IsDel;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", myParameter);
            System.Web.HttpRuntime.Cache.Remove("WebItem");
        }

        public DataTable WebItems()
        {
            DataTable dt = null;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
            return dt;
        }

        /// <summary>
        /// Changes one item's ListOrder without loading it. The cache is cleared afterwards so the
        /// next ListWebItemCache call reloads rather than serving the list read before the change.
        /// </summary>
        public void UpdWebItemOrd(int WebItemID, int ListOrder)
        { 
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = WebItemID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[1].Value = ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", myParameter);
            System.Web.HttpRuntime.Cache.Remove("WebItem");
        }

        /// <summary>
        /// Supplies the list on a cache miss in ListWebItemCache, so any change to the columns or
        /// rows this procedure returns changes what every cached reader sees.
        /// </summary>
        public DataTable ListWebItemOrd()
        {
            DataTable dt = null;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
            return dt;
        }

        /// <summary>
        /// The list is kept in the application-wide ASP.NET Cache under "WebItem" and loaded
        /// through ListWebItemOrd on a miss. It is stored by indexer, so no expiry or dependency is
        /// set, though the cache may still evict it. The Add, Update, PreDelete, Delete and reorder
        /// methods here remove "WebItem", so the next call reloads the list. Every caller gets the
        /// same DataTable instance, so editing it changes the list for all requests.
        /// </summary>
        public DataTable ListWebItemCache()
        {
            DataTable dt = new DataTable();
            // CacheTime is set to the current time only while it is absent, and this class never
            // reads it back. Both this line and the lookups below need a live request, because
            // HttpContext.Current is null outside one.
            if (System.Web.HttpContext.Current.Cache["CacheTime"] == null)
            { System.Web.HttpContext.Current.Cache["CacheTime"] = DateTime.Now; }

            if (System.Web.HttpContext.Current.Cache["WebItem"] != null)
            {
                dt = (DataTable)System.Web.HttpContext.Current.Cache["WebItem"];
            }
            else
            {
                // On a miss the list is stored by indexer, which replaces any existing entry. Two
                // requests missing at once each query the database, and the later store wins.
                dt = ListWebItemOrd();
                System.Web.HttpContext.Current.Cache["WebItem"] = dt;
            }
            return dt;
        }
        /// <summary>
        /// ¹¹½¨SQLÐÎ²Î
        /// </summary>
        public DataTable ListWebItemForMenu()
        {
            // Passes an empty parameter array instead of using the overload without one, as
            // ListWebItemMgt does.
            DataTable dt = null;
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[0];
            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu", myParameter);
            return dt;
        }

        public DataTable ListWebItemForModel()
        {
            DataTable dt = null;
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[0];
            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", myParameter);
            return dt;
        }

        /// <summary>
        /// Reads straight from the database on every call and never touches the "WebItem" cache
        /// entry.
        /// </summary>
        public DataTable ListWebItemMgt()
        {
            DataTable dt = null;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
            return dt;
        }

    }
}
