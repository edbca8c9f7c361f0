/*
 * Data access for HtmlCreat records. Every method packs its arguments into SqlParameter objects
 * and runs one stored procedure against the MainBaseConn connection string through SqlHelper. The
 * single-record fetch maps the first result row onto a new HtmlCreat. Add writes the generated key
 * back onto the caller's object. ListHtmlCreatForCache keeps the full list under the "HtmlCreat"
 * cache key. The write methods here do not touch that key, so the cached table is served as loaded
 * until the entry is removed or evicted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Hire.HelperCode;
namespace Obtetro.Hire.SysCode
{
	/// <summary>
	/// HtmlCreat 的表示层：提供操作 HtmlCreat 的方式，
	/// 使表示层不用理会数据处理层的细化操作，无须了解
	/// 数据处理层中存储过程的实现方法。
	/// </summary>
	public class HtmlCreatCollection
	{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public HtmlCreatCollection(){}
		/// <summary>
		/// 取得单行记录。
		/// </summary>
		public HtmlCreat HtmlCreat(int HtmlCreatID)
		{
			HtmlCreat oHtmlCreat = new HtmlCreat();
			SqlParameter[] sParams = new SqlParameter[1];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=HtmlCreatID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			//建立 DataTable 对象
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetHtmlCreat",sParams);
			//检查有没有取得数据
			if (mydataTable.Rows.Count ==0)
			{
				// A missing record surfaces as a bare Exception with no message, so callers must
				// catch it rather than test for null.
				throw new Exception();
			}
			//如果数据库中有记录
			oHtmlCreat.HtmlCreatID = HtmlCreatID;
			// ToString turns a NULL column into an empty string, so the string fields never come
			// back null.
			oHtmlCreat.PageName = mydataTable.Rows[0]["PageName"].ToString();
			oHtmlCreat.BasePage = mydataTable.Rows[0]["BasePage"].ToString();
			oHtmlCreat.PageParam = mydataTable.Rows[0]["PageParam"].ToString();
			// These direct casts need the column types to match exactly: tinyint for PageMode, int
			// for the int fields and a date type for LastTime. A NULL in any of them throws
			// InvalidCastException.
			oHtmlCreat.PageMode = (byte)mydataTable.Rows[0]["PageMode"];
			oHtmlCreat.TtlConSql = mydataTable.Rows[0]["TtlConSql"].ToString();
			oHtmlCreat.PageRule = mydataTable.Rows[0]["PageRule"].ToString();
			oHtmlCreat.LookFor = mydataTable.Rows[0]["LookFor"].ToString();
			oHtmlCreat.SendTo = mydataTable.Rows[0]["SendTo"].ToString();
			oHtmlCreat.LastID = (int)mydataTable.Rows[0]["LastID"];
			oHtmlCreat.LastTime = (DateTime)mydataTable.Rows[0]["LastTime"];
			oHtmlCreat.WebItemID = (int)mydataTable.Rows[0]["WebItemID"];
			oHtmlCreat.IsDel = (int)mydataTable.Rows[0]["IsDel"];
			oHtmlCreat.ListOrder = (int)mydataTable.Rows[0]["ListOrder"];
			//返回实例
			return oHtmlCreat;
		}
		/// <summary>
		///  新增记录。
		/// </summary>
		public void Add(ref HtmlCreat oHtmlCreat)
		{
			// Add sends every field except the key, which the procedure generates.
			SqlParameter[] sParams = new SqlParameter[13]; 
			sParams[0]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sParams[0].Value=oHtmlCreat.PageName;
			sParams[1]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sParams[1].Value=oHtmlCreat.BasePage;
			sParams[2]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sParams[2].Value=oHtmlCreat.PageParam;
			sParams[3]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sParams[3].Value=oHtmlCreat.PageMode;
			sParams[4]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sParams[4].Value=oHtmlCreat.TtlConSql;
			sParams[5]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sParams[5].Value=oHtmlCreat.PageRule;
			sParams[6]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sParams[6].Value=oHtmlCreat.LookFor;
			sParams[7]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sParams[7].Value=oHtmlCreat.SendTo;
			sParams[8]=new SqlParameter("@LastID",SqlDbType.Int);
			sParams[8].Value=oHtmlCreat.LastID;
			// SmallDateTime has a far narrower range than DateTime and rounds to the minute. An
			// unset LastTime, which is DateTime.MinValue, falls outside that range.
			sParams[9]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sParams[9].Value=oHtmlCreat.LastTime;
			sParams[10]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sParams[10].Value=oHtmlCreat.WebItemID;
			sParams[11]=new SqlParameter("@IsDel",SqlDbType.Int);
			sParams[11].Value=oHtmlCreat.IsDel;
			sParams[12]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sParams[12].Value=oHtmlCreat.ListOrder;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddHtmlCreat",sParams);
			// The procedure must return a result row carrying the new HtmlCreatID. An empty result
			// makes Rows[0] throw IndexOutOfRangeException.
			oHtmlCreat.HtmlCreatID=Int32.Parse(mydataTable.Rows[0]["HtmlCreatID"].ToString());
		}
		/// <summary>
		/// 依据提交的详细信息修改一条记录。
		/// </summary>
		public void Update(HtmlCreat oHtmlCreat)
		{
			// Update overwrites all stored fields, including LastID, LastTime and IsDel, so the
			// object should first be loaded in full.
			SqlParameter[] sParams = new SqlParameter[14];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=oHtmlCreat.HtmlCreatID;
			sParams[1]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sParams[1].Value=oHtmlCreat.PageName;
			sParams[2]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sParams[2].Value=oHtmlCreat.BasePage;
			sParams[3]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sParams[3].Value=oHtmlCreat.PageParam;
			sParams[4]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sParams[4].Value=oHtmlCreat.PageMode;
			sParams[5]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sParams[5].Value=oHtmlCreat.TtlConSql;
			sParams[6]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sParams[6].Value=oHtmlCreat.PageRule;
			sParams[7]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sParams[7].Value=oHtmlCreat.LookFor;
			sParams[8]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sParams[8].Value=oHtmlCreat.SendTo;
			sParams[9]=new SqlParameter("@LastID",SqlDbType.Int);
			sParams[9].Value=oHtmlCreat.LastID;
			sParams[10]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sParams[10].Value=oHtmlCreat.LastTime;
			sParams[11]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sParams[11].Value=oHtmlCreat.WebItemID;
			sParams[12]=new SqlParameter("@IsDel",SqlDbType.Int);
			sParams[12].Value=oHtmlCreat.IsDel;
			sParams[13]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sParams[13].Value=oHtmlCreat.ListOrder;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			// The returned table is not read, so this call is used only for its side effect.
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreat",sParams);			
		}
		/// <summary>
		/// 依据提交的详细信息删除一条记录。
		/// </summary>
		public void Delete(int HtmlCreatID)
		{
			SqlParameter[] sParams = new SqlParameter[1]; 
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=HtmlCreatID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			// Delete uses ExecuteNonQuery because no result set is read back.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelHtmlCreat",sParams);
		}
		/// <summary>
		/// 预删除。
		/// </summary>
		public void PreDelete(HtmlCreat oHtmlCreat)
		{
			// Only the key and IsDel are sent, so the caller sets IsDel on the object before
			// calling.
			SqlParameter[] sParams = new SqlParameter[2];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=oHtmlCreat.HtmlCreatID;
			sParams[1]=new SqlParameter("@IsDel",SqlDbType.Int);
			sParams[1].Value=oHtmlCreat.IsDel;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelHtmlCreat",sParams);
		}
		/// <summary>
		/// 返回按顺序列表的数据集。
		/// </summary>
		public DataTable HtmlCreats()
		{
			// Lists all records in the order the procedure returns them, with no parameters and no
			// caching.
			DataTable mydataTable = null;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreat");
			return mydataTable;
		}
		/// <summary>
		/// 调整HtmlCreat。
		/// </summary>
		public void UpdHtmlCreatOrd(int HtmlCreatID, int ListOrder)
		{
			// Changes only the sort position of one record and leaves its other fields untouched.
			SqlParameter[] sParams = new SqlParameter[2];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=HtmlCreatID;
			sParams[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sParams[1].Value=ListOrder;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatOrd",sParams);
		}
		/// <summary>
		/// 按功能分类返回HtmlCreat。
		/// </summary>
		public DataTable ListHtmlCreatByItemMgt(int WebItemID)
		{
			// Passes the same single WebItemID filter as ListHtmlCreatByItemOrd, but calls a
			// different procedure.
			DataTable mydataTable = null;
			SqlParameter[] sParams = new SqlParameter[1]; 
			sParams[0]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sParams[0].Value=WebItemID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatByItemMgt",sParams);
			return mydataTable;	
		}
		/// <summary>
		/// 按功能分类返回HtmlCreat。
		/// </summary>
		public DataTable ListHtmlCreatByItemOrd(int WebItemID)
		{
			DataTable mydataTable = null;
			SqlParameter[] sParams = new SqlParameter[1]; 
			sParams[0]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sParams[0].Value=WebItemID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatByItemOrd",sParams);
			return mydataTable;	
		}
		/// <summary>
		/// HtmlCreat缓存。
		/// </summary>
		public DataTable ListHtmlCreatForCache()
		{	
			DataTable mydataTable = null;
			// An empty parameter array is passed because the procedure takes no arguments.
			SqlParameter[] sParams = new SqlParameter[0]; 
			SqlHelper oSqlHelper = new SqlHelper();
			// On a cache hit the shared DataTable instance is returned, so changes a caller makes
			// to it show up in later lookups.
			if (System.Web.HttpContext.Current.Cache["HtmlCreat"] !=null)
			{
				mydataTable = (DataTable)System.Web.HttpContext.Current.Cache["HtmlCreat"];	
			}
			else
			{
				mydataTable =oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHtmlCreatForCache",sParams);		
				System.Web.HttpContext.Current.Cache["HtmlCreat"]=mydataTable;	
			}
			return mydataTable;	
		}
		/// <summary>
		/// HtmlCreat管理修改。
		/// </summary>
		public void UpdHtmlCreatMgt(HtmlCreat oHtmlCreat)
		{
			// The management update sends eleven fields and leaves LastID, LastTime and IsDel
			// unchanged, unlike Update.
			SqlParameter[] sParams = new SqlParameter[11];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=oHtmlCreat.HtmlCreatID;
			sParams[1]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sParams[1].Value=oHtmlCreat.PageName;
			sParams[2]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sParams[2].Value=oHtmlCreat.BasePage;
			sParams[3]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sParams[3].Value=oHtmlCreat.PageParam;
			sParams[4]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sParams[4].Value=oHtmlCreat.PageMode;
			sParams[5]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sParams[5].Value=oHtmlCreat.TtlConSql;
			sParams[6]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sParams[6].Value=oHtmlCreat.PageRule;
			sParams[7]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sParams[7].Value=oHtmlCreat.LookFor;
			sParams[8]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sParams[8].Value=oHtmlCreat.SendTo;
			sParams[9]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sParams[9].Value=oHtmlCreat.WebItemID;
			sParams[10]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sParams[10].Value=oHtmlCreat.ListOrder;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatMgt",sParams);
		}
		/// <summary>
		/// 更新生产时间。
		/// </summary>
		public void UpdHtmlCreatLast(int HtmlCreatID,DateTime LastTime)
		{
			// Only the generation time is written. As with Add, LastTime must fit SmallDateTime.
			SqlParameter[] sParams = new SqlParameter[2];
			sParams[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sParams[0].Value=HtmlCreatID;
			sParams[1]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sParams[1].Value=LastTime;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHtmlCreatLast",sParams);
		}
	}
}
