/*
 * Reads, replaces and drops stored procedures in the database named by the MainBaseConn connection
 * string. Each method builds one SQL text and hands it to a new SqlHelper, so no state is kept
 * between calls.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace Obtetro.News.HelperCode
{
	/// <summary>
	/// 统一功能类,主要有LogCollection.cs,ConfigHelper.cs,
	/// ProcedureHelper。
	/// ProcedureHelper.cs,管理数据库存储过程
	///
	/// 描述
	///		ProcedureHelper.cs 操作存储过程类
	/// 版本
	///		V1.0
    /// </summary>
	public class ProcedureHelper
	{

		public ProcedureHelper()
		{
		}


		/// <summary>
		/// 查看存储过程内容
		/// </summary>
		/// <param name="strProcedureName"></param>
		/// <returns></returns>
		public DataTable ViewProcedure( string strProcedureName )
		{
			DataTable dt = null;

			SqlHelper oSqlHelper = new SqlHelper();
			// object_id resolves the bracketed name, and the join returns that procedure's text
			// rows from syscomments; a name that resolves to nothing yields an empty table.
			string strSql = "select c.text from dbo.syscomments c, dbo.sysobjects o where o.id = c.id and c.id = object_id(@ProcName) ";

			SqlParameter[] SparamList = new SqlParameter[1];
			//@ProcName nvarchar
			SparamList[0] = new SqlParameter("@ProcName", SqlDbType.NVarChar);
			SparamList[0].Value = "[dbo].[" + strProcedureName + "]";

			dt = oSqlHelper.ExecuteDataTable(
				ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
				CommandType.Text,
				strSql, SparamList );

			return dt;
		}


		/// <summary>
		/// 更改存储过程内容
		/// </summary>
		/// <param name="strProcedureName"></param>
		/// <param name="strText"></param>
		/// <returns></returns>
		public void UpdateProcedure( string strProcedureName, string strText )
		{
			SqlHelper oSqlHelper = new SqlHelper();
			// strText is run as the whole batch, so it must itself hold the complete statement,
			// such as an ALTER PROCEDURE.
			string strSql = strText;
			oSqlHelper.ExecuteDataTable(
				ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
				CommandType.Text,
				strSql );
		}


		/// <summary>
		/// 删除存储过程
		/// </summary>
		/// <param name="strProcedureName"></param>
		/// <returns></returns>
		public void DelProcedure( string strProcedureName )
		{
			DataTable dt = null;

			SqlHelper oSqlHelper = new SqlHelper();
			// Doubling each ] keeps the name inside the bracket-quoted identifier, e.g. a]b
			// becomes [dbo].[a]]b]; a null name becomes an empty one.
			string strSql = "drop procedure [dbo].[" + (strProcedureName ?? "").Replace("]", "]]") + "]";

			oSqlHelper.ExecuteDataTable(
				ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
				CommandType.Text,
				strSql );

		}

	}
}
