/*
 * Reads one system message from the main database by its ID through a stored procedure and copies
 * the first returned row into a MessageSet object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// 系统提示信息集合类
	/// </summary>
	public class MessageSetCollection
	{
		public MessageSetCollection()
		{
		}

		/// <summary>
		/// Loads one message through sp_GetMessageSet. No matching row throws a bare Exception.
		/// </summary>
		public MessageSet MessageSet(int MessageSetID)
		{
			MessageSet oMessageSet = new MessageSet();
			SqlParameter[] prams = new SqlParameter[1];
			prams[0] = new SqlParameter("@MessageSetID", SqlDbType.Int);
			prams[0].Value = MessageSetID;

			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			// If the MainBaseConn entry is missing, ConnectionStrings returns null, and reading
			// ConnectionString then throws NullReferenceException.
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetMessageSet", prams);

			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			oMessageSet.MessageSetID = MessageSetID;
			// Only the first row is read. A NULL text column becomes an empty string through
			// ToString.
			oMessageSet.Content = dt.Rows[0]["Content"].ToString();
			oMessageSet.Memo = dt.Rows[0]["Memo"].ToString();
			oMessageSet.Icon = dt.Rows[0]["Icon"].ToString();
			// The unboxing cast needs the column to arrive as a byte; a NULL or any other integer
			// type throws InvalidCastException.
			oMessageSet.MessageType = (byte)dt.Rows[0]["MessageType"];
			return oMessageSet;
		}
	}
}
