/*
 * Reads and writes statistic rows, each holding an integer date, an hour byte, a visit count and
 * an IP count, through stored procedures on the MainBaseConn connection. Every method builds its
 * own SqlParameter array and hands it to a new HelperCode.SqlHelper, so no state is shared between
 * calls. Single rows come back as NetStats objects, and lists come back as the DataTable the
 * procedure returns. GetStatsDate and GetdtDate convert between DateTime and the eight-digit
 * yyyymmdd integer used for dates. NetStatsClearAll is the only method that sends SQL text rather
 * than a procedure name.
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
namespace Obtetro.SiteStats.App_Code
{
	/// <summary>
	/// 站点常规统计 业务逻辑处理对象集合
	/// </summary>
	public class NetStatsCollection
	{
		public NetStatsCollection() {}

		//查询单个实体
		public NetStats NetStats(int NetStatsID)
		{
			// Throws a plain Exception when no row matches. The four statistic columns are copied
			// from the row, and NetStatsID is set from the argument.
			NetStats oNetStats = new NetStats();
			SqlParameter[] parameters = {
					new SqlParameter("@NetStatsID", SqlDbType.Int)
			};
			parameters[0].Value = NetStatsID;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			// The connection string is looked up on every call. If the MainBaseConn entry is
			// missing, ConnectionStrings returns null and this line throws NullReferenceException.
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNetStats", parameters);
			if (dt.Rows.Count == 0) throw new Exception();

			oNetStats.NetStatsID = NetStatsID;
			// These direct casts need the column types to match exactly: int for STDate, VisitCon
			// and IPCon, and tinyint (byte) for STHour. A DBNull in any of them throws
			// InvalidCastException.
			oNetStats.STDate = (int)dt.Rows[0]["STDate"];
			oNetStats.STHour = (byte)dt.Rows[0]["STHour"];
			oNetStats.VisitCon = (int)dt.Rows[0]["VisitCon"];
			oNetStats.IPCon = (int)dt.Rows[0]["IPCon"];
			return oNetStats;
		}

		//添加实体到数据库
		public void Add(ref NetStats oNetStats)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@STDate", SqlDbType.Int),
					new SqlParameter("@STHour", SqlDbType.TinyInt),
					new SqlParameter("@VisitCon", SqlDbType.Int),
					new SqlParameter("@IPCon", SqlDbType.Int)};
			parameters[0].Value = oNetStats.STDate;
			parameters[1].Value = oNetStats.STHour;
			parameters[2].Value = oNetStats.VisitCon;
			parameters[3].Value = oNetStats.IPCon;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNetStats", parameters);
			// The procedure must return at least one row carrying the new key, or Rows[0] throws
			// IndexOutOfRangeException. The key is written onto the caller's object, so that
			// object can then be passed to Update or Delete.
			oNetStats.NetStatsID = int.Parse(dt.Rows[0]["NetStatsID"].ToString());
		}

		//更新数据库相对应实体
		public void Update(NetStats oNetStats)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@NetStatsID", SqlDbType.Int),
					new SqlParameter("@STDate", SqlDbType.Int),
					new SqlParameter("@STHour", SqlDbType.TinyInt),
					new SqlParameter("@VisitCon", SqlDbType.Int),
					new SqlParameter("@IPCon", SqlDbType.Int)};
			// NetStatsID selects the row, and all four statistic values are sent, so every column
			// is overwritten with what the object currently holds.
			parameters[0].Value = oNetStats.NetStatsID;
			parameters[1].Value = oNetStats.STDate;
			parameters[2].Value = oNetStats.STHour;
			parameters[3].Value = oNetStats.VisitCon;
			parameters[4].Value = oNetStats.IPCon;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNetStats", parameters);
		}

		//从数据库中删除相对应实体
		public void Delete(int NetStatsID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@NetStatsID", SqlDbType.Int)};
			parameters[0].Value = NetStatsID;

			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			// Runs as a non-query, so nothing is read back and a missing ID raises no error here.
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNetStats", parameters);
		}

		//返回DataTable所有实体
		public DataTable NetStatss()
		{
			DataTable dt = null;
			HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
			dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNetStats");
			return dt;
		}

		//将传入的日期型转换成整型日期
		public int GetStatsDate(DateTime dtInput)
		{
			// The year is used as is, while month and day are padded to two digits. For example,
			// month 3 and day 5 add "0305", so a four-digit year yields an eight-digit yyyymmdd
			// number.
			string st = dtInput.Year.ToString() + dtInput.Month.ToString().PadLeft(2, '0') + dtInput.Day.ToString().PadLeft(2, '0');
			return int.Parse(st);
		}

		//将传入的整型日期转换成日期型
		public System.DateTime GetdtDate(int StatsDate)
		{
			// Splits the decimal text into four, two and two digits joined by dashes before
			// parsing. A value with fewer than eight digits makes Substring throw
			// ArgumentOutOfRangeException, and an impossible month or day makes DateTime.Parse
			// throw FormatException.
			string st = StatsDate.ToString().Substring(0, 4) + "-" + StatsDate.ToString().Substring(4, 2) + "-" + StatsDate.ToString().Substring(6, 2);
			return DateTime.Parse(st);
		}

        /// <summary>
        /// Sends the same four values as Add but to sp_AddNetStatsForStats. It reads nothing back,
        /// so oNetStats.NetStatsID is left as it was.
        /// </summary>
        public void AddNetStatsForStats(NetStats oNetStats)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@STDate", SqlDbType.Int),
					new SqlParameter("@STHour", SqlDbType.TinyInt),
					new SqlParameter("@VisitCon", SqlDbType.Int),
					new SqlParameter("@IPCon", SqlDbType.Int)};
            parameters[0].Value = oNetStats.STDate;
            parameters[1].Value = oNetStats.STHour;
            parameters[2].Value = oNetStats.VisitCon;
            parameters[3].Value = oNetStats.IPCon;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNetStatsForStats", parameters);
        }

        /// <summary>
        /// STDate is passed through unchanged as an int, in the same integer date form that the
        /// STDate column holds.
        /// </summary>
        public DataTable ListNetStatsByDay(int STDate)
        {
            DataTable dt = null;
            SqlParameter[] parameters = {
					new SqlParameter("@STDate", SqlDbType.Int)
			};
            parameters[0].Value = STDate;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNetStatsByDay", parameters);
            return dt;
        }

        /// <summary>
        /// Both bounds go to the procedure as plain ints. How the range is applied, and whether it
        /// includes its ends, is decided by sp_ListNetStatsBySel.
        /// </summary>
        public DataTable ListNetStatsBySel(int StartDate,int EndDate)
        {
            DataTable dt = null;
            SqlParameter[] parameters = {
					new SqlParameter("@StartDate", SqlDbType.Int),
					new SqlParameter("@EndDate", SqlDbType.Int)
			};
            parameters[0].Value = StartDate;
            parameters[1].Value = EndDate;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNetStatsBySel", parameters);
            return dt;
        }


        /// <summary>
        /// Takes the same two int bounds as ListNetStatsBySel but calls sp_GetNetStatsConByMon, and
        /// returns its table without changing it.
        /// </summary>
        public DataTable GetNetStatsConByMon(int StartDate, int EndDate)
        {
            DataTable dt = null;
            SqlParameter[] parameters = {
					new SqlParameter("@StartDate", SqlDbType.Int),
					new SqlParameter("@EndDate", SqlDbType.Int)
			};
            parameters[0].Value = StartDate;
            parameters[1].Value = EndDate;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNetStatsConByMon", parameters);
            return dt;
        }

        public void NetStatsClearAll()
        {
            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            // One text batch empties both NetStats and NetStatsIP. TRUNCATE removes every row
            // without row-by-row deletes and resets any identity seed.
            string strSql = "TRUNCATE TABLE [NetStats] TRUNCATE TABLE [NetStatsIP]";
            oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strSql);
        }
	}
}
