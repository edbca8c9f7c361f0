/*
 * Reads and writes two kinds of records, WebItem and ModelStyle, by running named SQL Server
 * stored procedures through SqlHelper, and declares SiteMenu, a plain holder of menu values. Each
 * method builds typed SqlParameter objects, looks up the "MainBaseConn" connection string, runs
 * one procedure, and then either maps the first returned row onto an object or hands back the
 * whole DataTable. Every WebItemCollection method that writes removes the "WebItem" entry from the
 * application cache after its procedure returns, and ListWebItemCache refills that entry on its
 * next read. ModelStyleCollection keeps no cache.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
	//网站栏目集合类
	public class WebItemCollection
	{
		/// <summary>
		/// Holds no state; every method creates its own SqlHelper, so an instance can be made per
		/// call and shared freely between calls.
		/// </summary>
		public WebItemCollection()
		{
		}

		#region WebItem

		//输出一个网站栏目
		public WebItem WebItem(int WebItemID)
		{
			// WebItemID is taken from the argument rather than from the row.
			WebItem oWebItem = new WebItem();
			oWebItem.WebItemID = WebItemID;
			SqlParameter[] arParams = new SqlParameter[1];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = WebItemID;
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt;
            // If "MainBaseConn" is absent from configuration, the indexer yields null and reading
            // ConnectionString throws NullReferenceException; every method below repeats this
            // lookup.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", arParams);
			if (dt.Rows.Count == 0)
			{
				// A missing id is reported as a plain Exception with no message rather than as a
				// null return, so callers must catch it.
				throw new Exception();
			}

			// ToString turns a NULL column, which arrives as DBNull, into an empty string instead
			// of failing.
			oWebItem.ItemName = dt.Rows[0]["ItemName"].ToString();
			oWebItem.ItemClip = dt.Rows[0]["ItemClip"].ToString();
			// These unboxing casts need the stored type to match exactly: ListOrder and IsDel must
			// come back as int, and IsModel and IsMenu as tinyint (byte); a NULL arrives as DBNull
			// and throws InvalidCastException.
			oWebItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
			oWebItem.IsDel = (int)dt.Rows[0]["IsDel"];
			oWebItem.IsModel = (byte)dt.Rows[0]["IsModel"];
			oWebItem.IsMenu = (byte)dt.Rows[0]["IsMenu"];
			return oWebItem;
		}

		//添加一个网站栏目
		public void Add(ref WebItem oWebItem)
		{
			// Only five values are sent, so IsModel and IsMenu on the object have no effect on
			// this call.
			SqlParameter[] arParams = new SqlParameter[5];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = oWebItem.WebItemID;
			arParams[1] = new SqlParameter("@ItemName",SqlDbType.NVarChar);
			arParams[1].Value = oWebItem.ItemName;
			// ItemClip is sent as VarChar, a non-Unicode type, while ItemName uses NVarChar, so
			// characters outside the database code page may be altered in ItemClip but are kept in
			// ItemName.
			arParams[2] = new SqlParameter("@ItemClip",SqlDbType.VarChar);
			arParams[2].Value = oWebItem.ItemClip;
			arParams[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
			arParams[3].Value = oWebItem.ListOrder;
			arParams[4] = new SqlParameter("@IsDel",SqlDbType.Int);
			arParams[4].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt;
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", arParams);
            // Eviction runs only after the procedure returns; if the call throws, the cached list
            // stays as it was. Removing a key that is absent does nothing.
            HttpRuntime.Cache.Remove("WebItem");
		}

		//编辑网站栏目
		public void Update (WebItem oWebItem)
		{
			SqlParameter[] arParams = new SqlParameter[5];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = oWebItem.WebItemID;
			arParams[1] = new SqlParameter("@ItemName",SqlDbType.NVarChar);
			arParams[1].Value = oWebItem.ItemName;
			arParams[2] = new SqlParameter("@ItemClip",SqlDbType.VarChar);
			arParams[2].Value = oWebItem.ItemClip;
			arParams[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
			arParams[3].Value = oWebItem.ListOrder;
			arParams[4] = new SqlParameter("@IsDel",SqlDbType.Int);
			arParams[4].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt;
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", arParams);
            // The same eviction as in Add, so the next ListWebItemCache call rereads the ordered
            // list with the edited values.
            HttpRuntime.Cache.Remove("WebItem");
		}

		//删除一个网站栏目
		public void Delete(int WebItemID)
		{
			SqlParameter[] arParams = new SqlParameter[1];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
            // Runs as a non-query, so no rows are read back; the cache entry is still dropped
            // afterward.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", arParams);
            HttpRuntime.Cache.Remove("WebItem");
		}

		//预删除
		public void PreDelete(WebItem oWebItem)
		{
			// Only the id and IsDel are sent; the rest of oWebItem is ignored, and the flag value
			// written is whatever the caller put in IsDel.
			SqlParameter[] arParams = new SqlParameter[2];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = oWebItem.WebItemID;
			arParams[1] = new SqlParameter("@IsDel",SqlDbType.Int);
			arParams[1].Value = oWebItem.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt;
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", arParams);
            HttpRuntime.Cache.Remove("WebItem");
		}

		//输出所有网站栏目
		public DataTable WebItems()
		{
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Uses the overload without a parameter array, whereas ListWebItemForMenu passes an
            // empty one; neither sends any argument.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
			return dt;
		}

		//更改网站栏目排序
		public void UpdWebItemOrd(int WebItemID, int ListOrder)
		{
			SqlParameter[] arParams = new SqlParameter[2];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = WebItemID;
			arParams[1] = new SqlParameter("@ListOrder",SqlDbType.Int);
			arParams[1].Value = ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt;
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", arParams);
            // The cached table is filled from sp_ListWebItemOrd, so an order change evicts it to
            // keep the next cached read current.
            HttpRuntime.Cache.Remove("WebItem");
		}

		//按排序显示所有网站栏目
		public DataTable ListWebItemOrd()
		{
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
			return dt;
		}

        /// <summary>
        /// The list is loaded from the database once and the same DataTable instance is then handed
        /// to every request until the cache drops it. Add, Update, UpdWebItemOrd, PreDelete and
        /// Delete remove the "WebItem" entry, so their changes show up on the next call. Callers
        /// that change the returned table change it for everyone.
        /// </summary>
        public DataTable ListWebItemCache()
        {
            // This empty table is never returned, because both branches below replace it.
            DataTable dt = new DataTable();
            // "CacheTime" is written only when missing, with the time of that call, and nothing in
            // this class reads it. HttpContext.Current must be non-null, so this method works only
            // during a web request.
            if (HttpContext.Current.Cache["CacheTime"] == null)
            {
                HttpContext.Current.Cache["CacheTime"] = System.DateTime.Now;
            }
            // Between this check and the store, another request may also find the entry missing;
            // both then query the database, and the later assignment replaces the earlier table.
            if (HttpContext.Current.Cache["WebItem"] != null)
            {
                dt = (DataTable)HttpContext.Current.Cache["WebItem"];
            }
            else
            {
                dt = ListWebItemOrd();
                // Storing through the indexer sets no expiration, so the table stays until a write
                // method removes it or the runtime evicts it under memory pressure.
                HttpContext.Current.Cache["WebItem"] = dt;
            }

            return dt;
        }

		//按排序显示显示在导航菜单中的网站栏目
		public DataTable ListWebItemForMenu()
		{
			DataTable dt = null;
			// An empty array means the procedure is called with no arguments.
			SqlParameter[] arParams = new SqlParameter[0]; 
			SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu", arParams);
			return dt;
		}

		//按排序显示要生成样式的网站栏目
		public DataTable ListWebItemForModel()
		{
			DataTable dt = null;
			SqlParameter[] arParams = new SqlParameter[0]; 
			SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", arParams);
			return dt;
		}

		//输出所有网站栏目(用在管理中)
		public DataTable ListWebItemMgt()
		{
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
			return dt;
		}
		#endregion
	}
	//样式集合类
	public class ModelStyleCollection
	{
		/// <summary>
		/// Holds no state, and none of its writes touch the "WebItem" cache entry, so style changes
		/// never force ListWebItemCache to reload.
		/// </summary>
		public ModelStyleCollection()
		{
		}

		#region ModelStyle
		//输出一个样式
		public ModelStyle ModelStyle(int ModelStyleID)
		{
			ModelStyle m = new ModelStyle();
			// As in WebItem(int), the id is copied from the argument, and a missing row below ends
			// in a bare Exception.
			m.ModelStyleID = ModelStyleID;
			SqlParameter[] myParams = new SqlParameter[1];
			myParams[0] = new SqlParameter("@ModelStyleID",SqlDbType.Int);
			myParams[0].Value = ModelStyleID;
			SqlHelper sh = new SqlHelper();
            DataTable dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetModelStyle", myParams);

			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			// The casts require WebItemID to come back as int and StyleNo as tinyint; a NULL in
			// either throws InvalidCastException.
			m.WebItemID = (int)dt.Rows[0]["WebItemID"];
			m.StyleNo = (byte)dt.Rows[0]["StyleNo"];
			m.StyleCode = dt.Rows[0]["StyleCode"].ToString();
			m.TableColumn = dt.Rows[0]["TableColumn"].ToString();
			return m;		
		}

		//添加一个样式
		public void Add(ref ModelStyle oModelStyle)
		{
			// ModelStyleID is not sent, because the new id comes back from the procedure.
			SqlParameter[] arParams = new SqlParameter[4];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = oModelStyle.WebItemID;
			arParams[1] = new SqlParameter("@StyleNo",SqlDbType.TinyInt);
			arParams[1].Value = oModelStyle.StyleNo;
			arParams[2] = new SqlParameter("@StyleCode",SqlDbType.VarChar);
			arParams[2].Value = oModelStyle.StyleCode;
			arParams[3] = new SqlParameter("@TableColumn",SqlDbType.VarChar);
			arParams[3].Value = oModelStyle.TableColumn;

			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddModelStyle", arParams);
			// The new id is read from the ModelStyleID column of the first result row and written
			// into oModelStyle. If the procedure returns no row, Rows[0] throws
			// IndexOutOfRangeException; if the value is not numeric text, int.Parse throws
			// FormatException.
			oModelStyle.ModelStyleID = int.Parse(dt.Rows[0]["ModelStyleID"].ToString());
		}

		//编辑一个样式
		public void Update (ModelStyle oModelStyle)
		{
			// All five fields, the id included, are sent, so WebItemID can be changed along with
			// the style text.
			SqlParameter[] arParams = new SqlParameter[5];
			arParams[0] = new SqlParameter("@ModelStyleID",SqlDbType.Int);
			arParams[0].Value = oModelStyle.ModelStyleID;
			arParams[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[1].Value = oModelStyle.WebItemID;
			arParams[2] = new SqlParameter("@StyleNo",SqlDbType.TinyInt);
			arParams[2].Value = oModelStyle.StyleNo;
			arParams[3] = new SqlParameter("@StyleCode",SqlDbType.VarChar);
			arParams[3].Value = oModelStyle.StyleCode;
			arParams[4] = new SqlParameter("@TableColumn",SqlDbType.VarChar);
			arParams[4].Value = oModelStyle.TableColumn;
			
			SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelStyle", arParams);
		}

		//删除一个样式
		public void Delete(int ModelStyleID)
		{
			SqlParameter[] arParams = new SqlParameter[1];
			arParams[0] = new SqlParameter("@ModelStyleID",SqlDbType.Int);
			arParams[0].Value = ModelStyleID;

			SqlHelper oSqlHelper = new SqlHelper();
            // Runs as a non-query; no result is read, and no cache entry is affected.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelModelStyle", arParams);
		}

		//输出所有样式
		public DataTable ModelStyles()
		{
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyle");
			return dt;
		}

		//输出一个模块下的样式
		public DataTable ListModelStyleByItem(int WebItemID)
		{
            DataTable dt = null;
			SqlParameter[] arParams = new SqlParameter[1];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = WebItemID;
			SqlHelper oSqlHelper = new SqlHelper();
            // Returns the table as the procedure produced it; an id with no styles gives an empty
            // table rather than an exception.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItem", arParams);
			return dt;
		}

		//输出一个模块,指定风格下的样式
		public DataTable ListModelStyleByItemNo(int WebItemID, byte StyleNo)
		{
            DataTable dt = null;
			SqlParameter[] arParams = new SqlParameter[2];
			arParams[0] = new SqlParameter("@WebItemID",SqlDbType.Int);
			arParams[0].Value = WebItemID;
			// TinyInt covers the full byte range of 0 to 255, so any StyleNo value converts
			// without overflow.
			arParams[1] = new SqlParameter("@StyleNo",SqlDbType.TinyInt);
			arParams[1].Value = StyleNo;
			SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItemNo", arParams);
			return dt;
		}
		#endregion
	}

	//网站菜单类
	public class SiteMenu
	{
		/// <summary>
		/// Each value lives in a private field behind a pass-through property with no checks, so
		/// any int or byte is accepted, and nothing in this file creates or reads a SiteMenu.
		/// </summary>
		private int m_SiteMenuID;
		private string m_MenuName;
		private string m_LinkUrl;
		private byte m_TargetMode;
		private int m_WebItemID;
		private int m_TableID;
		private string m_TableName;
		private int m_IsDel;
		private int m_ListOrder;
		private byte m_ShowMode;
		private int m_HighLight;

		public SiteMenu()
		{
		}

		public int SiteMenuID
		{
			get{return m_SiteMenuID;}
			set{m_SiteMenuID = value;}
		}

		public string MenuName
		{
			get{return m_MenuName;}
			set{m_MenuName = value;}
		}

		public string LinkUrl
		{
			get{return m_LinkUrl;}
			set{m_LinkUrl = value;}
		}

		public byte TargetMode
		{
			get{return m_TargetMode;}
			set{m_TargetMode = value;}
		}

		public int WebItemID
		{
			get{return m_WebItemID;}
			set{m_WebItemID = value;}
		}

		public int TableID
		{
			get{return m_TableID;}
			set{m_TableID = value;}
		}

		public string TableName
		{
			get{return m_TableName;}
			set{m_TableName = value;}
		}

		public int IsDel
		{
			get{return m_IsDel;}
			set{m_IsDel = value;}
		}

		public int ListOrder
		{
			get{return m_ListOrder;}
			set{m_ListOrder = value;}
		}

		public byte ShowMode
		{
			get{return m_ShowMode;}
			set{m_ShowMode = value;}
		}

		public int HighLight
		{
			get{return m_HighLight;}
			set{m_HighLight = value;}
		}
	}
}
