/*
 * Wraps the message-set stored procedures behind typed calls: each method builds its own
 * SqlParameter array, reads the "MainBaseConn" connection string from configuration and runs one
 * procedure through a new SqlHelper. No state is kept between calls, so the methods can be called
 * in any order on any instance. Single reads map the first returned row onto a MessageSet, adds
 * write the database-assigned id back into the caller's object, and the list call hands back the
 * raw DataTable.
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
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
 

namespace Obtetro.Main.SysCode 
{
    public class MessageSetCollection
    { 
		public MessageSetCollection()
		{  
		}  

		/// <summary>
		/// 取得一个单个实体
		/// </summary>
		public MessageSet MessageSet(int MessageSetID)
		{
			// The entity is created first but filled only after the row check, so a missing id
			// never yields a half-filled object.
			MessageSet oMessageSet = new MessageSet();

			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@MessageSetID",SqlDbType.Int);
			param[0].Value = MessageSetID;

			SqlHelper SqlHelperObj = new SqlHelper();
			// If "MainBaseConn" is absent from configuration, the indexer returns null and reading
			// ConnectionString throws NullReferenceException before any database work.
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_GetMessageSet",param );
			// An id with no matching row throws a plain Exception with no message, so callers only
			// learn that the lookup failed.
			if(myDataTable.Rows.Count==0)
			{
				throw new Exception();
			}  
			oMessageSet.MessageSetID = MessageSetID;
			// Direct (string) casts throw InvalidCastException when a column holds a database
			// null, so Content, Memo and Icon must be non-null in the returned row.
			oMessageSet.Content = (string) myDataTable.Rows[0]["Content"];
			oMessageSet.Memo = (string) myDataTable.Rows[0]["Memo"];
			oMessageSet.Icon = (string) myDataTable.Rows[0]["Icon"];
			// Unboxing needs the exact type, so MessageType must come back as tinyint; an int
			// column would throw InvalidCastException.
			oMessageSet.MessageType = (byte) myDataTable.Rows[0]["MessageType"];
			return oMessageSet;
		}

		/// <summary>
		/// 增加一个新纪录SQL存储过程
		/// </summary>
		public void Add(ref MessageSet oMessageSet)
		{ 
			SqlParameter[] param = new SqlParameter[4]; 
			param[0] = new SqlParameter("@Content",SqlDbType.VarChar);
			param[0].Value = oMessageSet.Content;
			param[1] = new SqlParameter("@Memo",SqlDbType.VarChar);
			param[1].Value = oMessageSet.Memo;
			param[2] = new SqlParameter("@Icon",SqlDbType.VarChar);
			param[2].Value = oMessageSet.Icon;
			param[3] = new SqlParameter("@MessageType",SqlDbType.TinyInt);
			param[3].Value = oMessageSet.MessageType;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_AddMessageSet",param );
			// The new id is read back from the first row and parsed from its text, so any numeric
			// column type whose text is a whole number works; a null or fractional value makes
			// int.Parse throw.
			oMessageSet.MessageSetID = int.Parse(myDataTable.Rows[0]["MessageSetID"].ToString());
		}

		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void Update(MessageSet oMessageSet)
		{ 
			SqlParameter[] param = new SqlParameter[5]; 
			param[0] = new SqlParameter("@MessageSetID",SqlDbType.Int);
			param[0].Value = oMessageSet.MessageSetID;
			param[1] = new SqlParameter("@Content",SqlDbType.VarChar);
			param[1].Value = oMessageSet.Content;
			param[2] = new SqlParameter("@Memo",SqlDbType.VarChar);
			param[2].Value = oMessageSet.Memo;
			param[3] = new SqlParameter("@Icon",SqlDbType.VarChar);
			param[3].Value = oMessageSet.Icon;
			param[4] = new SqlParameter("@MessageType",SqlDbType.TinyInt);
			param[4].Value = oMessageSet.MessageType;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdMessageSet",param );
		}

		/// <summary>
		/// 删除一个新纪录SQL存储过程
		/// </summary>
		public void Delete(int MessageSetID)
		{ 
			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@MessageSetID",SqlDbType.Int);
			param[0].Value = MessageSetID;
			SqlHelper SqlHelperObj = new SqlHelper();
			// Runs as a non-query, so no rows are read and a missing id goes unreported here.
			SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_DelMessageSet",param );
		}

		/// <summary>
		/// 取得无参的集合，常用于Form的列表展示
		/// </summary>
		public DataTable MessageSets()
		{ 
			DataTable myDataTable = null;

			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListMessageSet");    

			return myDataTable;
		}

		/// <summary>
		/// 用指定的ID增加一个新纪录
		/// </summary>
		public void AddMessageSet(ref MessageSet oMessageSet)
		{ 
			SqlParameter[] param = new SqlParameter[5]; 
			param[0] = new SqlParameter("@MessageSetID",SqlDbType.Int);
			// Unlike Add, this sends the caller's own MessageSetID along with the four fields to
			// the same procedure, and the returned table is not read, so the object's id stays as
			// the caller set it.
			param[0].Value = oMessageSet.MessageSetID;
			param[1] = new SqlParameter("@Content",SqlDbType.VarChar);
			param[1].Value = oMessageSet.Content;
			param[2] = new SqlParameter("@Memo",SqlDbType.VarChar);
			param[2].Value = oMessageSet.Memo;
			param[3] = new SqlParameter("@Icon",SqlDbType.VarChar);
			param[3].Value = oMessageSet.Icon;
			param[4] = new SqlParameter("@MessageType",SqlDbType.TinyInt);
			param[4].Value = oMessageSet.MessageType;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_AddMessageSet",param );
		}
    }
}
