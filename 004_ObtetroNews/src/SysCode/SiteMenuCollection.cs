/*
 * Reads and writes site navigation menu rows through stored procedures. Each database call builds
 * a SqlParameter array whose values are assigned by index, creates a new SqlHelper, and runs a
 * named procedure on the MainBaseConn connection string from configuration. SiteMenu maps the
 * first result row onto a SiteMenu object, Add copies the generated SiteMenuID back onto the
 * caller's object, and the list methods return the procedure's DataTable as it comes.
 * ListSiteMenuCache keeps ListSiteMenuOrd results in the ASP.NET application cache, keyed by
 * ShowMode, and nothing in this class removes those entries when rows change.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;
namespace Obtetro.News.SysCode
{
	/// <summary>
	/// 网站导航集 的摘要说明
	/// </summary>
	public class SiteMenuCollection
	{
		/// <summary>
        /// 网站导航集
		/// </summary>
		public SiteMenuCollection()
		{
		}

		/// <summary>
        /// 获取一条网站导航记录
		/// </summary>
        public SiteMenu SiteMenu(int SiteMenuID)
		{
            // The returned object carries the SiteMenuID that was passed in.
            SiteMenu odSiteMenu = new SiteMenu();
            odSiteMenu.SiteMenuID = SiteMenuID;
			
			System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int)										 
											};
            arrParams[0].Value = SiteMenuID;
            
			// A fresh SqlHelper is created for this one call, and the connection string is looked
			// up by name on every call, so a missing MainBaseConn entry fails with a
			// NullReferenceException on the next line.
			SqlHelper oSqlHelper = new SqlHelper();
			//执行获取记录的存储过程sp_GetSiteMenu
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetSiteMenu", arrParams);
			//是否存在记录，不存在，抛出一异常
			if (odtTemp.Rows.Count == 0)
			{
				// The exception carries no message and no specific type, so a caller that looks up
				// an ID that may not exist has to catch Exception.
				throw new Exception();
			}
            // Only the first row is read, and ToString turns a DBNull value into an empty string,
            // so null text columns arrive as empty strings rather than null.
            odSiteMenu.MenuName = odtTemp.Rows[0]["MenuName"].ToString();
            odSiteMenu.LinkUrl = odtTemp.Rows[0]["LinkUrl"].ToString();
            // Direct unboxing casts require the column's runtime type to match exactly: a tinyint
            // column gives Byte and an int column gives Int32, while DBNull or any other type
            // throws InvalidCastException.
            odSiteMenu.TargetMode = (Byte)odtTemp.Rows[0]["TargetMode"];
            odSiteMenu.WebItemID = (int)odtTemp.Rows[0]["WebItemID"];
            odSiteMenu.TableID = (int)odtTemp.Rows[0]["TableID"];
            odSiteMenu.TableName = odtTemp.Rows[0]["TableName"].ToString();
            odSiteMenu.IsDel = (Int32)odtTemp.Rows[0]["IsDel"];
            odSiteMenu.ListOrder = (Int32)odtTemp.Rows[0]["ListOrder"];
            odSiteMenu.ShowMode = (Byte)odtTemp.Rows[0]["ShowMode"];
            odSiteMenu.HighLight = (Int32)odtTemp.Rows[0]["HighLight"];
            return odSiteMenu;
		}

		/// <summary>
        /// 添加网站导航
		/// </summary>
        public void Add(ref SiteMenu oSiteMenu)
		{
			// Ten parameters and no @SiteMenuID, since the new ID is read from the procedure's
			// result. Values are assigned below by array index, so inserting or reordering a
			// parameter means renumbering every assignment after it.
			System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@MenuName",System.Data.SqlDbType.NVarChar),
            new System.Data.SqlClient.SqlParameter("@LinkUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@TargetMode",System.Data.SqlDbType.TinyInt),
            new System.Data.SqlClient.SqlParameter("@WebItemID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@TableID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@TableName",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ShowMode",System.Data.SqlDbType.TinyInt),
            new System.Data.SqlClient.SqlParameter("@HighLight",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = oSiteMenu.MenuName;
            arrParams[1].Value = oSiteMenu.LinkUrl;
            arrParams[2].Value = oSiteMenu.TargetMode;
            arrParams[3].Value = oSiteMenu.WebItemID;
            arrParams[4].Value = oSiteMenu.TableID;
            arrParams[5].Value = oSiteMenu.TableName;
            arrParams[6].Value = oSiteMenu.IsDel;
            arrParams[7].Value = oSiteMenu.ListOrder;
            arrParams[8].Value = oSiteMenu.ShowMode;
            arrParams[9].Value = oSiteMenu.HighLight;

			SqlHelper oSqlHelper = new SqlHelper();
			System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddSiteMenu", arrParams);
            // Reads the new ID from the first result row: a result value of 42 becomes the string
            // "42" and then the int 42 on the caller's object. An empty result throws
            // IndexOutOfRangeException at Rows[0], and a DBNull value gives an empty string that
            // int.Parse rejects with FormatException.
            oSiteMenu.SiteMenuID = int.Parse(odtTemp.Rows[0]["SiteMenuID"].ToString());
		}

		/// <summary>
        /// 更新网站导航记录
		/// </summary>
        public void Update(SiteMenu oSiteMenu)
		{
			// Same fields as Add with @SiteMenuID placed first, which shifts every later index by
			// one: MenuName is index 1 here but index 0 in Add.
			System.Data.SqlClient.SqlParameter[] arrParams ={
			new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@MenuName",System.Data.SqlDbType.NVarChar),
            new System.Data.SqlClient.SqlParameter("@LinkUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@TargetMode",System.Data.SqlDbType.TinyInt),
            new System.Data.SqlClient.SqlParameter("@WebItemID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@TableID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@TableName",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ShowMode",System.Data.SqlDbType.TinyInt),
            new System.Data.SqlClient.SqlParameter("@HighLight",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = oSiteMenu.SiteMenuID;
            arrParams[1].Value = oSiteMenu.MenuName;
            arrParams[2].Value = oSiteMenu.LinkUrl;
            arrParams[3].Value = oSiteMenu.TargetMode;
            arrParams[4].Value = oSiteMenu.WebItemID; ;
            arrParams[5].Value = oSiteMenu.TableID;
            arrParams[6].Value = oSiteMenu.TableName;
            arrParams[7].Value = oSiteMenu.IsDel;
            arrParams[8].Value = oSiteMenu.ListOrder;
            arrParams[9].Value = oSiteMenu.ShowMode;
            arrParams[10].Value = oSiteMenu.HighLight;

			SqlHelper oSqlHelper = new SqlHelper();
			// The returned table is not read; the call is made only for the procedure's effect on
			// the database.
			System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSiteMenu", arrParams);

		}

		/// <summary>
        /// 删除一条网站导航记录
		/// </summary>
        public void Delete(int SiteMenuID)
        {
			System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = SiteMenuID;

			SqlHelper oSqlHelper = new SqlHelper();
			// ExecuteNonQuery is used because no result is read back, and SiteMenuID is the only
			// value sent.
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelSiteMenu", arrParams);
        }

		/// <summary>
        /// 删除、还原 网站导航记录
		/// </summary>
        public void PreDelete(SiteMenu oSiteMenu)
        {
            // Only SiteMenuID and IsDel are taken from oSiteMenu and every other property is
            // ignored; what a given IsDel value does is decided inside sp_PreDelSiteMenu.
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int),
									new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int)
								 };
            arrParams[0].Value = oSiteMenu.SiteMenuID;
            arrParams[1].Value = oSiteMenu.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_PreDelSiteMenu", arrParams);
        }

		/// <summary>
        /// 获取网站导航记录集
		/// </summary>
		public System.Data.DataTable SiteMenus()
		{
			System.Data.DataTable odtTemp = null;
			
			SqlHelper oSqlHelper = new SqlHelper();
            // Uses the overload without a parameter array, so sp_ListSiteMenu is given no
            // arguments, and the table is returned as the procedure produced it.
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSiteMenu");
			return odtTemp;
		}

        /// <summary>
        /// 更新网站导航排序
        /// </summary>
        public void UpdSiteMenuOrd(int SiteMenuID, int ListOrder)
        {
            // Changes only the ListOrder of one menu row, without needing the other fields that
            // Update sends.
            System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = SiteMenuID;
            arrParams[1].Value = ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSiteMenuOrd", arrParams);
        }
        /// <summary>
        /// 管理网站导航
        /// </summary>
        public System.Data.DataTable ListSiteMenuMgt(byte ShowMode)
        {
            System.Data.DataTable odtTemp = null;

            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@ShowMode",System.Data.SqlDbType.TinyInt)
								 };
            arrParams[0].Value = ShowMode;
            SqlHelper oSqlHelper = new SqlHelper();
            // The byte argument maps straight onto the TinyInt parameter; which rows come back is
            // decided by sp_ListSiteMenuMgt.
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSiteMenuMgt", arrParams);
            return odtTemp;
        }

        /// <summary>
        /// 更新网站导航管理
        /// </summary>
        public void UpdSiteMenuMgt(SiteMenu oSiteMenu)
        {
            // Sends eight fields and leaves out TableID, TableName and IsDel. TableID is sent by
            // UpdSiteMenuTable, IsDel by PreDelete, and TableName only by Add and Update. Indexes
            // 0 to 7 below must follow this order.
            System.Data.SqlClient.SqlParameter[] arrParams ={
			new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@MenuName",System.Data.SqlDbType.NVarChar),
            new System.Data.SqlClient.SqlParameter("@LinkUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@TargetMode",System.Data.SqlDbType.TinyInt),
            new System.Data.SqlClient.SqlParameter("@WebItemID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ShowMode",System.Data.SqlDbType.TinyInt),
		    new System.Data.SqlClient.SqlParameter("@HighLight",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = oSiteMenu.SiteMenuID;
            arrParams[1].Value = oSiteMenu.MenuName;
            arrParams[2].Value = oSiteMenu.LinkUrl;
            arrParams[3].Value = oSiteMenu.TargetMode;
            arrParams[4].Value = oSiteMenu.WebItemID; ;
            arrParams[5].Value = oSiteMenu.ListOrder;
            arrParams[6].Value = oSiteMenu.ShowMode;
            arrParams[7].Value = oSiteMenu.HighLight;
            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSiteMenuMgt", arrParams);

        }

        /// <summary>
        /// 网站导航 导航栏目设置
        /// </summary>
        public void UpdSiteMenuTable(int SiteMenuID, int WebItemID, int TableID)
        {
            // Sets WebItemID and TableID together for one menu row. WebItemID is also sent by
            // UpdSiteMenuMgt, so both methods write that column.
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@SiteMenuID",System.Data.SqlDbType.Int),
									new System.Data.SqlClient.SqlParameter("@WebItemID",System.Data.SqlDbType.Int),
									new System.Data.SqlClient.SqlParameter("@TableID",System.Data.SqlDbType.Int)
								 };
            arrParams[0].Value = SiteMenuID;
            arrParams[1].Value = WebItemID;
            arrParams[2].Value = TableID;
            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdSiteMenuTable", arrParams);
        }
        /// <summary>
        /// 列出网站导航菜单 头部 尾部
        /// </summary>
        public System.Data.DataTable ListSiteMenuOrd(byte ShowMode)
        {
            System.Data.DataTable odtTemp = null;
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@ShowMode",System.Data.SqlDbType.TinyInt)
								 };
            arrParams[0].Value = ShowMode;

            SqlHelper oSqlHelper = new SqlHelper();
            // This is the uncached source that ListSiteMenuCache calls on a cache miss, and each
            // call here queries the database.
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListSiteMenuOrd", arrParams);
            return odtTemp;
        }
        /// <summary>
		/// 缓存-列出网站导航菜单 头部 尾部
		/// </summary>
        public System.Data.DataTable ListSiteMenuCache(byte ShowMode)
        {
            System.Data.DataTable odtTemp = new System.Data.DataTable();
            string CacheName = "";
            // ShowMode picks the cache key: 1 maps to SiteMenuHead and 2 to SiteMenuTail, giving
            // each list its own cache entry. No other value gets a named key.
            if (ShowMode == 1)
            {
                CacheName = "SiteMenuHead";
            }
            if (ShowMode == 2)
            {
                CacheName = "SiteMenuTail";
            }

            // HttpContext.Current must be set, so this method only works while a web request is
            // being served; outside one it throws NullReferenceException.
            if (System.Web.HttpContext.Current.Cache[CacheName] != null)
            {
                // A hit returns the cached DataTable instance itself, so all callers share one
                // object and a change made to the returned table changes what later callers
                // receive.
                odtTemp = (System.Data.DataTable)System.Web.HttpContext.Current.Cache[CacheName];
            }
            else
            {
                // On a miss the table is loaded through ListSiteMenuOrd and stored with the Cache
                // indexer, which sets no expiration or dependency, so the entry lasts until the
                // cache evicts it or the application restarts.
                odtTemp = this.ListSiteMenuOrd(ShowMode);
                System.Web.HttpContext.Current.Cache[CacheName] = odtTemp;
            }
            return odtTemp;
        }
	}
}
