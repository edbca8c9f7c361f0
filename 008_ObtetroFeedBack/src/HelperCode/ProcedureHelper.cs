/*
 * Reads, replaces and drops stored procedure definitions by sending plain SQL text to the
 * "MainBaseConn" database. A procedure name is always wrapped as [dbo].[name], with every ]
 * doubled, so the name a]b becomes [dbo].[a]]b]. A null name becomes an empty identifier,
 * [dbo].[].
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;

namespace Obtetro.FeedBack.HelperCode
{
	public class ProcedureHelper
	{
		public ProcedureHelper()
		{
		}


		// 获取存储过程文本
		public DataTable ViewProcedure(string strProcedureName)
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp=new Obtetro.FeedBack.HelperCode.SqlHelper();



			// syscomments splits a long definition across several rows, so callers must join the
			// c.text values to get the whole body.
			string strFetchProduceText=
				"select c.text from dbo.syscomments c, dbo.sysobjects o where o.id = c.id and c.id = object_id(@ProcedureName) ";

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@ProcedureName", SqlDbType.NVarChar)
			};

			oParams[0].Value = "[dbo].[" + (strProcedureName ?? string.Empty).Replace("]", "]]") + "]";

			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strFetchProduceText, oParams);

			return objRs;
		}

		// 修改存储过程
		public void UpdateProcedure(string strProcedureName,string strText)
		{

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp=new Obtetro.FeedBack.HelperCode.SqlHelper();

			// Nothing is added around the text, so it must itself be a complete statement, such as
			// CREATE PROCEDURE or ALTER PROCEDURE.
			string strCreateProcedureText=
				strText;

			SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strCreateProcedureText);
		}

		// 存储过程删除
		public void DelProcedure(string strProcedureName)
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp=new Obtetro.FeedBack.HelperCode.SqlHelper();

			// Uses the same bracket quoting as ViewProcedure.
			string strDropProcedureText=
				"drop procedure [dbo].[" + (strProcedureName ?? string.Empty).Replace("]", "]]") + "]";

			SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strDropProcedureText);

		}
	}
}
