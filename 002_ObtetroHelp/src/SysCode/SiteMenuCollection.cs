/*
 * Reads and writes site menu entries through stored procedures on the MainBaseConn connection
 * string, creating a new SqlHelper for each call. The single lookup maps one result row onto a
 * SiteMenu object. The add, update, order, management and table-binding calls send the object's
 * fields as typed parameters, and the list calls return the raw DataTable. Menu lists by ShowMode
 * can also be served from the ASP.NET cache. None of the writing methods here clear those cache
 * entries, so a cached menu stays until the cache itself drops it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Obtetro.Help.SysCode
{
	/// <summary>
	/// SiteMenuCollection 的摘要说明。
	/// </summary>
	public class SiteMenuCollection
	{
		public SiteMenuCollection()
		{
		}
		#region 单个对象
		/// <summary>
		/// 根据一个SiteMenu类对象，返回该栏目的所有信息
		/// </summary>
		/// <param name="SiteMenuID">栏目ID</param>
		/// <returns>SiteMenu对象</returns>
		public SiteMenu SiteMenu(int SiteMenuID)
		{
			// An empty result raises a bare Exception instead of returning an empty object. The
			// casts below unbox columns directly, so TargetMode and ShowMode must come back as
			// tinyint and the other numeric columns as int. A different type or a NULL throws
			// InvalidCastException.
			SiteMenu oSiteMenu=new SiteMenu();
			//			调用存储过程
			SqlParameter[] parameters=new SqlParameter[1];
			parameters[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parameters[0].Value=SiteMenuID;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteMenu",parameters);
			if(dt1.Rows.Count==0)
				throw new Exception();

			// The ID is taken from the argument, not from the returned row.
			oSiteMenu.SiteMenuID=SiteMenuID;
			oSiteMenu.MenuName=dt1.Rows[0]["MenuName"].ToString();
			oSiteMenu.LinkUrl=dt1.Rows[0]["LinkUrl"].ToString();
			oSiteMenu.TargetMode=(byte)dt1.Rows[0]["TargetMode"];
			oSiteMenu.WebItemID=(int)dt1.Rows[0]["WebItemID"];
			oSiteMenu.TableID=(int)dt1.Rows[0]["TableID"];
			oSiteMenu.TableName=dt1.Rows[0]["TableName"].ToString();
			oSiteMenu.IsDel=(int)dt1.Rows[0]["IsDel"];
			oSiteMenu.ListOrder=(int)dt1.Rows[0]["ListOrder"];
			oSiteMenu.ShowMode=(byte)dt1.Rows[0]["ShowMode"];
			oSiteMenu.HighLight=(int)dt1.Rows[0]["HighLight"];

			return oSiteMenu;
		}
		#endregion

		#region 列表对象
		/// <summary>
		/// 增加一个SiteMenu。
		/// </summary>
		public void Add(ref SiteMenu oSiteMenu)
		{
			
			// No ID is sent; sp_AddSiteMenu must return the new one in a SiteMenuID column of its
			// first row, and that value is written back onto the caller's object.
			SqlParameter[] parameters=new SqlParameter[10];
			parameters[0]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parameters[0].Value=oSiteMenu.MenuName;
			parameters[1]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parameters[1].Value=oSiteMenu.LinkUrl;
			parameters[2]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parameters[2].Value=oSiteMenu.TargetMode;
			parameters[3]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parameters[3].Value=oSiteMenu.WebItemID;
			parameters[4]=new SqlParameter("@TableID",SqlDbType.Int);
			parameters[4].Value=oSiteMenu.TableID;
			parameters[5]=new SqlParameter("@TableName",SqlDbType.VarChar);
			parameters[5].Value=oSiteMenu.TableName;
			parameters[6]=new SqlParameter("@IsDel",SqlDbType.Int);
			parameters[6].Value=oSiteMenu.IsDel;
			parameters[7]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parameters[7].Value=oSiteMenu.ListOrder;
			parameters[8]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parameters[8].Value=oSiteMenu.ShowMode;
			parameters[9]=new SqlParameter("@HighLight",SqlDbType.Int);
			parameters[9].Value=oSiteMenu.HighLight;

			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteMenu",parameters);
			// Parsing the text form accepts whatever integer type the procedure returns; an empty
			// result throws here.
			oSiteMenu.SiteMenuID=int.Parse(dt1.Rows[0]["SiteMenuID"].ToString());
		}

		/// <summary>
		/// 更新SiteMenu
		/// </summary>
		public void Update(SiteMenu oSiteMenu)
		{
			// Sends the same fields as Add, with SiteMenuID first to pick the row; the returned
			// table is not read.
			SqlParameter[] parameters=new SqlParameter[11];
			parameters[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parameters[0].Value=oSiteMenu.SiteMenuID;
			parameters[1]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parameters[1].Value=oSiteMenu.MenuName;
			parameters[2]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parameters[2].Value=oSiteMenu.LinkUrl;
			parameters[3]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parameters[3].Value=oSiteMenu.TargetMode;
			parameters[4]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parameters[4].Value=oSiteMenu.WebItemID;
			parameters[5]=new SqlParameter("@TableID",SqlDbType.Int);
			parameters[5].Value=oSiteMenu.TableID;
			parameters[6]=new SqlParameter("@TableName",SqlDbType.VarChar);
			parameters[6].Value=oSiteMenu.TableName;
			parameters[7]=new SqlParameter("@IsDel",SqlDbType.Int);
			parameters[7].Value=oSiteMenu.IsDel;
			parameters[8]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parameters[8].Value=oSiteMenu.ListOrder;
			parameters[9]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parameters[9].Value=oSiteMenu.ShowMode;
			parameters[10]=new SqlParameter("@HighLight",SqlDbType.Int);
			parameters[10].Value=oSiteMenu.HighLight;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenu",parameters);
		}
	
		/// <summary>
        /// 删除SiteMenu
		/// </summary>
		public void Delete(int SiteMenuID)
		{
			// Sends only the ID to sp_DelSiteMenu; PreDelete below instead sends the object's
			// IsDel value with the ID to sp_PreDelSiteMenu.
			SqlParameter[] parameters={
										  new SqlParameter("@SiteMenuID",SqlDbType.Int)
									  };
			parameters[0].Value=SiteMenuID;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteMenu",parameters);
		}

		/// <summary>
        /// 删除SiteMenu过程
		/// </summary>
		public void PreDelete(SiteMenu oSiteMenu)
		{
			// Only SiteMenuID and IsDel are read from the object, so the caller sets IsDel before
			// calling.
			SqlParameter[] parameters={
										  new SqlParameter("@SiteMenuID",SqlDbType.Int),
										  new SqlParameter("@IsDel",SqlDbType.Int)
									  };
			parameters[0].Value=oSiteMenu.SiteMenuID;
			parameters[1].Value=oSiteMenu.IsDel;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelSiteMenu",parameters);
		}

		
		/// <summary>
        /// 取所有SiteMenu
		/// </summary>
		public DataTable SiteMenus()
		{
			// Calls sp_ListSiteMenu with no parameters and returns its table unchanged.
			DataTable DataTable1=null;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenu");
			return DataTable1;
		}

		/// <summary>
        /// 更新SiteMenu排序
		/// </summary>
		public void UpdSiteMenuOrd(int SiteMenuID,int ListOrder)
		{
			// Only the ID and the new order value are sent, so reordering several menus takes one
			// call per menu.
			SqlParameter[] parameters={
										  new SqlParameter("@SiteMenuID",SqlDbType.Int),
										  new SqlParameter("@ListOrder",SqlDbType.Int)
									  };
			parameters[0].Value=SiteMenuID;
			parameters[1].Value=ListOrder;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuOrd",parameters);
		}

		/// <summary>
        /// 显示类型
		/// </summary>
		public DataTable ListSiteMenuMgt(byte ShowMode)
		{
			// ShowMode is sent as a tinyint filter, and the table comes back as the procedure
			// returns it.
			DataTable DataTable1=null;
			SqlParameter[] parameters=new SqlParameter[1];
			parameters[0]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parameters[0].Value=ShowMode;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuMgt",parameters);
			return DataTable1;
		}
		#endregion

		#region 运营
		public void UpdSiteMenuMgt(SiteMenu oSiteMenu)
		{
			// Unlike Update, this sends no TableID, TableName or IsDel, so this call cannot change
			// them through its parameters.
			SqlParameter[] parameters=new SqlParameter[8];
			parameters[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parameters[0].Value=oSiteMenu.SiteMenuID;
			parameters[1]=new SqlParameter("@MenuName",SqlDbType.NVarChar);
			parameters[1].Value=oSiteMenu.MenuName;
			parameters[2]=new SqlParameter("@LinkUrl",SqlDbType.VarChar);
			parameters[2].Value=oSiteMenu.LinkUrl;
			parameters[3]=new SqlParameter("@TargetMode",SqlDbType.TinyInt);
			parameters[3].Value=oSiteMenu.TargetMode;
			parameters[4]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parameters[4].Value=oSiteMenu.WebItemID;
			parameters[5]=new SqlParameter("@ListOrder",SqlDbType.Int);
			parameters[5].Value=oSiteMenu.ListOrder;
			parameters[6]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parameters[6].Value=oSiteMenu.ShowMode;
			parameters[7]=new SqlParameter("@HighLight",SqlDbType.Int);
			parameters[7].Value=oSiteMenu.HighLight;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuMgt",parameters);
		}
		#endregion
		#region 定制模块
		public void UpdSiteMenuTable(int SiteMenuID,int WebItemID,int TableID)
		{
			// Binds a menu to a web item and a table, sending just those two IDs with the menu ID.
			SqlParameter[] parameters=new SqlParameter[3];
			parameters[0]=new SqlParameter("@SiteMenuID",SqlDbType.Int);
			parameters[0].Value=SiteMenuID;
			parameters[1]=new SqlParameter("@WebItemID",SqlDbType.Int);
			parameters[1].Value=WebItemID;
			parameters[2]=new SqlParameter("@TableID",SqlDbType.Int);
			parameters[2].Value=TableID;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteMenuTable",parameters);
		}

		#endregion
	
		#region 系统参数
		/// <summary>
        /// ListSiteMenuOrd
		/// </summary>
		public DataTable ListSiteMenuOrd(byte ShowMode)
		{
			// Uncached source for ListSiteMenuCache; every call queries sp_ListSiteMenuOrd.
			DataTable DataTable1=null;
			SqlParameter[] parameters=new SqlParameter[1];
			parameters[0]=new SqlParameter("@ShowMode",SqlDbType.TinyInt);
			parameters[0].Value=ShowMode;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteMenuOrd",parameters);
			return DataTable1;
		}
		#endregion
		#region 性能优化
		/// <summary>
		/// 读取菜单（缓存）
		/// </summary>
		public DataTable ListSiteMenuCache(byte ShowMode)
		{
			// This table is replaced on both branches below.
			DataTable objDataTable=new DataTable();
			string CacheName="";
			// ShowMode 1 maps to the SiteMenuHead entry and 2 to SiteMenuTail; only these two
			// values choose a cache key. HttpContext.Current must be set, so this works only while
			// a request is being served.
			if(ShowMode==1)
				CacheName="SiteMenuHead";
			if(ShowMode==2)
				CacheName="SiteMenuTail";
			
			// On a miss, the list is loaded once and stored with default cache settings. Later
			// calls with the same ShowMode get that same DataTable instance, so a caller that
			// changes it changes it for everyone.
			if (HttpContext.Current.Cache[CacheName]!= null)
			{
				objDataTable=(DataTable)HttpContext.Current.Cache[CacheName];					
			}
			else
			{
				objDataTable=this.ListSiteMenuOrd(ShowMode);
				HttpContext.Current.Cache[CacheName]=objDataTable;
			}

			return objDataTable;
		}
		#endregion
	}
}
