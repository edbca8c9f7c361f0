/*
 * Reads and changes site service records through stored procedures on the MainBaseConn connection
 * string. It answers whether a service is open from a cached copy of the full list. Every write
 * method removes the "SiteService" cache entry after its call, so the next GetServiceOpen reloads
 * the list from sp_ListSiteService and caches it again. UserPower is a plain property holder with
 * no behaviour of its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;
using System.Web;
using Obtetro.News.SysCode;
using System.Configuration;
//系统基础类
namespace Obtetro.News.SysCode
{
    public class SiteServiceCollection
    {
        public SiteServiceCollection()
        { }

        #region  成员方法
        /// <summary>
        /// Loads one service by ID and throws a plain Exception when the procedure returns no row.
        /// </summary>
        public SiteService SiteService(int SiteServiceID)
        {
            SiteService oSiteService = new SiteService();

            SqlParameter[] sqlParams = new SqlParameter[1];
            sqlParams[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
            sqlParams[0].Value = SiteServiceID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Each call reads the connection string from configuration at call time and uses its
            // own SqlHelper.
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteService", sqlParams);

            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }

            // The ID is copied from the argument, not the row. The cast to byte requires IsOpen to
            // come back as a tinyint column.
            oSiteService.SiteServiceID = SiteServiceID;
            oSiteService.ServiceName = dt.Rows[0]["ServiceName"].ToString();
            oSiteService.IsOpen = (byte)dt.Rows[0]["IsOpen"];

            return oSiteService;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="oSiteService">实体</param>
        /// <returns></returns>
        public void Add(ref SiteService oSiteService)
        {
            // The three values are sent as given, including the caller-chosen SiteServiceID; the
            // returned table is not read.
            SqlParameter[] sqlParams = new SqlParameter[3];
            sqlParams[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
            sqlParams[0].Value = oSiteService.SiteServiceID;
            sqlParams[1] = new SqlParameter("@ServiceName", SqlDbType.NVarChar);
            sqlParams[1].Value = oSiteService.ServiceName;
            sqlParams[2] = new SqlParameter("@IsOpen", SqlDbType.TinyInt);
            sqlParams[2].Value = oSiteService.IsOpen;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteService", sqlParams);
            // Clearing the cached list after the write keeps GetServiceOpen from answering with
            // the old state.
            HttpContext.Current.Cache.Remove("SiteService");
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="oSiteService">实体</param>
        /// <returns></returns>
        public void Update(SiteService oSiteService)
        {
            SqlParameter[] sqlParams = new SqlParameter[3];
            sqlParams[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
            sqlParams[0].Value = oSiteService.SiteServiceID;
            sqlParams[1] = new SqlParameter("@ServiceName", SqlDbType.NVarChar);
            sqlParams[1].Value = oSiteService.ServiceName;
            sqlParams[2] = new SqlParameter("@IsOpen", SqlDbType.TinyInt);
            sqlParams[2].Value = oSiteService.IsOpen;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteService", sqlParams);
            // Same cache removal as Add, for the same reason.
            HttpContext.Current.Cache.Remove("SiteService");
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="SiteServiceID"></param>
        public void Delete(int SiteServiceID)
        {

            SqlParameter[] sqlParams = new SqlParameter[1];
            sqlParams[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
            sqlParams[0].Value = SiteServiceID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Dropping the cache entry here means a removed service reads as 0 on the next lookup.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteService", sqlParams);
            HttpContext.Current.Cache.Remove("SiteService");
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        public DataTable SiteServices()
        {
            // Returns the full list uncached; GetServiceOpen is the cached path over this same
            // result.
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteService");
            return dt;
        }

        /// <summary>
        /// 更新启用状态
        /// </summary>
        /// <param name="SiteServiceID"></param>
        public void UpdSiteServiceOpen(int SiteServiceID, byte IsOpen)
        {

            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
            sqlParams[0].Value = SiteServiceID;
            sqlParams[1] = new SqlParameter("@IsOpen", SqlDbType.TinyInt);
            sqlParams[1].Value = IsOpen;


            SqlHelper oSqlHelper = new SqlHelper();
            // Changes only the open flag, then removes the cache entry like the other writes.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteServiceOpen", sqlParams);
            HttpContext.Current.Cache.Remove("SiteService");
        }

        /// <summary>
        /// ==========================================================
        /// 取得某一服务的状态
        /// </summary>
        /// <param name="SiteServiceID"></param>
        /// <returns></returns>
        public byte GetServiceOpen(int SiteServiceID)
        {
            DataTable mDt = new DataTable();

            // The cache indexer stores the table with no expiration, so it stays until removed, as
            // the write methods here do, or evicted.
            if (HttpContext.Current.Cache["SiteService"] != null)
            {
                mDt = (DataTable)HttpContext.Current.Cache["SiteService"];
            }
            else
            {
                mDt = SiteServices();
                HttpContext.Current.Cache["SiteService"] = mDt;
            }

            // The filter is a DataTable expression: ID 5 gives "SiteServiceID=5". The empty sort
            // string keeps table order, and the first match is used.
            DataRow[] drows = mDt.Select("SiteServiceID=" + SiteServiceID, "");
            if (drows.Length > 0)
            {
                // The cast unboxes the stored value, so it relies on the list procedure returning
                // IsOpen as tinyint.
                return (byte)drows[0]["IsOpen"];
            }
            else
            {
                // An unknown ID reads as 0, the same answer as a closed service.
                return 0;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one permission record; each property only stores and returns its backing field, with
    /// no checks.
    /// </summary>
    public class UserPower
    {
        //=================================================
        private int m_UserPowerID;
        /// <summary>
        /// ID
        /// </summary>
        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        //=================================================
        private string m_PowerName;
        /// <summary>
        /// 权限名称
        /// </summary>
        public string PowerName
        {
            get { return m_PowerName; }
            set { m_PowerName = value; }
        }
        //=================================================
        private string m_PowerMemo;
        /// <summary>
        /// 权限说明
        /// </summary>
        public string PowerMemo
        {
            get { return m_PowerMemo; }
            set { m_PowerMemo = value; }
        }
        //=================================================
        private int m_IsDel;
        /// <summary>
        /// 删除类型
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        //=================================================
        private int m_ListOrder;
        /// <summary>
        /// 排序
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        //=================================================
        private int m_Icon;
        /// <summary>
        /// 图标
        /// </summary>
        public int Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }
        //=================================================
        private bool m_IsShow;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow
        {
            get { return m_IsShow; }
            set { m_IsShow = value; }
        }
    }
}
