/*
 * Maps rows of a table linking a UserPowerID and a ToolTypeID to a ToolID onto UserPowerTool
 * objects, calling stored procedures on MainBaseConn through a new HelperCode.SqlHelper each time.
 * The two single-row lookups treat a missing row differently: lookup by key returns a default
 * object, while lookup by UserPowerID and ToolTypeID throws. Add writes the new key back onto the
 * object it was given. The list methods return the procedure's DataTable unchanged.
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

namespace Obtetro.SiteStats.SysCode
{
    /// <summary>
    /// 用户权限工具对比 业务逻辑处理对象集合
    /// </summary>
    public class UserPowerToolCollection
    {
        public UserPowerToolCollection() { }

        //查询单个实体
        public UserPowerTool UserPowerTool(int UserPowerToolID)
        {
            UserPowerTool oUserPowerTool = new UserPowerTool();
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerToolID", SqlDbType.Int)
			};
            parameters[0].Value = UserPowerToolID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerTool", parameters);
            // When no row matches, nothing is thrown. The object comes back with default values: a
            // zero UserPowerToolID, UserPowerID and ToolTypeID, and a null ToolID.
            if (dt.Rows.Count == 0)
            {
            }
            else
            {
                // These three columns are filled, and UserPowerToolID is set from the argument. A
                // NULL ToolID throws InvalidCastException on the string cast.
                oUserPowerTool.UserPowerToolID = UserPowerToolID;
                // The int casts require int columns, and a DBNull there throws
                // InvalidCastException.
                oUserPowerTool.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
                oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
                oUserPowerTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            }
            return oUserPowerTool;
        }

        //添加实体到数据库
        public void Add(ref UserPowerTool oUserPowerTool)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerID", SqlDbType.Int),
					new SqlParameter("@ToolID", SqlDbType.VarChar),
					new SqlParameter("@ToolTypeID", SqlDbType.Int)};
            parameters[0].Value = oUserPowerTool.UserPowerID;
            parameters[1].Value = oUserPowerTool.ToolID;
            parameters[2].Value = oUserPowerTool.ToolTypeID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerTool", parameters);
            // The key comes from the first row returned by sp_AddUserPowerTool. An empty result
            // throws IndexOutOfRangeException, and a non-numeric value makes int.Parse throw
            // FormatException.
            oUserPowerTool.UserPowerToolID = int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());
        }

        //更新数据库相对应实体
        public void Update(UserPowerTool oUserPowerTool)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerToolID", SqlDbType.Int),
					new SqlParameter("@UserPowerID", SqlDbType.Int),
					new SqlParameter("@ToolID", SqlDbType.VarChar),
					new SqlParameter("@ToolTypeID", SqlDbType.Int)};
            // UserPowerToolID picks the row, and the other three fields are all sent, so each of
            // them is overwritten.
            parameters[0].Value = oUserPowerTool.UserPowerToolID;
            parameters[1].Value = oUserPowerTool.UserPowerID;
            parameters[2].Value = oUserPowerTool.ToolID;
            parameters[3].Value = oUserPowerTool.ToolTypeID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerTool", parameters);
        }

        //从数据库中删除相对应实体
        public void Delete(int UserPowerToolID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerToolID", SqlDbType.Int)};
            parameters[0].Value = UserPowerToolID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            // Runs as a non-query, so a key that matches nothing gives no error here.
            oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerTool", parameters);
        }

        //返回DataTable所有实体
        public DataTable UserPowerTools()
        {
            DataTable dt = null;
            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerTool");
            return dt;
        }

        #region 扩展公共方法
        /// <summary>
        /// Finds the row for one UserPowerID and ToolTypeID pair. Only UserPowerToolID and ToolID
        /// are copied from the row, so UserPowerID and ToolTypeID on the result stay zero even
        /// though the caller passed them in.
        /// </summary>
        public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID, int ToolTypeID)
        {
            UserPowerTool oUserPowerTool = new UserPowerTool();
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerID", SqlDbType.Int),
					new SqlParameter("@ToolTypeID", SqlDbType.Int)
			};
            parameters[0].Value = UserPowerID;
            parameters[1].Value = ToolTypeID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            DataTable dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower", parameters);
            // Unlike the lookup by key, a miss here throws a plain Exception, so callers must
            // catch it to handle an unassigned pair.
            if (dt.Rows.Count == 0) throw new Exception();

            // If the procedure returns several rows, only the first is used.
            oUserPowerTool.UserPowerToolID = (int)dt.Rows[0]["UserPowerToolID"];
            oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
            return oUserPowerTool;
        }

        /// <summary>
        /// Returns every row for one UserPowerID, with whatever columns
        /// sp_ListUserPowerToolByUserPower selects.
        /// </summary>
        public DataTable ListUserPowerToolByUserPower(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = {
					new SqlParameter("@UserPowerID", SqlDbType.Int)
			};
            parameters[0].Value = UserPowerID;

            HelperCode.SqlHelper oHelper = new HelperCode.SqlHelper();
            dt = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parameters);
            return dt;
        }
        #endregion
    }
}
