/*
 * Manages site item rows through stored procedures on MainBaseConn and keeps one cached copy of
 * the ordered item list. ListWebItemCache serves that table from the application cache under the
 * key "WebItem" and loads it with ListWebItemOrd on a miss. Each method that writes items (Add,
 * Update, Delete, PreDelete and UpdWebItemOrd) removes that key after its database call, so the
 * next read reloads it. HttpRuntime.Cache and HttpContext.Current.Cache are the same cache, so the
 * removals and the lookup see the same entry. The other list methods query the database on every
 * call.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// 站点栏目 业务逻辑处理对象集合
	/// </summary>
	public class WebItemCollection
	{
		public WebItemCollection() {}

		//查询单个实体
		public WebItem WebItem(int WebItemID)
		{
			WebItem oWebItem = new WebItem();
			SqlParameter[] parameters = {
					new SqlParameter("@WebItemID", SqlDbType.Int)
			};
			parameters[0].Value = WebItemID;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebItem", parameters);
			// A missing item throws a plain Exception instead of returning an empty object.
			if (dt.Rows.Count == 0) throw new Exception();

			oWebItem.WebItemID = WebItemID;
			// ToString turns a DBNull name or clip into an empty string, so these two fields never
			// come back null.
			oWebItem.ItemName = dt.Rows[0]["ItemName"].ToString();
			oWebItem.ItemClip = dt.Rows[0]["ItemClip"].ToString();
			// These columns must be int for ListOrder and IsDel and tinyint (byte) for IsModel and
			// IsMenu; any other type or a DBNull throws InvalidCastException.
			oWebItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
			oWebItem.IsDel = (int)dt.Rows[0]["IsDel"];
			oWebItem.IsModel = (byte)dt.Rows[0]["IsModel"];
			oWebItem.IsMenu = (byte)dt.Rows[0]["IsMenu"];
			return oWebItem;
		}

		//添加实体到数据库
		public void Add(ref WebItem oWebItem)
		{
			SqlParameter[] parameters = {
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

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebItem", parameters);
			// The cache key is removed only after the procedure call returns. If the call throws,
			// the cached list stays as it was.
			HttpRuntime.Cache.Remove("WebItem");
		}

		//更新数据库相对应实体
		public void Update(WebItem oWebItem)
		{
			SqlParameter[] parameters = {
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

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItem", parameters);
			HttpRuntime.Cache.Remove("WebItem");
		}

		//从数据库中删除相对应实体
		public void Delete(int WebItemID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@WebItemID", SqlDbType.Int)};
			parameters[0].Value = WebItemID;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebItem", parameters);
			HttpRuntime.Cache.Remove("WebItem");
		}

		/// <summary>
		/// Sends only WebItemID and IsDel to sp_PreDelWebItem, so the other fields of oWebItem have
		/// no effect here.
		/// </summary>
		public void PreDelete(WebItem oWebItem)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)};
			parameters[0].Value = oWebItem.WebItemID;
			parameters[1].Value = oWebItem.IsDel;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebItem", parameters);
			HttpRuntime.Cache.Remove("WebItem");
		}


		//返回DataTable所有实体
		public DataTable WebItems()
		{
			DataTable dt = null;
			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItem");
			return dt;
		}

		//修改站点栏目排序
		public void UpdWebItemOrd(int WebItemID, int ListOrder)
		{
			// The cached table is removed after the change, so ListWebItemCache sees the new order.
			SqlParameter[] parameters = {
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)};
			parameters[0].Value = WebItemID;
			parameters[1].Value = ListOrder;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebItemOrd", parameters);
			HttpRuntime.Cache.Remove("WebItem");
		}

		//获取站点栏目排序列表
		public DataTable ListWebItemOrd()
		{
			DataTable dt = null;
			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemOrd");
			return dt;
		}

		//获取站点栏目缓冲排序，用于页面循环
		public DataTable ListWebItemCache()
		{
			DataTable dt = new DataTable();
			// CacheTime is written once, on the first call that finds it missing, and this method
			// never reads it.
			if (HttpContext.Current.Cache["CacheTime"] == null)
			{
				HttpContext.Current.Cache["CacheTime"] = DateTime.Now;
			}
			// A hit returns the cached DataTable instance itself, so every caller shares one
			// object, and changes made to it by one caller are visible to all the others.
			if (HttpContext.Current.Cache["WebItem"] != null)
			{
				dt = (DataTable)HttpContext.Current.Cache["WebItem"];
			}
			else
			{
				// On a miss the table is loaded from sp_ListWebItemOrd and stored with the cache
				// indexer, which sets no expiration. The entry stays until a writing method
				// removes it or the cache evicts it.
				dt = ListWebItemOrd();
				HttpContext.Current.Cache["WebItem"] = dt;
			}
			return dt;
		}

		//获取菜单
		public DataTable ListWebItemForMenu()
		{
			DataTable dt = null;
			// The empty array means the procedure is called with no arguments, the same as the
			// overload without parameters used elsewhere.
			SqlParameter[] parameters = { };

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForMenu", parameters);
			return dt;
		}

		//获取菜单
		public DataTable ListWebItemForModel()
		{
			DataTable dt = null;
			SqlParameter[] parameters = { };

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemForModel", parameters);
			return dt;
		}



		//获取栏目管理列表
		public DataTable ListWebItemMgt()
		{
			DataTable dt = null;
			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			// Always queries the database and bypasses the cached table, so it reflects changes
			// made outside this class right away.
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebItemMgt");
			return dt;
		}
	}
}
