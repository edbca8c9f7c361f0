/*
 * Reads and writes message settings, each holding content, memo text, an icon file name and a type
 * byte, through stored procedures on "MainBaseConn". Each method builds its own parameter array
 * and SqlHelper, so calls share no state. There are two insert paths into sp_AddMessageSet. Add
 * sends four values and reads the generated key from the result row. AddMessageSet sends the
 * caller's own MessageSetID as a fifth value and reads nothing back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;
using System.Configuration;

namespace Obtetro.Hire.SysCode
{
	/// <summary>
	/// 消息设定的集合类
	/// </summary>
	public class MessageSetCollection
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public MessageSetCollection()
		{
		}
		
		/// <summary>
		/// 得到一个 MessageSet 的实体类
		/// </summary>
		/// <param name="MessageSetID">消息设定的ID</param>
		/// <returns>MessageSet</returns>
		public MessageSet MessageSet( int MessageSetID)
		{
			// Unlike the resume entity, the three strings here are cast with (string). A DBNull in
			// Content, Memo or Icon throws InvalidCastException instead of giving an empty string.
			MessageSet msMessageSet = new MessageSet();
		
			//定义sqlparameter数组
			SqlParameter[] parMessageSetID = 
			{
				new SqlParameter("@MessageSetID", SqlDbType.Int)
			};
			//参数赋值
			parMessageSetID[0].Value = MessageSetID;
		
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable dtMessageSet = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetMessageSet", parMessageSetID);

			//判断是否存在数据
			if (dtMessageSet.Rows.Count == 0)
			{
				//弹出系统错误页面
				throw new Exception();
			}
			//添加值
			msMessageSet.MessageSetID = MessageSetID;
			//表示消息内容
			msMessageSet.Content =  (string)dtMessageSet.Rows[0]["Content"];
			//说明（模块显示的文本）
			msMessageSet.Memo =  (string)dtMessageSet.Rows[0]["Memo"];
			//邮件消息提示用的图片文件名
			msMessageSet.Icon =  (string)dtMessageSet.Rows[0]["Icon"];
			//表示消息类型：0-邮件消息，1-系统消息
			msMessageSet.MessageType =  (byte)dtMessageSet.Rows[0]["MessageType"];

			//返回实体
			return msMessageSet;
		}
		
		/// <summary>
		/// 添加一个 MessageSet
		/// </summary>
		/// <param name="oMessageSet">MessageSet的引用</param>
		public void Add(ref MessageSet oMessageSet)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@Content", SqlDbType.VarChar),
					new SqlParameter("@Memo", SqlDbType.VarChar),
					new SqlParameter("@Icon", SqlDbType.VarChar),
					new SqlParameter("@MessageType", SqlDbType.TinyInt)
				};
			//参数赋值
			parAdd[0].Value = oMessageSet.Content;
			// Add sends no MessageSetID; the key comes back in the procedure's result row. The
			// ToString-then-int.Parse step accepts any numeric column type. It throws
			// FormatException if the value is DBNull, and IndexOutOfRangeException if no row is
			// returned.
			parAdd[1].Value = oMessageSet.Memo;
			// Icon is sent as a file name string. Together with Content and Memo, it goes as
			// VarChar with no fixed size, so the length is taken from each value.
			parAdd[2].Value = oMessageSet.Icon;
			// MessageType goes as TinyInt; the entity comments give 0 for a mail message and 1 for
			// a system message.
			parAdd[3].Value = oMessageSet.MessageType;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", parAdd);
			//返回消息设定的ID
			oMessageSet.MessageSetID = int.Parse(DT.Rows[0]["MessageSetID"].ToString());
		}
		
		/// <summary>
		/// 更新一个 MessageSet
		/// </summary>
		/// <param name="oMessageSet">MessageSet的引用</param>
		public void Update(MessageSet oMessageSet)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@MessageSetID", SqlDbType.Int),
					new SqlParameter("@Content", SqlDbType.VarChar),
					new SqlParameter("@Memo", SqlDbType.VarChar),
					new SqlParameter("@Icon", SqlDbType.VarChar),
					new SqlParameter("@MessageType", SqlDbType.TinyInt)
				};
			//参数赋值
			parAdd[0].Value = oMessageSet.MessageSetID;
			// Index 0 is the key that picks the row to change; the other four values follow in the
			// same order as Add.
			parAdd[1].Value = oMessageSet.Content;
			parAdd[2].Value = oMessageSet.Memo;
			parAdd[3].Value = oMessageSet.Icon;
			// The type byte is sent last, matching the fifth parameter slot declared above.
			parAdd[4].Value = oMessageSet.MessageType;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdMessageSet", parAdd);
		}
		
		/// <summary>
		/// 删除一个 MessageSet
		/// </summary>
		/// <param name="MessageSetID">消息设定的ID</param>
		public void Delete(int MessageSetID)
		{
			//定义sqlparameter数组
			SqlParameter[] parDel =
				{
					new SqlParameter("@MessageSetID", SqlDbType.Int)
				};
			//参数赋值
			parDel[0].Value = MessageSetID;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			sh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelMessageSet", parDel);
		}
		
		/// <summary>
		/// 得到当前MessageSet列表(Icon,Memo,所属模块名称0)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable MessageSets()
		{
			//声明DataTable
			DataTable DT = null;
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListMessageSet");
			// The table comes back exactly as sp_ListMessageSet produced it. The summary names its
			// columns, but this method does not check them.
			return DT;
		}
		
		
		/// <summary>
		/// 添加一个 MessageSet
		/// </summary>
		/// <param name="oMessageSet">MessageSet的引用</param>
		public void AddMessageSet(ref MessageSet oMessageSet)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@MessageSetID", SqlDbType.Int),
					new SqlParameter("@Content", SqlDbType.VarChar),
					new SqlParameter("@Memo", SqlDbType.VarChar),
					new SqlParameter("@Icon", SqlDbType.VarChar),
					new SqlParameter("@MessageType", SqlDbType.TinyInt)
				};
			//参数赋值
			parAdd[0].Value = oMessageSet.MessageSetID;
			// AddMessageSet sends MessageSetID as the first of five values to the same
			// sp_AddMessageSet that Add calls with four. It never reads the result, so the
			// entity's MessageSetID stays whatever the caller set.
			parAdd[1].Value = oMessageSet.Content;
			parAdd[2].Value = oMessageSet.Memo;
			parAdd[3].Value = oMessageSet.Icon;
			// These four values sit one index later than in Add, because MessageSetID takes slot
			// 0.
			parAdd[4].Value = oMessageSet.MessageType;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", parAdd);
		}
	}
}
