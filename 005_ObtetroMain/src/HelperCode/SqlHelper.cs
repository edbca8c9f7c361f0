/*
 * Runs SQL Server commands on a fresh connection per call: CreateCommand sets the command type, a
 * 600-second timeout and the parameters, then the caller either fills a DataTable or returns the
 * affected-row count; nothing is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// 数据库访问：每次调用打开一个连接，执行命令后关闭。
    /// </summary>
    public class SqlHelper
    {
        public SqlHelper()
        {
        }
        public DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteDataTable(connectionString, commandType, commandText, null);
        }
        public DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // No Open call is needed here: SqlDataAdapter.Fill opens a closed connection for
                // the query and closes it again afterwards.
                SqlDataAdapter da = new SqlDataAdapter(CreateCommand(conn, commandType, commandText, commandParameters));
                da.Fill(dt);
            }
            return dt;
        }
        public int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(connectionString, commandType, commandText, null);
        }
        public int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // ExecuteNonQuery, unlike Fill, requires the connection to be open already.
                conn.Open();
                return CreateCommand(conn, commandType, commandText, commandParameters).ExecuteNonQuery();
            }
        }
        private SqlCommand CreateCommand(SqlConnection conn, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, conn);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 600;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    // SqlClient does not send a parameter whose Value is null, so a stored
                    // procedure argument without a default would be reported missing; DBNull.Value
                    // sends SQL NULL instead. This rewrites the caller's SqlParameter object in
                    // place.
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
