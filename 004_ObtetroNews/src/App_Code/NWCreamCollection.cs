/*
 * Wraps the stored procedures for NWCream records in the database named by the "MainBaseConn"
 * connection string. Each method builds its own SqlParameter array, creates a new SqlHelper and
 * calls one stored procedure, so calls share no state and can run in any order. Reads come back as
 * a raw DataTable, except NWCream(int), which maps the first row onto an NWCream object. Add
 * writes the new record's ID back into the caller's object through its ref parameter.
 */
namespace Obtetro.News.App_Code
{
    using System;
    using System.Data;
    using Obtetro.News.HelperCode;
    using System.Configuration;
    using System.Data.SqlClient;

    public class NWCreamCollection
    {
        public NWCreamCollection()
        {
        }

        /// <summary>
        /// Loads one record by ID. An empty result raises a bare Exception. The (int) casts unbox
        /// directly, so a NULL or non-int column throws InvalidCastException. NWCreamID is copied
        /// from the argument, not read from the row.
        /// </summary>
        public NWCream NWCream(int NWCreamID)
        {
            NWCream oNWCream = new NWCream();
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWCreamID", SqlDbType.Int) };
            parameterArray1[0].Value = NWCreamID;
            SqlHelper helper1 = new SqlHelper();
            // The connection string is looked up on every call. A missing "MainBaseConn" entry
            // makes the indexer return null, and reading .ConnectionString then throws
            // NullReferenceException.
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNWCream", parameterArray1);
            if (tb1.Rows.Count == 0)
            {
                throw new Exception();
            }
            oNWCream.NWCreamID = NWCreamID;
            oNWCream.NWTopicID = (int)tb1.Rows[0]["NWTopicID"];
            oNWCream.NWSortID = (int)tb1.Rows[0]["NWSortID"];
            oNWCream.SortPath = tb1.Rows[0]["SortPath"].ToString();
            oNWCream.ListOrder = (int)tb1.Rows[0]["ListOrder"];
            return oNWCream;
        }

        /// <summary>
        /// The procedure is expected to return a row with an NWCreamID column. Its value goes
        /// through ToString and int.Parse, so any column type whose text is a plain integer works.
        /// An empty table throws on Rows[0] before the object is changed.
        /// </summary>
        public void Add(ref NWCream oNWCream)
        {
            // The VarChar parameter has no explicit size, so ADO.NET infers it from the SortPath
            // value that is set.
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWTopicID", SqlDbType.Int), new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = oNWCream.NWTopicID;
            parameterArray1[1].Value = oNWCream.NWSortID;
            parameterArray1[2].Value = oNWCream.SortPath;
            parameterArray1[3].Value = oNWCream.ListOrder;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNWCream", parameterArray1);
            oNWCream.NWCreamID = int.Parse(tb1.Rows[0]["NWCreamID"].ToString());
        }

        /// <summary>
        /// Sends all five fields, including the ID that selects the record, so every property
        /// should hold the intended value before the call, not just the one being changed.
        /// </summary>
        public void Update(NWCream oNWCream)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWCreamID", SqlDbType.Int), new SqlParameter("@NWTopicID", SqlDbType.Int), new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = oNWCream.NWCreamID;
            parameterArray1[1].Value = oNWCream.NWTopicID;
            parameterArray1[2].Value = oNWCream.NWSortID;
            parameterArray1[3].Value = oNWCream.SortPath;
            parameterArray1[4].Value = oNWCream.ListOrder;
            SqlHelper helper1 = new SqlHelper();
            // The returned table is not used. The call only needs the procedure to run.
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWCream", parameterArray1);
        }

        /// <summary>
        /// Uses ExecuteNonQuery because nothing is read back.
        /// </summary>
        public void Delete(int NWCreamID)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWCreamID", SqlDbType.Int) };
            parameterArray1[0].Value = NWCreamID;
            SqlHelper helper1 = new SqlHelper();
            helper1.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNWCream", parameterArray1);
        }

        public DataTable NWCreams()
        {
            DataTable tb = null;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWCream");
            return tb;
        }

        /// <summary>
        /// Changes only the ordering value of one record, without sending its other fields as
        /// Update does.
        /// </summary>
        public void UpdNWCreamOrd(int NWCreamID, int ListOrder)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWCreamID", SqlDbType.Int), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = NWCreamID;
            parameterArray1[1].Value = ListOrder;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWCreamOrd", parameterArray1);
        }

        /// <summary>
        /// Filters by the SortPath string exactly as passed. The table is returned as the procedure
        /// shapes it.
        /// </summary>
        public DataTable ListNWCreamOrd(string SortPath)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@SortPath", SqlDbType.VarChar) };
            parameterArray1[0].Value = SortPath;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWCreamOrd", parameterArray1);
            return tb;
        }

        /// <summary>
        /// Returns whatever the procedure yields for one topic ID. Callers can inspect Rows.Count
        /// or the columns.
        /// </summary>
        public DataTable TopNWCreamChk(int NWTopicID)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWTopicID", SqlDbType.Int) };
            parameterArray1[0].Value = NWTopicID;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWCreamChk", parameterArray1);
            return tb;
        }

        /// <summary>
        /// Deletes by topic ID rather than by record ID, so more than one record may be affected.
        /// </summary>
        public void DelNWCreamByTopic(int NWTopicID)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWTopicID", SqlDbType.Int) };
            parameterArray1[0].Value = NWTopicID;
            SqlHelper helper1 = new SqlHelper();
            helper1.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNWCreamByTopic", parameterArray1);
        }

        public DataTable ListNWCreamMgt(string SortPath)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@SortPath", SqlDbType.VarChar) };
            parameterArray1[0].Value = SortPath;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWCreamMgt", parameterArray1);
            return tb;
        }

        /// <summary>
        /// TopCon goes to the procedure as an int alongside the SortPath filter.
        /// </summary>
        public DataTable TopNWCreamByCon(int TopCon, string SortPath)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@TopCon", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar) };
            parameterArray1[0].Value = TopCon;
            parameterArray1[1].Value = SortPath;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWCreamByCon", parameterArray1);
            return tb;
        }
    }
}
