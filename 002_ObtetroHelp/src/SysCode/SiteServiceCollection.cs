/*
 * Reads and writes site service records, each holding an ID, a name and an IsOpen byte, through
 * stored procedures on MainBaseConn. GetServiceOpen answers from the full service list, which is
 * held in the ASP.NET cache under SiteService. Every write here removes that entry, so the next
 * read reloads the list. Calls need a current HTTP request because the cache is reached through
 * HttpContext.Current.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Obtetro.Help.SysCode
{
	/// <summary>
	/// SiteServiceCollection 的摘要说明。
	/// </summary>
	public class SiteServiceCollection
	{
		public SiteServiceCollection()
		{
		}
		#region 单个对象
		/// <summary>
		/// 根据一个SiteService类对象，返回该服务的所有信息
		/// </summary>
		/// <param name="SiteServiceID">服务ID</param>
		/// <returns>SiteService对象</returns>
		public SiteService SiteService(int SiteServiceID)
		{
			// An empty result raises a bare Exception. IsOpen is unboxed directly, so its column
			// must be tinyint.
			SiteService oSiteService=new SiteService();
			//			调用存储过程
			SqlParameter[] parameters=new SqlParameter[1];
			parameters[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			parameters[0].Value=SiteServiceID;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteService",parameters);
			if(dt1.Rows.Count==0)
				throw new Exception();

			oSiteService.SiteServiceID=SiteServiceID;
			oSiteService.ServiceName=dt1.Rows[0]["ServiceName"].ToString();
			oSiteService.IsOpen=(byte)dt1.Rows[0]["IsOpen"];

			return oSiteService;
		}
		#endregion

		#region 列表对象
		/// <summary>
		/// 增加一个SiteService。
		/// </summary>
		public void Add(ref SiteService oSiteService)
		{
			
			// Unlike the menu Add, the caller supplies the service ID, and nothing is read back
			// from the result.
			SqlParameter[] parameters=new SqlParameter[3];
			parameters[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			parameters[0].Value=oSiteService.SiteServiceID;
			parameters[1]=new SqlParameter("@ServiceName",SqlDbType.NVarChar);
			parameters[1].Value=oSiteService.ServiceName;
			parameters[2]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			parameters[2].Value=oSiteService.IsOpen;

			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteService",parameters);
			// Dropping the cached list after the write keeps GetServiceOpen from answering with
			// the state from before this change.
			HttpContext.Current.Cache.Remove("SiteService");
		}

		/// <summary>
		/// 更新SiteService
		/// </summary>
		public void Update(SiteService oSiteService)
		{
			SqlParameter[] parameters=new SqlParameter[3];
			parameters[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			parameters[0].Value=oSiteService.SiteServiceID;
			parameters[1]=new SqlParameter("@ServiceName",SqlDbType.NVarChar);
			parameters[1].Value=oSiteService.ServiceName;
			parameters[2]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			parameters[2].Value=oSiteService.IsOpen;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable dt1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteService",parameters);

			//清除SiteService
			HttpContext.Current.Cache.Remove("SiteService");
		}
	
		/// <summary>
        /// 删除SiteService
		/// </summary>
		public void Delete(int SiteServiceID)
		{
			SqlParameter[] parameters={
										  new SqlParameter("@SiteServiceID",SqlDbType.Int)
									  };
			parameters[0].Value=SiteServiceID;
			
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteService",parameters);
			HttpContext.Current.Cache.Remove("SiteService");
		}

		
		/// <summary>
        /// 取所有SiteService
		/// </summary>
		public DataTable SiteServices()
		{
			// Returns every service; GetServiceOpen caches this table.
			DataTable DataTable1=null;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			DataTable1=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteService");
			return DataTable1;
		}
		#endregion
		#region 多装
		/// <summary>
        /// SiteService
		/// </summary>
		public void UpdSiteServiceOpen(int SiteServiceID,byte IsOpen)
		{
			// Changes only the IsOpen flag of one service; the cache entry is cleared afterwards
			// like the other writes.
			SqlParameter[] parameters=new SqlParameter[2];
			parameters[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			parameters[0].Value=SiteServiceID;
			parameters[1]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			parameters[1].Value=IsOpen;
			Obtetro.Help.HelperCode.SqlHelper oSqlHelper=new Obtetro.Help.HelperCode.SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteServiceOpen",parameters);
			
			//清除SiteService
			HttpContext.Current.Cache.Remove("SiteService");

		}

		/// <summary>
        /// 读取模块启用状态
		/// </summary>
		public byte GetServiceOpen(int SiteServiceID)
		{
			//优化项目，读取缓存
			DataTable oTable=new DataTable();
			// A miss loads the whole list and caches it until the next write in this class removes
			// it.
			if (HttpContext.Current.Cache["SiteService"]!= null)
			{
				oTable=(DataTable)HttpContext.Current.Cache["SiteService"];					
			}
			else
			{
				oTable=SiteServices();
				HttpContext.Current.Cache["SiteService"]=oTable;
			}

			//读取信息
			DataRow[] rows = oTable.Select("SiteServiceID="+SiteServiceID,"");
			// The row filter is built as text, so ID 3 gives SiteServiceID=3. The first match's
			// IsOpen is returned, and an ID with no row returns 0, the same value a stored IsOpen
			// of 0 gives.
			if(rows.Length > 0)
			{
				return (byte)(rows[0]["IsOpen"]);
			}
			
			return 0;
		}
		#endregion
	}
}
