/*
 * Reads and writes NetStatsIP records by calling stored procedures through SqlHelper, using the
 * MainBaseConn connection string from the application configuration. Each method follows the same
 * path: it builds a SqlParameter array, fills it from its arguments or the passed NetStatsIP,
 * creates a new SqlHelper and runs one procedure. The class holds no state between calls, so
 * methods can be called in any order.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.SiteStats.SysCode;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.App_Code
{
    public class NetStatsIPCollection
    {
        #region constructors
        public NetStatsIPCollection()
        {

        }
        #endregion

        #region public methods
        /// <summary>
        /// Only the first returned row is mapped, and the id is taken from the argument rather than
        /// from the row. A missing id raises a bare Exception with no message, so callers must
        /// catch it to tell "not found" apart.
        /// </summary>
        public NetStatsIP NetStatsIP(int NetStatsIPID)
        {
            NetStatsIP oNetStatsIP = new NetStatsIP();

            SqlParameter[] prams = {
                              new SqlParameter("@NetStatsIPID", SqlDbType.Int)
                          };
            prams[0].Value = NetStatsIPID;

            SqlHelper sh = new SqlHelper();
            DataTable dt = new DataTable();
            dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNetStatsIP", prams);
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
				oNetStatsIP.NetStatsIPID = NetStatsIPID;
				oNetStatsIP.IPADD = dt.Rows[0]["IPADD"].ToString();
				// The direct cast needs the column to hold a boxed int; DBNull or another numeric
				// type throws InvalidCastException.
				oNetStatsIP.StatsDate = (int)dt.Rows[0]["StatsDate"];
            }
            return oNetStatsIP;
        }

        /// <summary>
        /// The new id is read from the first row's NetStatsIPID column and written into the passed
        /// object. If the procedure returns no rows, Rows[0] throws.
        /// </summary>
        public void Add(ref NetStatsIP oNetStatsIP)
        {
            SqlParameter[] prams = {
                              new SqlParameter("@IPADD", SqlDbType.VarChar)
                              ,new SqlParameter("@StatsDate", SqlDbType.Int)
                          };
            prams[0].Value = oNetStatsIP.IPADD;   
            prams[1].Value = oNetStatsIP.StatsDate;   

            SqlHelper sh = new SqlHelper();
            DataTable dt = new DataTable();
            dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNetStatsIP", prams);
            // The value goes through ToString and int.Parse, so a numeric column of any type is
            // accepted; DBNull becomes an empty string and throws FormatException.
            oNetStatsIP.NetStatsIPID = int.Parse(dt.Rows[0]["NetStatsIPID"].ToString());
        }

        public void Update(NetStatsIP oNetStatsIP)
        {
            SqlParameter[] prams = {
                              new SqlParameter("@NetStatsIPID", SqlDbType.Int)
                              ,new SqlParameter("@IPADD", SqlDbType.VarChar)
                              ,new SqlParameter("@StatsDate", SqlDbType.Int)
                          };
            prams[0].Value = oNetStatsIP.NetStatsIPID;
            prams[1].Value = oNetStatsIP.IPADD;  
            prams[2].Value = oNetStatsIP.StatsDate;   

            SqlHelper sh = new SqlHelper();
            DataTable dt = new DataTable();
            dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNetStatsIP", prams);
        }

        public void Delete(int NetStatsIPID)
        {
            SqlParameter[] prams = {
                             new SqlParameter("@NetStatsIPID", SqlDbType.Int)
                          };
            prams[0].Value = NetStatsIPID;  

            SqlHelper sh = new SqlHelper();

            sh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNetStatsIP", prams);
        }

        /// <summary>
        /// Takes no parameters and hands the procedure's table back unchanged; it is null only if
        /// ExecuteDataTable returns null.
        /// </summary>
        public DataTable NetStatsIPs()
        {
            DataTable dt = null;
            SqlHelper sh = new SqlHelper();
            dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNetStatsIP");
            return dt;
        }

        /// <summary>
        /// Returns the first cell of the first row as a byte, or 0 when no rows come back. For
        /// example, a cell holding 1 returns 1. A value outside 0–255, or a DBNull cell (whose
        /// ToString is empty), makes byte.Parse throw.
        /// </summary>
        public byte ChkNetStatsIP(string IPADD, int StatsDate)
        {
            DataTable dt = null;

            SqlParameter[] prams = {
                              new SqlParameter("@IPADD", SqlDbType.VarChar)
                              ,new SqlParameter("@StatsDate", SqlDbType.Int)
                          };
            prams[0].Value = IPADD;   
            prams[1].Value = StatsDate;   


            SqlHelper sh = new SqlHelper();
            dt = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ChkNetStatsIP", prams);
            if (dt.Rows.Count > 0)
                return byte.Parse(dt.Rows[0][0].ToString());
            else
                return 0;
        }

        #endregion
    }
}
