/*
 * Reads the text of a stored procedure, runs a supplied SQL batch, or drops a procedure. All of it
 * runs on the database named by the MainBaseConn connection string. Each method builds its own
 * SqlHelper call and keeps no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.AppPack.HelperCode
{
    public class ProcedureHelper
    {
        public ProcedureHelper()
        {
        }

        public DataTable ViewProcedure(string strProcedureName)
        {
            DataTable dt = null;
            SqlHelper sh = new SqlHelper();
            // syscomments can store one procedure body across several rows, so the returned table
            // may hold more than one text row for a single name.
            String sql = "select c.text from dbo.syscomments c, dbo.sysobjects o where o.id = c.id and c.id = object_id(@ProcedureName) ";
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@ProcedureName", SqlDbType.NVarChar);
            // The name is wrapped as [dbo].[name] with every ] doubled, so "a]b" becomes
            // [dbo].[a]]b]. A null name becomes [dbo].[], for which object_id gives NULL, and the
            // result is an empty table.
            parameters[0].Value = "[dbo].[" + (strProcedureName ?? "").Replace("]", "]]") + "]";
            
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.Text,
                sql,
                parameters
            );
            return dt;
        }
        public void UpdateProcedure(string strProcedureName,string strText)
        {
            SqlHelper sh = new SqlHelper();
            // The whole of strText is sent as one command batch; the SQL that runs comes only from
            // it.
            String sql = strText;
            sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.Text,
                sql
            );
        }
        public void DelProcedure(string strProcedureName)
        {
            DataTable dt = null;
            SqlHelper sh = new SqlHelper();
            // Uses the same bracket quoting as ViewProcedure, so the name cannot end the
            // identifier early.
            String sql = "drop procedure [dbo].[" + (strProcedureName ?? "").Replace("]", "]]") + "]";
            sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.Text,
                sql
            );
        } 
    }
}
