/*
 * Reads, replaces and drops stored procedures in the dbo schema of the MainBaseConn database. Each
 * call makes its own SqlHelper and sends one text command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.Hire.HelperCode
{
	public class ProcedureHelper
	{
		public ProcedureHelper()
		{
		}
		/// <summary>
		/// syscomments can split one procedure's text over several rows, so the caller gets one row
		/// per chunk and must join them.
		/// </summary>
		public DataTable ViewProcedure(string strProcedureName)
		{
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            string strSQL = "select c.text from dbo.syscomments c, dbo.sysobjects o "
   + "where o.id = c.id and c.id = object_id(@ProcedureName) ";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ProcedureName", SqlDbType.NVarChar);
            param[0].Value = "[dbo].[" + strProcedureName + "]";
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.Text, strSQL, param);
            return dt;
        }
		public void UpdateProcedure(string strProcedureName,string strText)
		{
            SqlHelper oSqlHelper = new SqlHelper();
            // The text runs as one batch exactly as given; the name argument plays no part in it.
            string strSQL = strText;
            oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.Text, strSQL);
        }
		public void DelProcedure(string strProcedureName)
		{
			DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Closing brackets are doubled so the name stays one bracketed identifier; null
            // becomes an empty name.
            string strSQL = "drop procedure [dbo].[" + (strProcedureName ?? "").Replace("]", "]]") + "]";
            oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.Text, strSQL);
        }
    }
}
