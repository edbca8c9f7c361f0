/*
 * Stored-procedure access for tool settings, each linking a UserPowerID to a string ToolID and a
 * ToolTypeID. Every method builds parameters, creates a new SqlHelper and runs one procedure on
 * the MainBaseConn connection string, keeping no state between calls. The two single lookups
 * handle a miss differently: the lookup by key returns an unfilled object, while the lookup by
 * UserPowerID and ToolTypeID throws. Add writes the generated key back onto the passed object.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.SysCode
{
    public class UserPowerToolCollection
    {
        public UserPowerToolCollection()
        {
        }

        /// <summary>
        /// 获取工具栏设置项，指定编号，获取详细信息
        /// </summary>
        public UserPowerTool UserPowerTool(int UserPowerToolID)
        {
            // On a miss the object comes back as constructed, and the argument is not copied onto
            // it, so callers can tell a miss from a hit.
            UserPowerTool oUserPowerTool = new UserPowerTool();

            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserPowerToolID", SqlDbType.Int);
            parameters[0].Value = UserPowerToolID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerTool", parameters);

            if (dt.Rows.Count == 0)
            {
                //表示没有满足条件的记录，

            }
            else
            {
                // The direct casts need non-null columns of matching type, and a DBNull value
                // throws InvalidCastException. UserPowerToolID is taken from the argument.
                oUserPowerTool.UserPowerToolID = UserPowerToolID;
                oUserPowerTool.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
                oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
                oUserPowerTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            }

            return oUserPowerTool;

        }

        /// <summary>
		/// 新增一个工具栏设置项
		///通过引用来实现,把实例中的属性记录保存到数据库中
		/// </summary>
		public void Add(ref UserPowerTool oUserPowerTool)
        {
            SqlParameter[] parameters = new SqlParameter[3];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = oUserPowerTool.UserPowerID;
            // ToolID is sent as VarChar, matching its string property; the other values are Int.
            parameters[1] = new SqlParameter("@ToolID", SqlDbType.VarChar);
            parameters[1].Value = oUserPowerTool.ToolID;
            parameters[2] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parameters[2].Value = oUserPowerTool.ToolTypeID;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerTool", parameters);

            // The procedure must return the new key in a UserPowerToolID column of its first row;
            // an empty result throws here.
            oUserPowerTool.UserPowerToolID = int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());

        }

        /// <summary>
        /// 更新一个工具栏设置项
        /// 通过不引用来实现,把实例中的属性记录写到数据库中
        /// </summary>
        public void Update(UserPowerTool oUserPowerTool)
        {
            // Every property is sent, so load the object fully before changing any one value.
            SqlParameter[] parameters = new SqlParameter[4];
            parameters[0] = new SqlParameter("@UserPowerToolID", SqlDbType.Int);
            parameters[0].Value = oUserPowerTool.UserPowerToolID;
            parameters[1] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[1].Value = oUserPowerTool.UserPowerID;
            parameters[2] = new SqlParameter("@ToolID", SqlDbType.VarChar);
            parameters[2].Value = oUserPowerTool.ToolID;
            parameters[3] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parameters[3].Value = oUserPowerTool.ToolTypeID;

            SqlHelper oSqlHelper = new SqlHelper();

            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerTool", parameters);

        }

        /// <summary>
        /// 删除工具栏设置项
        /// </summary>
        public void Delete(int UserPowerToolID)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserPowerToolID", SqlDbType.Int);
            parameters[0].Value = UserPowerToolID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Any result of ExecuteNonQuery is discarded, so the caller does not learn whether a
            // row was removed.
            oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerTool", parameters);

        }

        /// <summary>
        /// 获取所有的工具栏设置项
        /// </summary>
        /// <returns></returns>
        public DataTable UserPowerTools()
        {
            DataTable dt = null;

            SqlHelper oSqlHelper = new SqlHelper();
            // Returns every row, with no filter and no caching.
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerTool");

            return dt;
        }
      
        /// <summary>
        /// 按职务获取工具栏设置项
        /// </summary>
        /// <param name="UserPowerID"></param>
        /// <param name="ToolTypeID"></param>
        public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID, int ToolTypeID)
        {
            // Only UserPowerToolID and ToolID are filled in below. UserPowerID and ToolTypeID are
            // not copied from the arguments and stay as the new object had them.
            UserPowerTool oUserPowerTool = new UserPowerTool();
            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = UserPowerID;
            parameters[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parameters[1].Value = ToolTypeID;


            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower", parameters);

            // Unlike the lookup by key, a miss throws a plain Exception, so callers must catch it
            // when a power may lack a tool of this type.
            if (dt.Rows.Count == 0)
            {
                //表示没有满足条件的记录，
                throw new Exception();

            }
            // If several rows match, only the first is used, and both casts need non-null columns
            // of the matching type.
            oUserPowerTool.UserPowerToolID = (int)dt.Rows[0]["UserPowerToolID"];
            oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
            return oUserPowerTool;
        }



        /// <summary>
        /// 按职务获取工具栏设置项
        /// </summary>
        /// <param name="UserPowerID"></param>
        public DataTable ListUserPowerToolByUserPower(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            // The table is returned as is; an empty one means nothing is stored for that
            // UserPowerID.
            dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parameters);


            return dt;
        }
		
    }
}
