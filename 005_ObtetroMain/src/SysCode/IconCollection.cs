/*
 * Maps Icon objects to stored procedures on the MainBaseConn database: each method builds a
 * parameter array, gets a new SqlHelper and calls one procedure, so every call opens and closes
 * its own connection. Reads and inserts go through ExecuteDataTable because they need a returned
 * row, while updates and deletes use ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    /// <summary>
    /// Same pattern as the other collections: no state, and "MainBaseConn" is read on every call.
    /// </summary>
    public class IconCollection
    {
        public IconCollection()
        {
        }

        /// <summary>
        /// 取得一个单个实体
        /// </summary>
        public Icon Icon(int IconID)
        {
            Icon oIcon = new Icon();

            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@IconID", SqlDbType.Int);
            param[0].Value = IconID;

            SqlHelper SqlHelperObj = new SqlHelper();
            // If no connection string named MainBaseConn is configured, the indexer returns null
            // and the ConnectionString access throws NullReferenceException.
            DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetIcon", param);
            if (myDataTable.Rows.Count == 0)
            {
                // A missing IconID is reported only as a bare Exception with no message; callers
                // that probe for existence must catch it.
                throw new Exception();
            }
            oIcon.IconID = IconID;
            // ToString turns a DBNull column into an empty string, so a NULL IconType, IconName or
            // IconFile reads back as "" rather than null.
            oIcon.IconType = myDataTable.Rows[0]["IconType"].ToString();
            oIcon.IconName = myDataTable.Rows[0]["IconName"].ToString();
            oIcon.IconFile = myDataTable.Rows[0]["IconFile"].ToString();
            return oIcon;
        }

        /// <summary>
        /// 增加一个新纪录SQL存储过程
        /// </summary>
        public void Add(ref Icon oIcon)
        {
            SqlParameter[] param = new SqlParameter[3];
            param[0] = new SqlParameter("@IconType", SqlDbType.NVarChar);
            param[0].Value = oIcon.IconType;
            param[1] = new SqlParameter("@IconName", SqlDbType.NVarChar);
            param[1].Value = oIcon.IconName;
            param[2] = new SqlParameter("@IconFile", SqlDbType.VarChar);
            param[2].Value = oIcon.IconFile;
            SqlHelper SqlHelperObj = new SqlHelper();
            DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddIcon", param);
            // sp_AddIcon must return a result set whose first row has an IconID column; the new ID
            // is written into the caller's Icon, and an empty result throws
            // IndexOutOfRangeException on Rows[0].
            oIcon.IconID = int.Parse(myDataTable.Rows[0]["IconID"].ToString());
        }

        /// <summary>
        /// 执行修改操作
        /// </summary>
        public void Update(Icon oIcon)
        {
            SqlParameter[] param = new SqlParameter[4];
            param[0] = new SqlParameter("@IconID", SqlDbType.Int);
            param[0].Value = oIcon.IconID;
            param[1] = new SqlParameter("@IconType", SqlDbType.NVarChar);
            param[1].Value = oIcon.IconType;
            param[2] = new SqlParameter("@IconName", SqlDbType.NVarChar);
            param[2].Value = oIcon.IconName;
            param[3] = new SqlParameter("@IconFile", SqlDbType.VarChar);
            param[3].Value = oIcon.IconFile;
            SqlHelper SqlHelperObj = new SqlHelper();
            // The returned affected-row count is not checked, so an IconID that matches no row
            // raises no error here.
            SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdIcon", param);
        }

        /// <summary>
        /// 删除一个新纪录SQL存储过程
        /// </summary>
        public void Delete(int IconID)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@IconID", SqlDbType.Int);
            param[0].Value = IconID;
            SqlHelper SqlHelperObj = new SqlHelper();
            SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelIcon", param);
        }

        /// <summary>
        /// 按类型排列的图标列表
        /// </summary>
        public DataTable ListIconByType()
        {
            SqlHelper SqlHelperObj = new SqlHelper();
            // Uses the overload without parameters; the row order comes from sp_ListIconByType.
            return SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListIconByType");
        }
    }
}
