/*
 * Maps site menu records between SiteMenu objects and stored procedures. Each method builds a
 * SqlParameter array whose names and types match one procedure, then runs it through a new
 * SqlHelper against the MainBaseConn connection string from configuration. Reads return a
 * DataTable or a filled SiteMenu, and Add writes the new ID back into the caller's object.
 * ListSiteMenuCache wraps ListSiteMenuOrd with the ASP.NET cache, so it needs a live HTTP request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
	/// <summary>
	/// Holds no state; each method reads the connection string and creates its own helper per call,
	/// so one instance can be reused freely.
	/// </summary>
	public class SiteMenuCollection
	{
		public SiteMenuCollection()
		{
		}

		/// <summary>
		/// Loads one menu from sp_GetSiteMenu and copies the first row's columns into a new
		/// SiteMenu; SiteMenuID is taken from the argument, not the row.
		/// </summary>
		public SiteMenu SiteMenu(int SiteMenuID)
		{
			SiteMenu oSiteMenu = new SiteMenu();

			SqlParameter[] parms = new SqlParameter[1];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=SiteMenuID;

			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteMenu",parms);

			// An ID with no row ends here with a System.Exception that has no message, instead of
			// returning null.
			if(dtTable.Rows.Count==0)
				throw new System.Exception();

			oSiteMenu.SiteMenuID=SiteMenuID;
			oSiteMenu.MenuName=dtTable.Rows[0]["MenuName"].ToString();
			oSiteMenu.LinkUrl=dtTable.Rows[0]["LinkUrl"].ToString();
			// These casts unbox, so each column must hold exactly a tinyint (byte) or int; a
			// DBNull or another numeric type throws InvalidCastException.
			oSiteMenu.TargetMode=(byte)dtTable.Rows[0]["TargetMode"];
			oSiteMenu.WebItemID=(int)dtTable.Rows[0]["WebItemID"];
			oSiteMenu.TableID=(int)dtTable.Rows[0]["TableID"];
			oSiteMenu.TableName=dtTable.Rows[0]["TableName"].ToString();
			oSiteMenu.IsDel=(int)dtTable.Rows[0]["IsDel"];
			oSiteMenu.ListOrder=(int)dtTable.Rows[0]["ListOrder"];
			oSiteMenu.ShowMode=(byte)dtTable.Rows[0]["ShowMode"];
			oSiteMenu.HighLight=(int)dtTable.Rows[0]["HighLight"];
		
			return oSiteMenu;
 
		}

		/// <summary>
		/// Inserts through sp_AddSiteMenu with every field except SiteMenuID, then sets
		/// oSiteMenu.SiteMenuID from the first returned row.
		/// </summary>
		public void Add(ref SiteMenu oSiteMenu)
		{

			// Ten parameters with the same fields read by SiteMenu(int); TargetMode and ShowMode
			// go as TinyInt to match the byte casts on read.
			SqlParameter[] parms = new SqlParameter[10];
			
			parms[0]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parms[0].Value=oSiteMenu.MenuName;

			parms[1]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parms[1].Value=oSiteMenu.LinkUrl;

			parms[2]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parms[2].Value=oSiteMenu.TargetMode;

			parms[3]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parms[3].Value=oSiteMenu.WebItemID;

			parms[4]=new SqlParameter("@TableID",SqlDbType.Int);
			parms[4].Value=oSiteMenu.TableID;

			parms[5]=new SqlParameter("@TableName",SqlDbType.VarChar);
			parms[5].Value=oSiteMenu.TableName;

			parms[6]=new SqlParameter("@IsDel",SqlDbType.Int);
			parms[6].Value=oSiteMenu.IsDel;

			parms[7]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parms[7].Value=oSiteMenu.ListOrder;

			parms[8]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parms[8].Value=oSiteMenu.ShowMode;

			parms[9]=new SqlParameter("@HighLight",SqlDbType.Int);
			parms[9].Value=oSiteMenu.HighLight;


			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteMenu",parms);

			// The ID is parsed from its string form, so any integer column type works; an empty
			// result table makes Rows[0] throw before the ID is set.
			oSiteMenu.SiteMenuID=int.Parse(dtTable.Rows[0]["SiteMenuID"].ToString());

		}

		/// <summary>
		/// Sends every field, keyed by SiteMenuID, to sp_UpdSiteMenu; unlike Add, the object is not
		/// changed.
		/// </summary>
		public void Update( SiteMenu oSiteMenu)
		{

			SqlParameter[] parms = new SqlParameter[11];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=oSiteMenu.SiteMenuID;

			parms[1]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parms[1].Value=oSiteMenu.MenuName;

			parms[2]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parms[2].Value=oSiteMenu.LinkUrl;

			parms[3]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parms[3].Value=oSiteMenu.TargetMode;

			parms[4]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parms[4].Value=oSiteMenu.WebItemID;

			parms[5]=new SqlParameter("@TableID",SqlDbType.Int);
			parms[5].Value=oSiteMenu.TableID;

			parms[6]=new SqlParameter("@TableName",SqlDbType.VarChar);
			parms[6].Value=oSiteMenu.TableName;

			parms[7]=new SqlParameter("@IsDel",SqlDbType.Int);
			parms[7].Value=oSiteMenu.IsDel;

			parms[8]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parms[8].Value=oSiteMenu.ListOrder;

			parms[9]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parms[9].Value=oSiteMenu.ShowMode;

			parms[10]=new SqlParameter("@HighLight",SqlDbType.Int);
			parms[10].Value=oSiteMenu.HighLight;


			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenu",parms);

		}

		/// <summary>
		/// Runs sp_DelSiteMenu with just the ID through ExecuteNonQuery, the only method here that
		/// asks for no result table.
		/// </summary>
		public void Delete(int SiteMenuID)
		{

			SqlParameter[] parms = new SqlParameter[1];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=SiteMenuID;

			SqlHelper Helper=new SqlHelper();

			Helper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteMenu",parms);

		}

		/// <summary>
		/// Passes only SiteMenuID and IsDel to sp_PreDelSiteMenu, so IsDel must be set on the
		/// object before the call; other fields are ignored.
		/// </summary>
		public void PreDelete(SiteMenu oSiteMenu)
		{

			SqlParameter[] parms = new SqlParameter[2];

			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=oSiteMenu.SiteMenuID;

			parms[1]=new SqlParameter("@IsDel",SqlDbType.Int);
			parms[1].Value=oSiteMenu.IsDel;

			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelSiteMenu",parms);


		}

		/// <summary>
		/// Lists menus from sp_ListSiteMenu through the ExecuteDataTable overload without a
		/// parameter array.
		/// </summary>
		public DataTable SiteMenus()
		{
			DataTable dtTable = null;

			SqlHelper Helper=new SqlHelper();
			dtTable= Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenu");

			return dtTable;
		}

		/// <summary>
		/// Changes one menu's list order without loading or sending its other fields.
		/// </summary>
		public void UpdSiteMenuOrd(int SiteMenuID,int ListOrder)
		{

			SqlParameter[] parms = new SqlParameter[2];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=SiteMenuID;

			parms[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parms[1].Value=ListOrder;

			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuOrd",parms);

		}

		/// <summary>
		/// Returns the sp_ListSiteMenuMgt rows for one ShowMode, passed as TinyInt.
		/// </summary>
		public DataTable ListSiteMenuMgt(byte ShowMode)
		{
			DataTable dtTable = null;

			SqlParameter[] parms = new SqlParameter[1];
			parms[0]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parms[0].Value=ShowMode;

			SqlHelper Helper=new SqlHelper();
			dtTable= Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuMgt",parms);

			return dtTable;
		}

		/// <summary>
		/// Sends eight fields to sp_UpdSiteMenuMgt; TableID, TableName and IsDel are left out,
		/// unlike Update.
		/// </summary>
		public void UpdSiteMenuMgt(SiteMenu oSiteMenu)
		{

			SqlParameter[] parms = new SqlParameter[8];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=oSiteMenu.SiteMenuID;

			parms[1]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parms[1].Value=oSiteMenu.MenuName;

			parms[2]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parms[2].Value=oSiteMenu.LinkUrl;

			parms[3]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parms[3].Value=oSiteMenu.TargetMode;

			parms[4]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parms[4].Value=oSiteMenu.WebItemID;

			parms[5]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parms[5].Value=oSiteMenu.ListOrder;

			parms[6]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parms[6].Value=oSiteMenu.ShowMode;

			parms[7]=new SqlParameter("@HighLight",SqlDbType.Int);
			parms[7].Value=oSiteMenu.HighLight;


			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuMgt",parms);

		}

		/// <summary>
		/// Sets only WebItemID and TableID for one menu.
		/// </summary>
		public void UpdSiteMenuTable(int SiteMenuID,int WebItemID,int TableID)
		{

			SqlParameter[] parms = new SqlParameter[3];
			parms[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parms[0].Value=SiteMenuID;

			parms[1]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parms[1].Value=WebItemID;

			parms[2]=new SqlParameter("@TableID",SqlDbType.Int);
			parms[2].Value=TableID;

			SqlHelper Helper=new SqlHelper();

			DataTable dtTable=Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuTable",parms);

		}

		/// <summary>
		/// Ordered listing for one ShowMode; ListSiteMenuCache calls this on a cache miss.
		/// </summary>
		public DataTable ListSiteMenuOrd(byte ShowMode)
		{
			DataTable dtTable = null;

			SqlParameter[] parms = new SqlParameter[1];
			parms[0]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parms[0].Value=ShowMode;

			SqlHelper Helper=new SqlHelper();
			dtTable= Helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuOrd",parms);

			return dtTable;
		}

		/// <summary>
		/// Returns the ordered menu table for ShowMode from HttpContext.Current.Cache, querying and
		/// storing it on a miss; outside a request HttpContext.Current is null and this throws.
		/// </summary>
		public DataTable ListSiteMenuCache(byte ShowMode)
		{
			DataTable dtTable = new DataTable();

			// ShowMode 1 uses key SiteMenuHead and 2 uses SiteMenuTail; any other value keeps the
			// initial key, so all such modes share one key.
			string Theme="";
			if(ShowMode==1)
				Theme="SiteMenuHead";
			if(ShowMode==2)
				Theme="SiteMenuTail";

			// Once stored, later calls return the same DataTable instance without querying, so
			// updates made through this class are not seen until the entry leaves the cache, and a
			// caller editing the returned table edits the cached one.
			if(System.Web.HttpContext.Current.Cache[Theme]!=null)
				dtTable=(DataTable)System.Web.HttpContext.Current.Cache[Theme];
			else
			{
				dtTable=ListSiteMenuOrd(ShowMode);
				System.Web.HttpContext.Current.Cache[Theme]=dtTable;
			}

			return dtTable;
			
		}
	}


}
