/*
 * Reads and writes site code records through stored procedures on the MainBaseConn connection
 * string, each call creating a new SqlHelper and passing typed SqlParameters. Single-record reads
 * map the first result row onto a SiteCode and throw a bare Exception when no row comes back. List
 * reads return the DataTable as it is. Add writes the new identity back into the caller's object
 * through ref. No method here touches the "SiteCode" cache entry that SiteCodeHelper fills, so
 * changes made here are not seen there until that entry is removed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.FeedBack.HelperCode;
using System.Configuration;

namespace Obtetro.FeedBack.SysCode
{
    public class SiteCodeCollection
    {
        public SiteCodeCollection()
        {
        }

        /// <summary>
        /// 取得某个站点编码
        /// </summary>
        /// <param name="SiteCodeID"></param>
        /// <returns></returns>
        public SiteCode SiteCode(int SiteCodeID)
        {
            SiteCode oSiteCode = new SiteCode();

            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@SiteCodeID", SqlDbType.Int);
            p[0].Value = SiteCodeID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteCode", p);

            // An identity with no row is reported only as a plain Exception with no message.
            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }

            oSiteCode.SiteCodeNo = (int)dt.Rows[0]["SiteCodeNo"];
            // These casts apply to the result of ToString, so a DBNull text column becomes an
            // empty string rather than throwing.
            oSiteCode.CodeName = (string)dt.Rows[0]["CodeName"].ToString();
            oSiteCode.CodeBody = (string)dt.Rows[0]["CodeBody"].ToString();
            oSiteCode.DefaultCode = (string)dt.Rows[0]["DefaultCode"].ToString();
            oSiteCode.OpenStatus = (byte)dt.Rows[0]["OpenStatus"];
            // SiteCodeID is taken from the argument the row was looked up by.
            oSiteCode.SiteCodeID = SiteCodeID;
            oSiteCode.WebItemID = (int)dt.Rows[0]["WebItemID"];
            oSiteCode.IsRule = (byte)dt.Rows[0]["IsRule"];

            return oSiteCode;
        }

        /// <summary>
        /// 增加站点编码
        /// </summary>
        /// <param name="oSiteCode"></param>
        public void Add(ref SiteCode oSiteCode)
        {
            SqlParameter[] p = new SqlParameter[7];
            p[0] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[0].Value = oSiteCode.SiteCodeNo;
            p[1] = new SqlParameter("@CodeName", SqlDbType.NVarChar);
            p[1].Value = oSiteCode.CodeName;
            p[2] = new SqlParameter("@CodeBody", SqlDbType.VarChar);
            p[2].Value = oSiteCode.CodeBody;
            p[3] = new SqlParameter("@DefaultCode", SqlDbType.VarChar);
            p[3].Value = oSiteCode.DefaultCode;
            p[4] = new SqlParameter("@OpenStatus", SqlDbType.TinyInt);
            p[4].Value = oSiteCode.OpenStatus;
            p[5] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[5].Value = oSiteCode.WebItemID;
            p[6] = new SqlParameter("@IsRule", SqlDbType.TinyInt);
            p[6].Value = oSiteCode.IsRule;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteCode", p);
            // The result must hold at least one row with a SiteCodeID column; it is parsed from
            // text and stored in the caller's object, and an empty result throws at Rows[0].
            oSiteCode.SiteCodeID = int.Parse(dt.Rows[0]["SiteCodeID"].ToString());
        }

        /// <summary>
        /// 修改站点编码
        /// </summary>
        /// <param name="oSiteCode"></param>
        public void Update(SiteCode oSiteCode)
        {
            SqlParameter[] p = new SqlParameter[8];
            p[0] = new SqlParameter("@SiteCodeID", SqlDbType.Int);
            p[0].Value = oSiteCode.SiteCodeID;
            p[1] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[1].Value = oSiteCode.SiteCodeNo;
            p[2] = new SqlParameter("@CodeName", SqlDbType.NVarChar);
            p[2].Value = oSiteCode.CodeName;
            p[3] = new SqlParameter("@CodeBody", SqlDbType.VarChar);
            p[3].Value = oSiteCode.CodeBody;
            p[4] = new SqlParameter("@DefaultCode", SqlDbType.VarChar);
            p[4].Value = oSiteCode.DefaultCode;
            p[5] = new SqlParameter("@OpenStatus", SqlDbType.TinyInt);
            p[5].Value = oSiteCode.OpenStatus;
            p[6] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[6].Value = oSiteCode.WebItemID;
            p[7] = new SqlParameter("@IsRule", SqlDbType.TinyInt);
            p[7].Value = oSiteCode.IsRule;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCode", p);
        }

        /// <summary>
        /// 删除站点编码
        /// </summary>
        /// <param name="SiteCodeID"></param>
        public void Delete(int SiteCodeID)
        {
            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@SiteCodeID", SqlDbType.Int);
            p[0].Value = SiteCodeID;

            SqlHelper oSqlHelper = new SqlHelper();
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteCode", p);
        }

        /// <summary>
        /// 列出所有站点编码
        /// </summary>
        /// <returns></returns>
        public DataTable SiteCodes()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteCode");

            return dt;
        }

        /// <summary>
        /// 列出某一站点的站点编码
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        public DataTable ListSiteCodeByNo(int WebItemID)
        {
            DataTable dt = null;

            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[0].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteCodeByNo", p);

            return dt;
        }

        /// <summary>
        /// 修改站点编码内容
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <param name="CodeBody"></param>
        public void UpdSiteCodeBody(int SiteCodeNo, string CodeBody, int WebItemID)
        {
            SqlParameter[] p = new SqlParameter[3];
            p[0] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[0].Value = SiteCodeNo;
            p[1] = new SqlParameter("@CodeBody", SqlDbType.VarChar);
            p[1].Value = CodeBody;
            p[2] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[2].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCodeBody", p);
        }

        /// <summary>
        /// 修改站点编码状态
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <param name="OpenStatus"></param>
        public void UpdSiteCodeStatus(int SiteCodeNo, byte OpenStatus, int WebItemID)
        {
            SqlParameter[] p = new SqlParameter[3];
            p[0] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[0].Value = SiteCodeNo;
            p[1] = new SqlParameter("@OpenStatus", SqlDbType.TinyInt);
            p[1].Value = OpenStatus;
            p[2] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[2].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCodeStatus", p);
        }

        /// <summary>
        /// 得到一个站点编码
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <returns></returns>
        public SiteCode TopSiteCodeByNo(int SiteCodeNo)
        {
            SiteCode oSiteCode = new SiteCode();

            SqlParameter[] p = new SqlParameter[1];
            p[0] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[0].Value = SiteCodeNo;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopSiteCodeByNo", p);

            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }

            oSiteCode.SiteCodeID = (int)dt.Rows[0]["SiteCodeID"];
            oSiteCode.SiteCodeNo = (int)dt.Rows[0]["SiteCodeNo"];
            oSiteCode.CodeName = (string)dt.Rows[0]["CodeName"].ToString();
            oSiteCode.CodeBody = (string)dt.Rows[0]["CodeBody"].ToString();
            oSiteCode.DefaultCode = (string)dt.Rows[0]["DefaultCode"].ToString();
            oSiteCode.OpenStatus = (byte)dt.Rows[0]["OpenStatus"];

            return oSiteCode;
        }

        /// <summary>
        /// 得到一个站点编码
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        public SiteCode GetSiteCodeByNoID(int SiteCodeNo, int WebItemID)
        {
            SiteCode oSiteCode = new SiteCode();

            SqlParameter[] p = new SqlParameter[2];
            p[0] = new SqlParameter("@SiteCodeNo", SqlDbType.Int);
            p[0].Value = SiteCodeNo;
            p[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
            p[1].Value = WebItemID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteCodeByNoID", p);

            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }

            oSiteCode.CodeBody = (string)dt.Rows[0]["CodeBody"].ToString();
            oSiteCode.OpenStatus = (byte)dt.Rows[0]["OpenStatus"];

            return oSiteCode;
        }
    }
}
