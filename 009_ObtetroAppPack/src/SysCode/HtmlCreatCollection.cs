/*
 * Wraps stored procedures to read, create, change, flag, reorder and list HtmlCreat records in the
 * database named by the MainBaseConn connection string. Each method builds its own SqlParameter
 * array, whose names and SqlDbTypes must match that procedure's parameters. It then creates a
 * fresh SqlHelper and calls ExecuteDataTable, or ExecuteNonQuery in Delete. HtmlCreat(int) copies
 * one row into an HtmlCreat object, and Add writes the new key back onto the object passed in.
 * ListHtmlCreatForCache is the only method that keeps state between calls, holding its result in
 * the ASP.NET cache under the key HtmlCreat.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode
{
	public class HtmlCreatCollection
	{
		public HtmlCreatCollection()
		{
		}
        /// <summary>
		/// 获取动态网页的外观对象
		/// </summary>
		/// <param name="HtmlCreatID">动态网页ID</param>
		/// <returns>返回动态网页的外观对象</returns>
		public HtmlCreat HtmlCreat(int HtmlCreatID)
		{
			HtmlCreat oHtmlCreat=new HtmlCreat();
			SqlParameter[] paras={
									 new SqlParameter("@HtmlCreatID",SqlDbType.Int)
								 };
			paras[0].Value=HtmlCreatID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetHtmlCreat",paras);
			// An unknown ID yields an empty table, and the method then throws a plain Exception
			// with no message instead of returning null, so callers must catch it.
			if(dt.Rows.Count==0)
			{
				throw new Exception();
			}
			// HtmlCreatID is taken from the argument, not from the row, and only the first row is
			// read if the procedure returns several.
			oHtmlCreat.HtmlCreatID=HtmlCreatID;
			// ToString turns a DBNull column into an empty string, so the string properties are
			// never null after this.
			oHtmlCreat.PageName=dt.Rows[0]["PageName"].ToString();
			oHtmlCreat.BasePage=dt.Rows[0]["BasePage"].ToString();
			oHtmlCreat.PageParam=dt.Rows[0]["PageParam"].ToString();
			// The unboxing casts that follow need exact column types: PageMode must come back as
			// tinyint (byte), LastID, WebItemID, IsDel and ListOrder as int, and LastTime as a
			// date type. A DBNull or a differently typed value throws InvalidCastException.
			oHtmlCreat.PageMode=(byte)dt.Rows[0]["PageMode"];
			oHtmlCreat.TtlConSql=dt.Rows[0]["TtlConSql"].ToString();
			oHtmlCreat.PageRule=dt.Rows[0]["PageRule"].ToString();
			oHtmlCreat.LookFor=dt.Rows[0]["LookFor"].ToString();
			oHtmlCreat.SendTo=dt.Rows[0]["SendTo"].ToString();
			oHtmlCreat.LastID=(int)dt.Rows[0]["LastID"];
			oHtmlCreat.LastTime=(DateTime)dt.Rows[0]["LastTime"];
			oHtmlCreat.WebItemID=(int)dt.Rows[0]["WebItemID"];
			oHtmlCreat.IsDel=(int)dt.Rows[0]["IsDel"];
			oHtmlCreat.ListOrder=(int)dt.Rows[0]["ListOrder"];
			return oHtmlCreat;
		}
        /// <summary>
		/// 添加动态网页的外观
		/// </summary>
		/// <param name="oHtmlCreat">动态网页的外观对象</param>
		public void Add(ref HtmlCreat oHtmlCreat)
		{
			// Thirteen parameters in the order sp_AddHtmlCreat expects. HtmlCreatID is not sent,
			// because the key comes from the procedure's result.
			SqlParameter[] paras ={
									new SqlParameter("@PageName",SqlDbType.NVarChar),
									new SqlParameter("@BasePage",SqlDbType.VarChar),
									new SqlParameter("@PageParam",SqlDbType.VarChar),
									new SqlParameter("@PageMode",SqlDbType.TinyInt),
									new SqlParameter("@TtlConSql",SqlDbType.VarChar),
									new SqlParameter("@PageRule",SqlDbType.VarChar),
									new SqlParameter("@LookFor",SqlDbType.VarChar),
									new SqlParameter("@SendTo",SqlDbType.VarChar),
									new SqlParameter("@LastID",SqlDbType.Int),
									new SqlParameter("@LastTime",SqlDbType.SmallDateTime),
									new SqlParameter("@WebItemID",SqlDbType.Int),
									new SqlParameter("@IsDel",SqlDbType.Int),
									new SqlParameter("@ListOrder",SqlDbType.Int)
							   };
			paras[0].Value=oHtmlCreat.PageName;
			paras[1].Value=oHtmlCreat.BasePage;
			paras[2].Value=oHtmlCreat.PageParam;
			paras[3].Value=oHtmlCreat.PageMode;
			paras[4].Value=oHtmlCreat.TtlConSql;
			paras[5].Value=oHtmlCreat.PageRule;
			paras[6].Value=oHtmlCreat.LookFor;
			paras[7].Value=oHtmlCreat.SendTo;
			paras[8].Value=oHtmlCreat.LastID;
			paras[9].Value=oHtmlCreat.LastTime;
			paras[10].Value=oHtmlCreat.WebItemID;
			paras[11].Value=oHtmlCreat.IsDel;
			paras[12].Value=oHtmlCreat.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddHtmlCreat",paras);
			// The procedure must return a row with an HtmlCreatID column, since an empty result
			// makes Rows[0] throw. The value is parsed from its string form, so it must fit an
			// int.
			oHtmlCreat.HtmlCreatID=int.Parse(dt.Rows[0]["HtmlCreatID"].ToString());
		}
		/// <summary>
		/// 更新动态网页的外观
		/// </summary>
		/// <param name="oHtmlCreat">动态网页的外观对象</param>
		public void Update(HtmlCreat oHtmlCreat)
		{
			// Same fields as Add with HtmlCreatID first, which selects the row to change, so every
			// index below is one higher than in Add.
			SqlParameter[] paras ={
								      new SqlParameter("@HtmlCreatID",SqlDbType.Int),
								     new SqlParameter("@PageName",SqlDbType.NVarChar),
									 new SqlParameter("@BasePage",SqlDbType.VarChar),
									 new SqlParameter("@PageParam",SqlDbType.VarChar),
									 new SqlParameter("@PageMode",SqlDbType.TinyInt),
									 new SqlParameter("@TtlConSql",SqlDbType.VarChar),
									 new SqlParameter("@PageRule",SqlDbType.VarChar),
									 new SqlParameter("@LookFor",SqlDbType.VarChar),
									 new SqlParameter("@SendTo",SqlDbType.VarChar),
									 new SqlParameter("@LastID",SqlDbType.Int),
									 new SqlParameter("@LastTime",SqlDbType.SmallDateTime),
									 new SqlParameter("@WebItemID",SqlDbType.Int),
									 new SqlParameter("@IsDel",SqlDbType.Int),
									 new SqlParameter("@ListOrder",SqlDbType.Int)
							   };
			paras[0].Value=oHtmlCreat.HtmlCreatID;
			paras[1].Value=oHtmlCreat.PageName;
			paras[2].Value=oHtmlCreat.BasePage;
			paras[3].Value=oHtmlCreat.PageParam;
			paras[4].Value=oHtmlCreat.PageMode;
			paras[5].Value=oHtmlCreat.TtlConSql;
			paras[6].Value=oHtmlCreat.PageRule;
			paras[7].Value=oHtmlCreat.LookFor;
			paras[8].Value=oHtmlCreat.SendTo;
			paras[9].Value=oHtmlCreat.LastID;
			paras[10].Value=oHtmlCreat.LastTime;
			paras[11].Value=oHtmlCreat.WebItemID;
			paras[12].Value=oHtmlCreat.IsDel;
			paras[13].Value=oHtmlCreat.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			// The returned table is not used; the call runs only for its effect on the row.
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreat",paras);
		}

		/// <summary>
		/// 删除动态网页的外观
		/// </summary>
		/// <param name="HtmlCreatID">动态网页ID</param>
		public void Delete(int HtmlCreatID)
		{
			SqlParameter[] paras={
									 new SqlParameter("@HtmlCreatID",SqlDbType.Int)
								 };
			paras[0].Value=HtmlCreatID;
			SqlHelper oSqlHelper=new SqlHelper();
			// Unlike the other writers this uses ExecuteNonQuery, so no result is read back.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelHtmlCreat",paras);
		}
		/// <summary>
		/// 预删除记录
		/// </summary>
		/// <param name="oHtmlCreat">动态网页的外观对象</param>
		public void PreDelete(HtmlCreat oHtmlCreat)
		{
			// Only the ID and the object's current IsDel value are sent, so the caller must set
			// IsDel before calling; every other property of the object is ignored.
			SqlParameter[] paras={
									 new SqlParameter("@HtmlCreatID",SqlDbType.Int),
									 new SqlParameter("@IsDel",SqlDbType.Int)
								 };
			paras[0].Value=oHtmlCreat.HtmlCreatID;
			paras[1].Value=oHtmlCreat.IsDel;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelHtmlCreat",paras);
		}
		/// <summary>
		/// 获取动态网页的外观的列表
		/// </summary>		
		/// <returns>返回动态网页的外观的列表</returns>
		public DataTable HtmlCreats()
		{
			DataTable dt=null;
			SqlHelper oSqlHelper=new SqlHelper();
			// No parameter array is passed, because this listing takes no filter.
			dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreat");
			return dt;
		}
		/// <summary>
		/// 更新动态网页的外观的列表顺
		/// </summary>
		/// <param name="HtmlCreatID">动态网页ID</param>
		/// <param name="ListOrder">排序值</param>
		public void UpdHtmlCreatOrd(int HtmlCreatID,int ListOrder)
		{
			// Sets the ListOrder of one record only, so reordering several records needs one call
			// per record.
			SqlParameter[] paras ={
									 new SqlParameter("@HtmlCreatID",SqlDbType.Int),
									 new SqlParameter("@ListOrder",SqlDbType.Int)
								 };
			paras[0].Value=HtmlCreatID;
			paras[1].Value=ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatOrd",paras);
		}
		/// <summary>
		/// 获取动态网页的外观的管理列表
		/// </summary>
		/// <param name="WebItemID">站点类型ID</param>
		/// <returns>返回动态网页的外观的列表</returns>
		public DataTable ListHtmlCreatByItemMgt(int WebItemID)
		{
			DataTable dt=null;
			SqlParameter[] paras={
									 new SqlParameter("@WebItemID",SqlDbType.Int)
								 };
			paras[0].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			// Filters by WebItemID; ListHtmlCreatByItemOrd takes the same input and differs only
			// in the procedure it calls.
			dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatByItemMgt",paras);
			return dt;
		}
		/// <summary>
		/// 获取动态网页的外观的排序列表
		/// </summary>
		/// <param name="WebItemID">站点类型ID</param>
		/// <returns>返回动态网页的外观的列表</returns>
		public DataTable ListHtmlCreatByItemOrd(int WebItemID)
		{
			DataTable dt=null;
			SqlParameter[] paras={
									 new SqlParameter("@WebItemID",SqlDbType.Int)
								 };
			paras[0].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			// Same WebItemID filter as ListHtmlCreatByItemMgt, but through
			// sp_ListHtmlCreatByItemOrd.
			dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatByItemOrd",paras);
			return dt;
		}
		/// <summary>
		/// 获取动态网页的外观的缓存列表
		/// </summary>		
		/// <returns>返回动态网页的外观的列表</returns>
		public DataTable ListHtmlCreatForCache()
		{
			DataTable dt=null;
			// An empty parameter array, since sp_ListHtmlCreatForCache takes no arguments.
			SqlParameter[] paras={
								 };
			SqlHelper oSqlHelper=new SqlHelper();
			// HttpContext.Current must be set, so this works only on a thread that serves an
			// ASP.NET request. The first call queries the database and stores the table; later
			// calls in the same application get that same DataTable instance back until the cache
			// drops it.
			if(HttpContext.Current.Cache["HtmlCreat"]!=null)
			{
				dt=(DataTable)HttpContext.Current.Cache["HtmlCreat"];
			}
			else
			{
				dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatForCache",paras);
				// The indexer stores the entry with no expiration or dependency, and no write
				// method in this class removes it, so changes made through them do not appear here
				// until the entry is evicted.
				HttpContext.Current.Cache["HtmlCreat"]=dt;
			}
			return dt;
		}
		/// <summary>
		/// 更新动态网页的外观管理业务
		/// </summary>
		/// <param name="oHtmlCreat">动态网页的外观对象</param>
		public void UpdHtmlCreatMgt(HtmlCreat oHtmlCreat)
		{
			// Eleven parameters: unlike Update, LastID, LastTime and IsDel are not sent, so this
			// call passes only the descriptive fields, WebItemID and ListOrder.
			SqlParameter[] paras ={
								      new SqlParameter("@HtmlCreatID",SqlDbType.Int),
								      new SqlParameter("@PageName",SqlDbType.NVarChar),
									  new SqlParameter("@BasePage",SqlDbType.VarChar),
									  new SqlParameter("@PageParam",SqlDbType.VarChar),
									  new SqlParameter("@PageMode",SqlDbType.TinyInt),
									  new SqlParameter("@TtlConSql",SqlDbType.VarChar),
									  new SqlParameter("@PageRule",SqlDbType.VarChar),
									  new SqlParameter("@LookFor",SqlDbType.VarChar),
									  new SqlParameter("@SendTo",SqlDbType.VarChar),
									  new SqlParameter("@WebItemID",SqlDbType.Int),
									  new SqlParameter("@ListOrder",SqlDbType.Int)
							   };
			paras[0].Value=oHtmlCreat.HtmlCreatID;
			paras[1].Value=oHtmlCreat.PageName;
			paras[2].Value=oHtmlCreat.BasePage;
			paras[3].Value=oHtmlCreat.PageParam;
			paras[4].Value=oHtmlCreat.PageMode;
			paras[5].Value=oHtmlCreat.TtlConSql;
			paras[6].Value=oHtmlCreat.PageRule;
			paras[7].Value=oHtmlCreat.LookFor;
			paras[8].Value=oHtmlCreat.SendTo;
			paras[9].Value=oHtmlCreat.WebItemID;
			paras[10].Value=oHtmlCreat.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatMgt",paras);
		}
		/// <summary>
		/// 更新动态网页的外观的生成日志
		/// </summary>
		/// <param name="HtmlCreatID">动态网页ID</param>
		/// <param name="LastTime">生成时间</param>
		public void UpdHtmlCreatLast(int HtmlCreatID,DateTime LastTime)
		{
			// LastTime is sent as SmallDateTime, which rounds to the minute and has a narrower
			// range than DateTime, so values outside that range fail at the server.
			SqlParameter[] paras ={
									 new SqlParameter("@HtmlCreatID",SqlDbType.Int),
									 new SqlParameter("@LastTime",SqlDbType.SmallDateTime)
								 };
			paras[0].Value=HtmlCreatID;
			paras[1].Value=LastTime;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatLast",paras);
		}

	}
}
