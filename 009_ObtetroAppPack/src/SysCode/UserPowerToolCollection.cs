/*
 * Reads and writes records that link a UserPowerID to a ToolID string and a ToolTypeID, through
 * stored procedures on MainBaseConn. Each call builds its own parameters and SqlHelper, and no
 * cache or shared state is kept. The two single-record lookups handle a missing row differently:
 * UserPowerTool returns an unfilled object, while GetUserPowerToolByUserPower throws. Add writes
 * the generated ID back into the caller's object.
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
using System.Data.SqlClient;

using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// 权限功能项明细表
	/// </summary>
	public class UserPowerToolCollection
	{
		public UserPowerToolCollection()
		{
		}

		/// <summary>
		/// 获取权限功能项明细数据
		/// </summary>
		/// <param name="UserPowerToolID"></param>
		/// <returns></returns>
		public UserPowerTool UserPowerTool(int UserPowerToolID)
		{

			//实例化配置表数据类
			UserPowerTool oUserPowerTool = new UserPowerTool();
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0] = new SqlParameter("@UserPowerToolID", SqlDbType.Int);
			parameter[0].Value = UserPowerToolID;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dtPara = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerTool",parameter);

			// A missing ID does not throw here. The object comes back just as the UserPowerTool
			// constructor built it, so callers must inspect its fields to detect a miss.
			if (dtPara.Rows.Count == 0)
			{
			}
			else
			{
				// UserPowerToolID is not copied from the row; it is set from the argument.
				oUserPowerTool.UserPowerToolID=UserPowerToolID;
				// Direct casts need int columns for UserPowerID and ToolTypeID and a string column
				// for ToolID; a DBNull in any of them throws InvalidCastException.
				oUserPowerTool.UserPowerID=(int)dtPara.Rows[0]["UserPowerID"];
				oUserPowerTool.ToolID=(string)dtPara.Rows[0]["ToolID"];
				oUserPowerTool.ToolTypeID=(int)dtPara.Rows[0]["ToolTypeID"];
			}
			
			return (oUserPowerTool);
		}

		/// <summary>
		/// 增加一个权限功能项
		/// </summary>
		/// <param name="oUserPowerTool"></param>
		public void Add(ref UserPowerTool oUserPowerTool)
		{
			SqlParameter[] parameter=new SqlParameter[3];
			parameter[0]=new SqlParameter("@UserPowerID", SqlDbType.Int);
			parameter[0].Value=oUserPowerTool.UserPowerID;
			parameter[1]=new SqlParameter("@ToolID", SqlDbType.VarChar);
			parameter[1].Value=oUserPowerTool.ToolID;
			parameter[2]=new SqlParameter("@ToolTypeID", SqlDbType.Int);
			parameter[2].Value=oUserPowerTool.ToolTypeID;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddUserPowerTool",parameter);
			// The generated ID is read from the first result row, so sp_AddUserPowerTool must
			// return a UserPowerToolID column. An empty result throws before the object is
			// changed.
			oUserPowerTool.UserPowerToolID= int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());
		}

		/// <summary>
		/// 更新一个权限功能项
		/// </summary>
		/// <param name="oUserPowerTool"></param>
		public void Update(UserPowerTool oUserPowerTool)
		{
			// Every field is sent, so a partly filled object passes its default values on to
			// sp_UpdUserPowerTool.
			SqlParameter[] parameter = new SqlParameter[4];
			parameter[0] = new SqlParameter("@UserPowerToolID", SqlDbType.Int);
			parameter[0].Value = oUserPowerTool.UserPowerToolID;
			parameter[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			parameter[1].Value = oUserPowerTool.UserPowerID;
			parameter[2] = new SqlParameter("@ToolID", SqlDbType.VarChar);
			parameter[2].Value = oUserPowerTool.ToolID;
			parameter[3] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
			parameter[3].Value = oUserPowerTool.ToolTypeID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerTool", parameter);	
		}

		/// <summary>
		/// 删除一个权限功能项
		/// </summary>
		/// <param name="UserPowerToolID"></param>
		public void Delete(int UserPowerToolID)
		{
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0]=new SqlParameter("@UserPowerToolID", SqlDbType.Int);
			parameter[0].Value=UserPowerToolID;
			SqlHelper oSqlHelper=new SqlHelper();
			// ExecuteNonQuery is used because nothing is read back from the delete.
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserPowerTool",parameter);	
		}

		
		/// <summary>
		/// 获取权限功能项列表
		/// </summary>
		/// <returns></returns>			
		public DataTable UserPowerTools()
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;

			//实例化SqlHelper
			SqlHelper oSqlHelper=new SqlHelper();
			
			// This call passes no parameter array, so the rows and their order come entirely from
			// sp_ListUserPowerTool.
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerTool");

			return oDT;
		}

		/// <summary>
		/// 获取一个权限的权限项
		/// </summary>
		/// <returns></returns>		
		public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID, int ToolTypeID)
		{

			//实例化配置表数据类
			UserPowerTool oUserPowerTool = new UserPowerTool();
			// Both the permission and the tool type are sent, so the lookup targets one pairing,
			// for example UserPowerID 3 with ToolTypeID 2.
			SqlParameter[] parameter=new SqlParameter[2];
			parameter[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			parameter[0].Value = UserPowerID;
			parameter[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
			parameter[1].Value = ToolTypeID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dtPara = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower",parameter);

			// Unlike UserPowerTool, this lookup throws a bare Exception with no message when
			// nothing matches.
			if (dtPara.Rows.Count == 0)
			{
				throw new System.Exception();
			}

			// Only UserPowerToolID and ToolID are filled. UserPowerID and ToolTypeID are not
			// copied from the arguments, so they keep the values the new object started with.
			oUserPowerTool.UserPowerToolID=(int)dtPara.Rows[0]["UserPowerToolID"];
			oUserPowerTool.ToolID=(string)dtPara.Rows[0]["ToolID"];
			
			return (oUserPowerTool);
		}

		/// <summary>
		/// 获取一个权限的权限项列表
		/// </summary>
		/// <returns></returns>		
		public DataTable ListUserPowerToolByUserPower(int UserPowerID)
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;
			SqlParameter[] parameter = new SqlParameter[1];
			parameter[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			parameter[0].Value = UserPowerID;

			SqlHelper oSqlHelper = new SqlHelper();

			// Returns every row the procedure gives for one permission, with no tool-type filter;
			// this is the list form of the paired lookup above.
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parameter);

			return oDT;
		}	
	}
}
