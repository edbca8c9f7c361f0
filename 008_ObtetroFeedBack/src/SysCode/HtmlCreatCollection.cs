/*
 * Reads and writes HtmlCreat records through stored procedures on the database named by the
 * MainBaseConn connection string, with one SqlHelper call per method. HtmlCreat loads one row into
 * an object, and Add, Update and UpdHtmlCreatMgt send its fields as typed parameters. PreDelete,
 * UpdHtmlCreatOrd and UpdHtmlCreatLast change a narrow set of values by ID. The list methods
 * return the procedure's DataTable, and two of them filter by WebItemID. Only
 * ListHtmlCreatForCache keeps shared state: it stores its table in the ASP.NET application cache
 * under the key "HtmlCreat", so requests after the first load read that one copy.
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
using Obtetro.FeedBack.HelperCode;
using System.Data.SqlClient;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack.SysCode
{
	public class HtmlCreatCollection
	{
		public HtmlCreatCollection()
		{
		}
				
		public HtmlCreat HtmlCreat(int HtmlCreatID)
		{
			HtmlCreat oHtmlCreat = new HtmlCreat();
			//创建参数
			SqlParameter[] sqlParameters = new SqlParameter[1];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value = HtmlCreatID;

			SqlHelper oSqlHelper=new SqlHelper();
			//取得数据库内容
			DataTable oDataTable= oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHtmlCreat",sqlParameters);
			// An unknown ID gives an empty table and a bare Exception with no message, so callers
			// must catch it. Only row 0 is read below, so extra rows are ignored.
			if (oDataTable.Rows.Count==0) throw new System.Exception();
			//导入属性
			oHtmlCreat.HtmlCreatID = HtmlCreatID;
			// String columns pass through ToString, so NULL values in them do not throw.
			oHtmlCreat.PageName = oDataTable.Rows[0]["PageName"].ToString();
			oHtmlCreat.BasePage = oDataTable.Rows[0]["BasePage"].ToString();
			oHtmlCreat.PageParam = oDataTable.Rows[0]["PageParam"].ToString();
			// Unboxing cast: PageMode must arrive as exactly tinyint (byte), and a NULL or a
			// different numeric type throws InvalidCastException. The same holds for the int and
			// DateTime casts below.
			oHtmlCreat.PageMode = (byte)(oDataTable.Rows[0]["PageMode"]);
			oHtmlCreat.TtlConSql = oDataTable.Rows[0]["TtlConSql"].ToString();
			oHtmlCreat.PageRule = oDataTable.Rows[0]["PageRule"].ToString();
			oHtmlCreat.LookFor = oDataTable.Rows[0]["LookFor"].ToString();
			oHtmlCreat.SendTo = oDataTable.Rows[0]["SendTo"].ToString();
			oHtmlCreat.LastID = (int)(oDataTable.Rows[0]["LastID"]);
			// A NULL LastTime throws here, so rows read through this method need a stored time.
			oHtmlCreat.LastTime = (DateTime)(oDataTable.Rows[0]["LastTime"]);
			oHtmlCreat.WebItemID = (int)(oDataTable.Rows[0]["WebItemID"]);
			oHtmlCreat.IsDel = (int)(oDataTable.Rows[0]["IsDel"]);
			oHtmlCreat.ListOrder = (int)(oDataTable.Rows[0]["ListOrder"]);
			//返回结构
			return oHtmlCreat ;
		}

		public void Add(ref HtmlCreat oHtmlCreat)
		{
			//创建参数
			SqlParameter[] sqlParameters = new SqlParameter [13];
			// Parameters are bound to sp_AddHtmlCreat by name. PageName is the only NVarChar; the
			// other text fields go as non-Unicode VarChar.
			sqlParameters[0]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sqlParameters[0].Value=oHtmlCreat.PageName;
			sqlParameters[1]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sqlParameters[1].Value=oHtmlCreat.BasePage;
			sqlParameters[2]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sqlParameters[2].Value=oHtmlCreat.PageParam;
			sqlParameters[3]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sqlParameters[3].Value=oHtmlCreat.PageMode;
			sqlParameters[4]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sqlParameters[4].Value=oHtmlCreat.TtlConSql;
			sqlParameters[5]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sqlParameters[5].Value=oHtmlCreat.PageRule;
			sqlParameters[6]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sqlParameters[6].Value=oHtmlCreat.LookFor;
			sqlParameters[7]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sqlParameters[7].Value=oHtmlCreat.SendTo;
			sqlParameters[8]=new SqlParameter("@LastID",SqlDbType.Int);
			sqlParameters[8].Value=oHtmlCreat.LastID;
			// SmallDateTime keeps whole minutes and has a narrower range than DateTime. Seconds
			// are therefore rounded on the server, and values outside that range fail.
			sqlParameters[9]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sqlParameters[9].Value=oHtmlCreat.LastTime;
			sqlParameters[10]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sqlParameters[10].Value=oHtmlCreat.WebItemID;
			sqlParameters[11]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[11].Value=oHtmlCreat.IsDel;
			sqlParameters[12]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[12].Value=oHtmlCreat.ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			//执行并返回新ID
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_AddHtmlCreat",sqlParameters);
			// sp_AddHtmlCreat must return a row with an HtmlCreatID column. Its string form is
			// parsed and written back into oHtmlCreat so the caller gets the new ID. No row throws
			// on Rows[0], and a non-numeric value throws FormatException.
			oHtmlCreat.HtmlCreatID = int.Parse(oDataTable.Rows[0]["HtmlCreatID"].ToString());
		}

		public void Update(HtmlCreat oHtmlCreat)
		{
			// All thirteen fields plus @HtmlCreatID are sent, so every value must be set. Loading
			// the object through HtmlCreat first keeps the fields the caller does not change.
			SqlParameter[] sqlParameters = new SqlParameter [14];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value=oHtmlCreat.HtmlCreatID;
			sqlParameters[1]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sqlParameters[1].Value=oHtmlCreat.PageName;
			sqlParameters[2]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sqlParameters[2].Value=oHtmlCreat.BasePage;
			sqlParameters[3]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sqlParameters[3].Value=oHtmlCreat.PageParam;
			sqlParameters[4]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sqlParameters[4].Value=oHtmlCreat.PageMode;
			sqlParameters[5]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sqlParameters[5].Value=oHtmlCreat.TtlConSql;
			sqlParameters[6]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sqlParameters[6].Value=oHtmlCreat.PageRule;
			sqlParameters[7]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sqlParameters[7].Value=oHtmlCreat.LookFor;
			sqlParameters[8]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sqlParameters[8].Value=oHtmlCreat.SendTo;
			sqlParameters[9]=new SqlParameter("@LastID",SqlDbType.Int);
			sqlParameters[9].Value=oHtmlCreat.LastID;
			sqlParameters[10]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sqlParameters[10].Value=oHtmlCreat.LastTime;
			sqlParameters[11]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sqlParameters[11].Value=oHtmlCreat.WebItemID;
			sqlParameters[12]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[12].Value=oHtmlCreat.IsDel;
			sqlParameters[13]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[13].Value=oHtmlCreat.ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			// The returned table is not read; only the procedure's effect on the row counts.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdHtmlCreat",sqlParameters);
		}		
				
		public void Delete(int HtmlCreatID)
		{
			SqlParameter[] sqlParameters = new SqlParameter[1];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value = HtmlCreatID;

			SqlHelper oSqlHelper=new SqlHelper();
			// Uses ExecuteNonQuery with only the ID, whereas PreDelete also sends the caller's
			// IsDel value.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_DelHtmlCreat",sqlParameters);
		}
		

		public void PreDelete(HtmlCreat oHtmlCreat)
		{
			// Only HtmlCreatID and IsDel are read from oHtmlCreat, so the caller sets IsDel
			// beforehand; the other fields are ignored.
			SqlParameter[] sqlParameters = new SqlParameter [2];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value=oHtmlCreat.HtmlCreatID;
			sqlParameters[1]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[1].Value=oHtmlCreat.IsDel;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_PreDelHtmlCreat",sqlParameters);
		}
		
		public DataTable HtmlCreats()
		{
			DataTable oDataTable = null;
			
			SqlHelper oSqlHelper=new SqlHelper();
			// Calls the overload without a parameter array, so sp_ListHtmlCreat gets no arguments.
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListHtmlCreat");

			return oDataTable;
		}	
				
		/// <summary>
		/// Changes only ListOrder for one ID, so reordering needs no full HtmlCreat; call it once
		/// per moved record.
		/// </summary>
		public void UpdHtmlCreatOrd(int HtmlCreatID,int ListOrder)
		{
			SqlParameter[] sqlParameters = new SqlParameter [2];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value=HtmlCreatID;
			sqlParameters[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[1].Value=ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdHtmlCreatOrd",sqlParameters);
		}
				
		/// <summary>
		/// Returns rows for one WebItemID through sp_ListHtmlCreatByItemMgt. ListHtmlCreatByItemOrd
		/// takes the same filter but calls sp_ListHtmlCreatByItemOrd.
		/// </summary>
		public DataTable ListHtmlCreatByItemMgt(int WebItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] sqlParameters = new SqlParameter[1];
			sqlParameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sqlParameters[0].Value = WebItemID;

			SqlHelper oSqlHelper=new SqlHelper();
			//取得数据库内容
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListHtmlCreatByItemMgt",sqlParameters);

			return oDataTable;
		}	
				
		public DataTable ListHtmlCreatByItemOrd(int WebItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] sqlParameters = new SqlParameter[1];
			sqlParameters[0]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sqlParameters[0].Value = WebItemID;

			SqlHelper oSqlHelper=new SqlHelper();
			//取得数据库内容
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListHtmlCreatByItemOrd",sqlParameters);

			return oDataTable;
		}	
				
		public DataTable ListHtmlCreatForCache()
		{
			DataTable oDataTable = null;
			SqlParameter[] sqlParameters = new SqlParameter[0];

			SqlHelper oSqlHelper=new SqlHelper();
			// HttpContext.Current is null outside a request, so calling this from a background
			// thread throws NullReferenceException on the next line.
			HttpContext oHttpContext = HttpContext.Current;
			if (oHttpContext.Cache["HtmlCreat"] != null)
			{
				// On a hit the database is skipped and the cached DataTable reference itself is
				// returned. Every caller therefore shares one instance, and edits made to it show
				// up for all later callers.
				oDataTable = (System.Data.DataTable)oHttpContext.Cache["HtmlCreat"];
			}
			else
			{
				oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListHtmlCreatForCache",sqlParameters);
				// The indexer stores the table with no expiry or dependency, so it stays until the
				// cache evicts it or other code removes the key. None of the Add, Update, Delete
				// or Upd methods here touch the "HtmlCreat" entry, so their changes are not seen
				// through this method while the table is cached.
				oHttpContext.Cache["HtmlCreat"] = oDataTable;
			}
			return oDataTable;
		}	
				
		public void UpdHtmlCreatMgt(HtmlCreat oHtmlCreat)
		{
			// Sends eleven fields. Unlike Update, it does not pass LastID, LastTime or IsDel, so a
			// management edit can be saved without supplying those values.
			SqlParameter[] sqlParameters = new SqlParameter [11];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value=oHtmlCreat.HtmlCreatID;
			sqlParameters[1]=new SqlParameter("@PageName",SqlDbType.NVarChar);
			sqlParameters[1].Value=oHtmlCreat.PageName;
			sqlParameters[2]=new SqlParameter("@BasePage",SqlDbType.VarChar);
			sqlParameters[2].Value=oHtmlCreat.BasePage;
			sqlParameters[3]=new SqlParameter("@PageParam",SqlDbType.VarChar);
			sqlParameters[3].Value=oHtmlCreat.PageParam;
			sqlParameters[4]=new SqlParameter("@PageMode",SqlDbType.TinyInt);
			sqlParameters[4].Value=oHtmlCreat.PageMode;
			sqlParameters[5]=new SqlParameter("@TtlConSql",SqlDbType.VarChar);
			sqlParameters[5].Value=oHtmlCreat.TtlConSql;
			sqlParameters[6]=new SqlParameter("@PageRule",SqlDbType.VarChar);
			sqlParameters[6].Value=oHtmlCreat.PageRule;
			sqlParameters[7]=new SqlParameter("@LookFor",SqlDbType.VarChar);
			sqlParameters[7].Value=oHtmlCreat.LookFor;
			sqlParameters[8]=new SqlParameter("@SendTo",SqlDbType.VarChar);
			sqlParameters[8].Value=oHtmlCreat.SendTo;
			sqlParameters[9]=new SqlParameter("@WebItemID",SqlDbType.Int);
			sqlParameters[9].Value=oHtmlCreat.WebItemID;
			sqlParameters[10]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[10].Value=oHtmlCreat.ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdHtmlCreatMgt",sqlParameters);
		}


		/// <summary>
		/// Sends only the ID and LastTime, typed SmallDateTime, so the stored time is rounded to
		/// the minute. LastID is not part of this call.
		/// </summary>
		public void UpdHtmlCreatLast(int HtmlCreatID, DateTime LastTime)
		{
			SqlParameter[] sqlParameters = new SqlParameter [2];
			sqlParameters[0]=new SqlParameter("@HtmlCreatID",SqlDbType.Int);
			sqlParameters[0].Value=HtmlCreatID;
			sqlParameters[1]=new SqlParameter("@LastTime",SqlDbType.SmallDateTime);
			sqlParameters[1].Value=LastTime;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdHtmlCreatLast",sqlParameters);
		}
	}
}
