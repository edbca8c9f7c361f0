/*
 * Manages tool (management module) records through stored procedures on "MainBaseConn". Besides
 * add, update and hard delete, PreDelete writes only the IsDel flag, so one call can mark a tool
 * as deleted or restore it. The list methods return procedure results unchanged.
 * JoinToolByUserPower chains two procedures: it collects the ToolID values granted to a user
 * power, joins them into one comma-separated string, and passes that to a second procedure.
 * Lookups that find no row throw a plain Exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;
using System.Configuration;

namespace Obtetro.Hire.SysCode
{
	/// <summary>
	/// 用户权限模块表的集合类
	/// </summary>
	public class ToolCollection
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public ToolCollection()
		{
		}
		
		/// <summary>
		/// 得到一个 Tool 的实体类
		/// </summary>
		/// <param name="ToolID">管理模块的ID</param>
		/// <returns>Tool</returns>
		public Tool Tool(int ToolID)
		{
			// Every column below is cast directly, including IsShow as bool from an SQL bit. A
			// DBNull in any of them throws InvalidCastException.
			Tool toTool = new Tool();
		
			//定义sqlparameter数组
			SqlParameter[] parToolID = 
			{
				new SqlParameter("@ToolID", SqlDbType.Int)
			};
			//参数赋值
			parToolID[0].Value = ToolID;
		
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable dtTool = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetTool", parToolID);

			//判断是否存在数据
			if (dtTool.Rows.Count == 0)
			{
				//弹出系统错误页面
				throw new Exception();
			}
			//添加值
			toTool.ToolID = ToolID;
			//表示管理模块类型的ID，被Web.Tool表引用
			toTool.ToolTypeID =  (int)dtTool.Rows[0]["ToolTypeID"];
			//表示管理模块的名称
			toTool.ToolName =  (string)dtTool.Rows[0]["ToolName"];
			//表示管理模块的url
			toTool.ToolUrl =  (string)dtTool.Rows[0]["ToolUrl"];
			//表示当前管理模块是否已经被删除：0-正常，1，2-等待终极删除
			toTool.IsDel =  (int)dtTool.Rows[0]["IsDel"];
			//表示每个管理模块在菜单上的显示顺序
			toTool.ListOrder =  (int)dtTool.Rows[0]["ListOrder"];
			//表示当前管理模块的图标
			toTool.Icon =  (int)dtTool.Rows[0]["Icon"];
			//是否只有系统管理员才能权限设定该管理模块
			toTool.IsShow =  (bool)dtTool.Rows[0]["IsShow"];

			//返回实体
			return toTool;
		}
		
		/// <summary>
		/// 添加一个 Tool
		/// </summary>
		/// <param name="oTool">Tool的引用</param>
		public void Add(ref Tool oTool)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@ToolTypeID", SqlDbType.Int),
					new SqlParameter("@ToolName", SqlDbType.VarChar),
					new SqlParameter("@ToolUrl", SqlDbType.VarChar),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@Icon", SqlDbType.Int),
					new SqlParameter("@IsShow", SqlDbType.Bit)
				};
			//参数赋值
			parAdd[0].Value = oTool.ToolID;
			// Add sends ToolID along with the other fields. The key is therefore chosen by the
			// caller, and nothing is read back from the result.
			parAdd[1].Value = oTool.ToolTypeID;
			parAdd[2].Value = oTool.ToolName;
			parAdd[3].Value = oTool.ToolUrl;
			parAdd[4].Value = oTool.IsDel;
			parAdd[5].Value = oTool.ListOrder;
			parAdd[6].Value = oTool.Icon;
			// IsShow is sent as Bit, so the bool maps to 1 or 0.
			parAdd[7].Value = oTool.IsShow;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddTool", parAdd);
		}
		
		/// <summary>
		/// 更新一个 Tool
		/// </summary>
		/// <param name="oTool">Tool的引用</param>
		public void Update(Tool oTool)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@ToolTypeID", SqlDbType.Int),
					new SqlParameter("@ToolName", SqlDbType.VarChar),
					new SqlParameter("@ToolUrl", SqlDbType.VarChar),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@Icon", SqlDbType.Int),
					new SqlParameter("@IsShow", SqlDbType.Bit)
				};
			//参数赋值
			parAdd[0].Value = oTool.ToolID;
			// The parameter layout is identical to Add, index for index; only the procedure name
			// differs. Any change to one array should be made to the other as well.
			parAdd[1].Value = oTool.ToolTypeID;
			parAdd[2].Value = oTool.ToolName;
			parAdd[3].Value = oTool.ToolUrl;
			parAdd[4].Value = oTool.IsDel;
			parAdd[5].Value = oTool.ListOrder;
			parAdd[6].Value = oTool.Icon;
			// All eight values are sent, so every column the procedure writes takes the entity's
			// current value, not just the changed ones.
			parAdd[7].Value = oTool.IsShow;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdTool", parAdd);
		}
		
		/// <summary>
		/// 删除一个Tool
		/// </summary>
		/// <param name="ToolID">管理模块表的ID</param>
		public void Delete(int ToolID) 
		{
			//定义sqlparameter数组
			SqlParameter[] parDel =
				{
					new SqlParameter("@ToolID", SqlDbType.Int)
				};
			//参数赋值
			parDel[0].Value = ToolID;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			sh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelTool", parDel);
		}
		
		/// <summary>
		/// 预删除或还原一个Tool
		/// </summary>
		/// <param name="oTool">管理模块表的实体类</param>
		public void PreDelete(Tool oTool) 
		{
			//定义sqlparameter数组
			SqlParameter[] parUpd =
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
			//参数赋值
			parUpd[0].Value = oTool.ToolID;
			// Only IsDel travels with the key. The caller sets the flag on the entity before
			// calling: 0 restores the tool, while the other values listed in the entity comments
			// mark it for deletion.
			parUpd[1].Value = oTool.IsDel;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelTool", parUpd);
		}
		
		/// <summary>
		/// 得到当前Tool列表(ToolID,ToolName)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable Tools()
		{
			//声明DataTable
			DataTable DT = null;
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListTool");
			// The table comes back exactly as sp_ListTool produced it; sort order and columns are
			// set by the procedure.
			return DT;
		}
		
		/// <summary>
		/// 得到当前Tool列表(ToolID,ToolName)按ToolTypeID
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable ListToolByToolTypeID(int ToolTypeID)
		{
			//声明DataTable
			DataTable DT = null;
			//定义sqlparameter数组
			SqlParameter[] parGet =
				{
					new SqlParameter("@ToolTypeID", SqlDbType.Int)
				};
			//参数赋值
			parGet[0].Value = ToolTypeID;
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeID", parGet);
			// This returns only the tools of the given type, as chosen by sp_ListToolByToolTypeID.
			return DT;
		}
		
		/// <summary>
		/// 得到当前Tool列表(ToolID,ToolName)按ToolTypeID ListOrder IsDel
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable ListToolByToolTypeIDListOrder(int ToolTypeID)
		{
			//声明DataTable
			DataTable DT = null;
			//定义sqlparameter数组
			SqlParameter[] parGet =
				{
					new SqlParameter("@ToolTypeID", SqlDbType.Int)
				};
			//参数赋值
			parGet[0].Value = ToolTypeID;
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeIDListOrder", parGet);
			// The parameter is the same as in ListToolByToolTypeID; only the procedure differs,
			// and the summary says it also takes ListOrder and IsDel into account.
			return DT;
		}

		/// <summary>
		/// 得到当前Tool列表(ToolTypeName,ToolID,ToolName)按ListOrder排序
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable ListToolListOrder()
		{
			//声明DataTable
			DataTable DT = null;
			//定义sqlparameter数组
			SqlParameter[] parGet = {};
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolListOrder", parGet);
			// An empty parameter array is passed here, while Tools omits the argument entirely;
			// both call a procedure that takes no parameters.
			return DT;
		}
		
		/// <summary>
		/// 根据UserPowerID连接Tool(ToolTypeID)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable JoinToolByUserPower(int UserPowerID)
		{
			//声明DataTable
			DataTable DT = null;
			//定义sqlparameter数组
			SqlParameter[] parGet =
				{
					new SqlParameter("@UserPowerID", SqlDbType.Int)
				};
			//参数赋值
			parGet[0].Value = UserPowerID;
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parGet);

			// This builds a comma-separated ToolID list from the first query. For example, rows
			// holding 3, DBNull and 7 give "3,7," and then "3,7" after the trim below.
			string strToolID = "";
			// The loop runs once per row; if there are no rows, the string stays empty.
			for (int i=0;i<DT.Rows.Count;i++)
			{
				// A DBNull ToolID turns into an empty string through ToString and is skipped, so
				// the list never gets an empty entry such as "3,,7".
				if (DT.Rows[i]["ToolID"].ToString()!="")
				{
					// Each kept value is followed by a comma, which is why one trailing comma must
					// be removed afterwards.
					strToolID = strToolID + DT.Rows[i]["ToolID"].ToString() + ",";
				}
			}
			//去掉末尾的,
			if (strToolID.Length>0)
			{
				// The Length>0 check protects Remove from an index of -1 when no IDs were
				// collected. In that case the empty string is still sent to the second procedure.
				strToolID = strToolID.Remove(strToolID.Length-1,1);
			}

			//定义sqlparameter数组
			SqlParameter[] parGetTool =
				{
					new SqlParameter("@ToolID", SqlDbType.VarChar)
				};
			//参数赋值
			parGetTool[0].Value = strToolID;
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_JoinToolByUserPower", parGetTool);
			// The second ExecuteDataTable reuses the same SqlHelper and replaces DT, so only the
			// joined tool rows are returned and the first result is dropped.
			return DT;
		}


		/// <summary>
		/// 通过ToolUrl返回ToolID和ToolTypeID(在子站中通过url确认模块存在)
		/// 需要Web.UserPower中的ToolUrl存在Web.Tool中的ToolUrl
		/// </summary>
		/// <param name="ToolUrl">模块地址</param>
		/// <param name="WebItemID">子站点表主键</param>
		/// <returns>实体Tool</returns>
		public Tool GetToolByUrl(string ToolUrl, int WebItemID)
		{
			// Only ToolID and ToolTypeID are filled in; every other field of the returned Tool
			// keeps its default value.
			Tool toTool = new Tool();
		
			//定义sqlparameter数组
			SqlParameter[] parGettxt = 
			{
				new SqlParameter("@ToolUrl", SqlDbType.VarChar),
				new SqlParameter("@WebItemID", SqlDbType.Int)
			};
			//参数赋值
			parGettxt[0].Value = ToolUrl;
			// WebItemID narrows the URL match to one site, so the same ToolUrl can find a
			// different tool, or none, on another site. When nothing matches, the method throws
			// instead of returning an empty Tool.
			parGettxt[1].Value = WebItemID;
			
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetToolByUrl", parGettxt);
			//判断是否存在数据
			if (dt.Rows.Count == 0)
			{
				//弹出系统错误页面
				throw new Exception();
			}
			//添加值
			//表示管理模块的ID
			toTool.ToolID =  (int)dt.Rows[0]["ToolID"];
			//表示管理模块类型的ID，被Web.Tool表引用
			toTool.ToolTypeID =  (int)dt.Rows[0]["ToolTypeID"];
			//返回实体
			return toTool;	
		}
	}
}
