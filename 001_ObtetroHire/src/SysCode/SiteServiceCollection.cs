/*
 * Data access for site service records, each having a name and an IsOpen byte. Every method runs
 * one stored procedure on MainBaseConn through SqlHelper. Add, Update, Delete and
 * UpdSiteServiceOpen each drop the "SiteService" cache entry after writing. GetServiceOpen, the
 * only cached read, then reloads the full list through SiteServices on its next call, so a write
 * is never answered from an older table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Hire.HelperCode;
namespace Obtetro.Hire.SysCode
{
	/// <summary>
	/// SiteService 的表示层：提供操作 SiteService 的方式，
	/// 使表示层不用理会数据处理层的细化操作，无须了解
	/// 数据处理层中存储过程的实现方法。
	/// </summary>
	public class SiteServiceCollection
	{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public SiteServiceCollection(){}
		/// <summary>
		/// 取得单行记录。
		/// </summary>
		public SiteService SiteService(int SiteServiceID)
		{
			SiteService oSiteService = new SiteService();
			SqlParameter[] sParams = new SqlParameter[1];
			sParams[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			sParams[0].Value=SiteServiceID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			//建立 DataTable 对象
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteService",sParams);
			//检查有没有取得数据
			if (mydataTable.Rows.Count ==0)
			{
				// A missing record surfaces as a bare Exception with no message.
				throw new Exception();
			}
			//如果数据库中有记录
			oSiteService.SiteServiceID = SiteServiceID;
			oSiteService.ServiceName = mydataTable.Rows[0]["ServiceName"].ToString();
			// The cast needs IsOpen stored as tinyint. A NULL throws InvalidCastException.
			oSiteService.IsOpen = (byte)mydataTable.Rows[0]["IsOpen"];
			//返回实例
			return oSiteService;
		}
		/// <summary>
		///  新增记录。
		/// </summary>
		public void Add(ref SiteService oSiteService)
		{
			// Unlike HtmlCreatCollection.Add, the key comes from the caller and is sent in.
			// Nothing is read back, so the ref parameter is left as passed.
			SqlParameter[] sParams = new SqlParameter[3]; 
			sParams[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			sParams[0].Value=oSiteService.SiteServiceID;
			sParams[1]=new SqlParameter("@ServiceName",SqlDbType.NVarChar);
			sParams[1].Value=oSiteService.ServiceName;
			sParams[2]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			sParams[2].Value=oSiteService.IsOpen;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteService",sParams);
			// The cache is removed after the write, so a failing procedure throws first and leaves
			// the cached list in place.
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}
		/// <summary>
		/// 依据提交的详细信息修改一条记录。
		/// </summary>
		public void Update(SiteService oSiteService)
		{
			SqlParameter[] sParams = new SqlParameter[3];
			sParams[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			sParams[0].Value=oSiteService.SiteServiceID;
			sParams[1]=new SqlParameter("@ServiceName",SqlDbType.NVarChar);
			sParams[1].Value=oSiteService.ServiceName;
			sParams[2]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			sParams[2].Value=oSiteService.IsOpen;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteService",sParams);			
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}
		/// <summary>
		/// 依据提交的详细信息删除一条记录。
		/// </summary>
		public void Delete(int SiteServiceID)
		{
			SqlParameter[] sParams = new SqlParameter[1]; 
			sParams[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			sParams[0].Value=SiteServiceID;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteService",sParams);
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}
		/// <summary>
		/// 用来列表列出网站能力。
		/// </summary>
		public DataTable SiteServices()
		{
			DataTable mydataTable = null;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			mydataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteService");
			return mydataTable;
		}
		/// <summary>
		/// 用来更新网站能力开放性。
		/// </summary>
		public void UpdSiteServiceOpen(int SiteServiceID,byte IsOpen)
		{
			SqlParameter[] sParams = new SqlParameter[2]; 
			sParams[0]=new SqlParameter("@SiteServiceID",SqlDbType.Int);
			sParams[0].Value=SiteServiceID;
			sParams[1]=new SqlParameter("@IsOpen",SqlDbType.TinyInt);
			sParams[1].Value=IsOpen;
			//建立实例
			SqlHelper oSqlHelper = new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteServiceOpen",sParams);
			System.Web.HttpContext.Current.Cache.Remove("SiteService");	
		}
		/// <summary>
		/// 用来判断网站能力是否开放。
		/// </summary>
		public byte GetServiceOpen(int SiteServiceID)
		{
			DataTable mydataTable = new DataTable();
			if (System.Web.HttpContext.Current.Cache["SiteService"] !=null)
			{
				mydataTable = (DataTable)System.Web.HttpContext.Current.Cache["SiteService"];	
			}
			else
			{
				mydataTable =SiteServices();		
				System.Web.HttpContext.Current.Cache["SiteService"]=mydataTable;	
			}
			// The filter is built from the integer, so it is always a single numeric comparison.
			DataRow[] rowList = mydataTable.Select("SiteServiceID="+SiteServiceID,"");	
			if ( rowList.Length>0)
			{			
				// The cast needs the IsOpen column to be tinyint in the list result as well.
				return (byte)rowList[0]["IsOpen"];	
			}
			else
			{
			    // An unknown ID returns 0, the same as a row whose IsOpen is 0, so callers cannot
			    // tell the two apart.
			    return 0;	
			}
		}
	}
}
