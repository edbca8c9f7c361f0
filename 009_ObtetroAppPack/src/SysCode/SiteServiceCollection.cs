/*
 * Reads and writes site-service records through stored procedures on MainBaseConn, and keeps the
 * full service list in the ASP.NET application cache under the key "SiteService". When that key is
 * missing, GetServiceOpen fills the cache from SiteServices and then answers lookups from it. Add,
 * Update, Delete and UpdSiteServiceOpen each clear the key after their procedure runs, so the next
 * lookup reloads the list. Methods that touch the cache go through HttpContext.Current, so they
 * need a live web request.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;

using Obtetro.AppPack.HelperCode;


namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// 站点服务明细表
	/// </summary>
	public class SiteServiceCollection
	{
		public SiteServiceCollection()
		{
		}

		/// <summary>
		/// 获取站点服务明细数据
		/// </summary>
		/// <param name="SiteServiceID"></param>
		/// <returns></returns>
		public SiteService SiteService(int SiteServiceID)
		{

			//实例化配置表数据类
			SiteService oSiteService = new SiteService();
			// sp_GetSiteService must return ServiceName and IsOpen. SiteServiceID is set
			// from the argument.
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0] = new SqlParameter("@SiteServiceID", SqlDbType.Int);
			parameter[0].Value = SiteServiceID;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dtPara = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteService",parameter);

			// An unknown ID ends in a bare Exception with no message, not in a null or default
			// object.
			if (dtPara.Rows.Count == 0)
			{
				throw new System.Exception();
			}

			oSiteService.SiteServiceID=SiteServiceID;
			oSiteService.ServiceName=dtPara.Rows[0]["ServiceName"].ToString();
			// This is an unboxing cast, so IsOpen must arrive as tinyint; an int column or a
			// DBNull value throws InvalidCastException.
			oSiteService.IsOpen=(byte)dtPara.Rows[0]["IsOpen"];
			
			return (oSiteService);
		}

		/// <summary>
		/// 增加一个站点服务
		/// </summary>
		/// <param name="oSiteService"></param>
		public void Add(ref SiteService oSiteService)
		{
			SqlParameter[] parameter=new SqlParameter[3];
			// Unlike the LanPack and UserPowerTool inserts, this one has the caller supply
			// SiteServiceID. No generated ID is read back, so the ref argument is left unchanged.
			parameter[0]=new SqlParameter("@SiteServiceID", SqlDbType.Int);
			parameter[0].Value=oSiteService.SiteServiceID;
			parameter[1]=new SqlParameter("@ServiceName", SqlDbType.NVarChar);
			parameter[1].Value=oSiteService.ServiceName;
			parameter[2]=new SqlParameter("@IsOpen", SqlDbType.TinyInt);
			parameter[2].Value=oSiteService.IsOpen;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteService",parameter);
			// Clearing the cache after the write makes the next GetServiceOpen reload the list. If
			// the procedure call throws, this line is skipped and the cache keeps its old entry.
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}

		/// <summary>
		/// 更新一个站点服务
		/// </summary>
		/// <param name="oSiteService"></param>
		public void Update(SiteService oSiteService)
		{
			SqlParameter[] parameter=new SqlParameter[3];
			parameter[0]=new SqlParameter("@SiteServiceID", SqlDbType.Int);
			parameter[0].Value=oSiteService.SiteServiceID;
			parameter[1]=new SqlParameter("@ServiceName", SqlDbType.NVarChar);
			parameter[1].Value=oSiteService.ServiceName;
			parameter[2]=new SqlParameter("@IsOpen", SqlDbType.TinyInt);
			parameter[2].Value=oSiteService.IsOpen;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteService",parameter);	
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}

		/// <summary>
		/// 删除一个站点服务
		/// </summary>
		/// <param name="SiteServiceID"></param>
		public void Delete(int SiteServiceID)
		{
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0]=new SqlParameter("@SiteServiceID", SqlDbType.Int);
			parameter[0].Value=SiteServiceID;
			SqlHelper oSqlHelper=new SqlHelper();
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteService",parameter);	
			System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}


		/// <summary>
		/// 读取服务列表
		/// </summary>
		/// <returns></returns>			
		public DataTable SiteServices()
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;
			
			//实例化SqlHelper
			SqlHelper oSqlHelper=new SqlHelper();
			
			// This uncached read is also what GetServiceOpen uses to refill the cache, so its
			// result must include the SiteServiceID and IsOpen columns.
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteService");

			return oDT;
		}	

		/// <summary>
		/// 更新一个服务的开启状态
		/// </summary>
		/// <param name="SiteServiceID"></param>
		/// <param name="IsOpen"></param>
		public void UpdSiteServiceOpen(int SiteServiceID, byte IsOpen)
		{
			SqlParameter[] parameter=new SqlParameter[2];
			parameter[0]=new SqlParameter("@SiteServiceID", SqlDbType.Int);
			parameter[0].Value=SiteServiceID;
			parameter[1]=new SqlParameter("@IsOpen", SqlDbType.TinyInt);
			parameter[1].Value=IsOpen;
			SqlHelper oSqlHelper=new SqlHelper();
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteServiceOpen",parameter);
            System.Web.HttpContext.Current.Cache.Remove("SiteService");
		}

		/// <summary>
		/// 获取一个服务是否开启
		/// </summary>
		/// <returns>是:1 否:0</returns>		
		public byte GetServiceOpen(int SiteServiceID)
		{
			DataTable ListSiteService = new DataTable();
			if (HttpContext.Current.Cache["SiteService"] != null)
			{
				// Every caller gets the same cached DataTable instance, so it must be treated as
				// read-only.
				ListSiteService = ((DataTable)HttpContext.Current.Cache["SiteService"]);
			}
			else
			{
				ListSiteService = SiteServices();
				// The indexer stores the table with no expiry. It stays until a write method
				// removes it or ASP.NET evicts it.
				HttpContext.Current.Cache["SiteService"] = ListSiteService;
			}

			// The ID is turned into a filter expression; for example, 7 gives "SiteServiceID=7".
			// The empty sort string keeps the rows in table order.
			DataRow[] drSiteService = ListSiteService.Select("SiteServiceID=" + SiteServiceID, "");

			if (drSiteService.Length > 0)
			{
				// The first matching row decides the answer. IsOpen is unboxed, so the cached
				// column must hold bytes.
				return (byte)drSiteService[0]["IsOpen"];
			}
			else
			{
				// An ID that is not in the list is reported as 0, the same answer as for a closed
				// service.
				return 0;
			}
		}
	}
}
