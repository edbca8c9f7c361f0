/*
 * Reads and writes site menu rows through stored procedures on the MainBaseConn connection string.
 * Every method builds a fresh SqlParameter array whose names and SQL types must match the
 * procedure it calls, then hands it to a new SqlHelper, so no connection or state is kept between
 * calls. Single reads map the first returned row onto a SiteMenu object, and list reads return the
 * DataTable as it comes. ListSiteMenuCache keeps the ordered lists in the ASP.NET cache, one entry
 * per ShowMode.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// SiteMenuCollection 的摘要描述
	/// </summary>
	public class SiteMenuCollection
	{
		public SiteMenuCollection()
		{
		}

		/// <summary>
		/// Loads one menu by ID and copies the first row's columns into a new SiteMenu; an empty
		/// result throws a plain Exception rather than returning null.
		/// </summary>
		public SiteMenu SiteMenu(int SiteMenuID)
		{
			SiteMenu oSiteMenu = new SiteMenu();
			SqlParameter[] myParameters = new SqlParameter[1];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = SiteMenuID;
			

			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteMenu",myParameters);
			if (myDataTable.Rows.Count==0)
				throw new Exception();
			oSiteMenu.SiteMenuID = SiteMenuID;
			// ToString turns a DBNull column into an empty string, while the unboxing casts below
			// throw InvalidCastException on DBNull or on a column whose stored type differs, e.g.
			// a smallint TargetMode cannot be unboxed as byte.
			oSiteMenu.MenuName = myDataTable.Rows[0]["MenuName"].ToString();
			oSiteMenu.LinkUrl = myDataTable.Rows[0]["LinkUrl"].ToString();
			oSiteMenu.TargetMode = (byte)myDataTable.Rows[0]["TargetMode"];
			oSiteMenu.WebItemID = (int)myDataTable.Rows[0]["WebItemID"];
			oSiteMenu.TableID = (int)myDataTable.Rows[0]["TableID"];
			oSiteMenu.TableName = myDataTable.Rows[0]["TableName"].ToString();
			oSiteMenu.IsDel = (int)myDataTable.Rows[0]["IsDel"];
			oSiteMenu.ListOrder = (int)myDataTable.Rows[0]["ListOrder"];
			oSiteMenu.ShowMode = (byte)myDataTable.Rows[0]["ShowMode"];
			oSiteMenu.HighLight = (int)myDataTable.Rows[0]["HighLight"];
			return oSiteMenu;
		}
		/// <summary>
		/// Inserts a menu from every field except SiteMenuID, then writes the ID read back from the
		/// procedure's first row into oSiteMenu through the ref parameter.
		/// </summary>
		public void Add(ref SiteMenu oSiteMenu)
		{
			SqlParameter[] myParameters = new SqlParameter[10];
			myParameters[0]	= new SqlParameter("@MenuName",SqlDbType.NVarChar);
			myParameters[0].Value = oSiteMenu.MenuName;
			myParameters[1]	= new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			myParameters[1].Value = oSiteMenu.LinkUrl;
			myParameters[2]	= new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			myParameters[2].Value = oSiteMenu.TargetMode;
			myParameters[3]	= new SqlParameter("@WebItemID",SqlDbType.Int);
			myParameters[3].Value = oSiteMenu.WebItemID;
			myParameters[4]	= new SqlParameter("@TableID",SqlDbType.Int);
			myParameters[4].Value = oSiteMenu.TableID;
			myParameters[5]	= new SqlParameter("@TableName",SqlDbType.VarChar);
			myParameters[5].Value = oSiteMenu.TableName;
			myParameters[6]	= new SqlParameter("@IsDel",SqlDbType.Int);
			myParameters[6].Value = oSiteMenu.IsDel;
			myParameters[7]	= new SqlParameter("@ListOrder",SqlDbType.Int);
			myParameters[7].Value = oSiteMenu.ListOrder;
			myParameters[8]	= new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			myParameters[8].Value = oSiteMenu.ShowMode;
			myParameters[9]	= new SqlParameter("@HighLight",SqlDbType.Int);
			myParameters[9].Value = oSiteMenu.HighLight;
						

			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteMenu",myParameters);
			// Goes through ToString and int.Parse, so any column type whose text is a whole number
			// works; a result with no rows makes Rows[0] throw.
			oSiteMenu.SiteMenuID = int.Parse(myDataTable.Rows[0]["SiteMenuID"].ToString());
		}
		/// <summary>
		/// Sends all eleven fields with the ID first, so every stored column is given the object's
		/// current value; the table the procedure returns is not read.
		/// </summary>
		public void Update(SiteMenu oSiteMenu)
		{
			SqlParameter[] myParameters = new SqlParameter[11];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = oSiteMenu.SiteMenuID;
			myParameters[1]	= new SqlParameter("@MenuName",SqlDbType.NVarChar);
			myParameters[1].Value = oSiteMenu.MenuName;
			myParameters[2]	= new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			myParameters[2].Value = oSiteMenu.LinkUrl;
			myParameters[3]	= new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			myParameters[3].Value = oSiteMenu.TargetMode;
			myParameters[4]	= new SqlParameter("@WebItemID",SqlDbType.Int);
			myParameters[4].Value = oSiteMenu.WebItemID;
			myParameters[5]	= new SqlParameter("@TableID",SqlDbType.Int);
			myParameters[5].Value = oSiteMenu.TableID;
			myParameters[6]	= new SqlParameter("@TableName",SqlDbType.VarChar);
			myParameters[6].Value = oSiteMenu.TableName;
			myParameters[7]	= new SqlParameter("@IsDel",SqlDbType.Int);
			myParameters[7].Value = oSiteMenu.IsDel;
			myParameters[8]	= new SqlParameter("@ListOrder",SqlDbType.Int);
			myParameters[8].Value = oSiteMenu.ListOrder;
			myParameters[9]	= new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			myParameters[9].Value = oSiteMenu.ShowMode;
			myParameters[10]	= new SqlParameter("@HighLight",SqlDbType.Int);
			myParameters[10].Value = oSiteMenu.HighLight;

			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenu",myParameters);

		}
		/// <summary>
		/// Runs sp_DelSiteMenu through ExecuteNonQuery and reads no result.
		/// </summary>
		public void Delete(int SiteMenuID)
		{
			SqlParameter[] myParameters = new SqlParameter[1];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = SiteMenuID;
			

			SqlHelper myHelper= new SqlHelper();
			myHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteMenu",myParameters);
		}
		/// <summary>
		/// Passes only the ID and the object's IsDel value, leaving every other column to the
		/// procedure.
		/// </summary>
		public void PreDelete(SiteMenu oSiteMenu)
		{
			SqlParameter[] myParameters = new SqlParameter[2];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = oSiteMenu.SiteMenuID;
			myParameters[1]	= new SqlParameter("@IsDel",SqlDbType.Int);
			myParameters[1].Value = oSiteMenu.IsDel;
			

			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelSiteMenu",myParameters);
	

		}
		/// <summary>
		/// Runs sp_ListSiteMenu with no parameters and returns its table without caching.
		/// </summary>
		public DataTable SiteMenus()
		{
			DataTable oDataTable = null;
			SqlHelper myHelper= new SqlHelper();
			oDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenu");
			return oDataTable;
		}
		/// <summary>
		/// Changes only the ListOrder of one menu; the ordered lists held by ListSiteMenuCache are
		/// not refreshed here.
		/// </summary>
		public void UpdSiteMenuOrd(int SiteMenuID , int ListOrder)
		{
			SqlParameter[] myParameters = new SqlParameter[2];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = SiteMenuID;
			myParameters[1]	= new SqlParameter("@ListOrder",SqlDbType.Int);
			myParameters[1].Value = ListOrder;

			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuOrd",myParameters);
		}
		/// <summary>
		/// Returns the sp_ListSiteMenuMgt rows for one ShowMode value, which is sent as TinyInt.
		/// </summary>
		public DataTable ListSiteMenuMgt(byte ShowMode)
		{
			DataTable oDataTable = null;
			SqlParameter[] myParameters = new SqlParameter[1];
			myParameters[0] = new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			myParameters[0].Value = ShowMode;
			SqlHelper myHelper= new SqlHelper();
			oDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuMgt",myParameters);
			return oDataTable;
		}
		/// <summary>
		/// Unlike Update, sends eight fields and leaves out TableID and TableName, so those columns
		/// get no values from this call.
		/// </summary>
		public void UpdSiteMenuMgt(SiteMenu oSiteMenu)
		{
			SqlParameter[] myParameters = new SqlParameter[8];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = oSiteMenu.SiteMenuID;
			myParameters[1]	= new SqlParameter("@MenuName",SqlDbType.NVarChar);
			myParameters[1].Value = oSiteMenu.MenuName;
			myParameters[2]	= new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			myParameters[2].Value = oSiteMenu.LinkUrl;
			myParameters[3]	= new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			myParameters[3].Value = oSiteMenu.TargetMode;
			myParameters[4]	= new SqlParameter("@WebItemID",SqlDbType.Int);
			myParameters[4].Value = oSiteMenu.WebItemID;
			myParameters[5]	= new SqlParameter("@ListOrder",SqlDbType.Int);
			myParameters[5].Value = oSiteMenu.ListOrder;
			myParameters[6]	= new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			myParameters[6].Value = oSiteMenu.ShowMode;
			myParameters[7]	= new SqlParameter("@HighLight",SqlDbType.Int);
			myParameters[7].Value = oSiteMenu.HighLight;
			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuMgt",myParameters);
		}
		/// <summary>
		/// Supplies only WebItemID and TableID for the given menu; TableName is not passed.
		/// </summary>
		public void UpdSiteMenuTable(int SiteMenuID , int WebItemID , int TableID)
		{
			SqlParameter[] myParameters = new SqlParameter[3];
			myParameters[0]	= new SqlParameter("@SiteMenuID",SqlDbType.Int);
			myParameters[0].Value = SiteMenuID;
			myParameters[1]	= new SqlParameter("@WebItemID",SqlDbType.Int);
			myParameters[1].Value = WebItemID;
			myParameters[2]	= new SqlParameter("@TableID",SqlDbType.Int);
			myParameters[2].Value = TableID;
			SqlHelper myHelper= new SqlHelper();
			DataTable myDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuTable",myParameters);
		}
		/// <summary>
		/// ListSiteMenuCache calls this on a cache miss, so its rows are what the cached head and
		/// tail lists hold.
		/// </summary>
		public DataTable ListSiteMenuOrd(byte ShowMode)
		{
			DataTable oDataTable = null;
			SqlParameter[] myParameters = new SqlParameter[1];
			myParameters[0] = new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			myParameters[0].Value = ShowMode;
			SqlHelper myHelper= new SqlHelper();
			oDataTable = myHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuOrd",myParameters);
			return oDataTable;
		}
		public DataTable ListSiteMenuCache(byte ShowMode)
		{
			DataTable oDataTable = new DataTable();
			String oCacheKey ="";
			if (ShowMode==1)
			{
				oCacheKey = "SiteMenuHead";
			}
			if (ShowMode==2)
			{
				oCacheKey = "SiteMenuTail";
			}
			if (System.Web.HttpContext.Current.Cache[oCacheKey]!=null)
			{
				oDataTable =(DataTable)System.Web.HttpContext.Current.Cache[oCacheKey];
			}
			else
			{
				oDataTable = ListSiteMenuOrd(ShowMode);
				// Assigning through the indexer adds the entry with no expiry or dependency and
				// replaces any entry stored under the same key in the meantime.
				System.Web.HttpContext.Current.Cache[oCacheKey] = oDataTable;
			}
			return oDataTable;
		}
	}
}
