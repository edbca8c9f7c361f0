/*
 * Wraps the UserPower stored procedures. It loads one record into a UserPower object, adds,
 * updates and deletes records, sends IsDel through a separate PreDelete call, and returns lists as
 * DataTables. Each data method makes a new SqlHelper over the "MainBaseConn" connection string, so
 * no state carries between calls. Unlike HRCreamCollection and SiteCodeCollection, Add sends the
 * key itself and reads nothing back.
 */
using System;
using System.Data;
using Obtetro.Hire.HelperCode;
using System.Configuration;
using System.Data.SqlClient;

namespace Obtetro.Hire.SysCode
{
    public class UserPowerCollection
    {
        public UserPowerCollection()
        {
        }

        /// <summary>
        /// 取得用户权限
        /// </summary>
        public UserPower UserPower(int UserPowerID)
        {
            // Only row 0 is used, and UserPowerID is copied from the argument; zero rows raises a
            // bare Exception.
            UserPower oUserPower = new UserPower();
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {

                new SqlParameter ("@UserPowerID",SqlDbType.Int)
            };
            parameters1[0].Value = UserPowerID;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPower", parameters1);
            if (oTable.Rows.Count == 0)
            {
                throw (new Exception());
            }
            oUserPower.UserPowerID = UserPowerID;
            // Text columns are cast with (string) instead of ToString, so a DBNull PowerName or
            // PowerMemo throws InvalidCastException here; the SiteCodeCollection readers would get
            // an empty string.
            oUserPower.PowerName = (string)oTable.Rows[0]["PowerName"];
            oUserPower.PowerMemo = (string)oTable.Rows[0]["PowerMemo"];
            oUserPower.IsDel = (int)oTable.Rows[0]["IsDel"];
            oUserPower.ListOrder = (int)oTable.Rows[0]["ListOrder"];
            oUserPower.Icon = (int)oTable.Rows[0]["Icon"];
            // IsShow is unboxed to bool, so the column must come back as bit; an int column throws
            // InvalidCastException even when it holds 0 or 1.
            oUserPower.IsShow = (bool)oTable.Rows[0]["IsShow"];
            return oUserPower;
        }

        /// <summary>
        /// 添加权限
        /// </summary>
        public void Add(ref  UserPower oUserPower)
        {
            // The parameter list matches Update exactly, UserPowerID included, so whatever key the
            // object holds is sent to the procedure.
            SqlParameter[] parameters1 = new SqlParameter[7]	{

               new SqlParameter ("@UserPowerID",SqlDbType.Int),
               new SqlParameter ("@PowerName",SqlDbType.VarChar),
               new SqlParameter ("@PowerMemo",SqlDbType.VarChar),
               new SqlParameter ("@IsDel",SqlDbType.Int),
               new SqlParameter ("@ListOrder",SqlDbType.Int),
               new SqlParameter ("@Icon",SqlDbType.Int),
               new SqlParameter ("@IsShow",SqlDbType.Bit)
            };

            parameters1[0].Value = oUserPower.UserPowerID;
            parameters1[1].Value = oUserPower.PowerName;
            parameters1[2].Value = oUserPower.PowerMemo;
            parameters1[3].Value = oUserPower.IsDel;
            parameters1[4].Value = oUserPower.ListOrder;
            parameters1[5].Value = oUserPower.Icon;
            parameters1[6].Value = oUserPower.IsShow;

            SqlHelper objSpHelp = new SqlHelper();
            // No value is read from the result, so the passed object and the caller's variable are
            // left as they were, despite ref.
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPower", parameters1);
        }

        /// <summary>
        /// 更新权限
        /// </summary>
        public void Update(UserPower oUserPower)
        {
            // Sends all seven properties as they stand. Loading the record with UserPower(int)
            // first and changing only the wanted properties sends the rest with the values that
            // were read.
            SqlParameter[] parameters1 = new SqlParameter[7]	{

               new SqlParameter ("@UserPowerID",SqlDbType.Int),
               new SqlParameter ("@PowerName",SqlDbType.VarChar),
               new SqlParameter ("@PowerMemo",SqlDbType.VarChar),
               new SqlParameter ("@IsDel",SqlDbType.Int),
               new SqlParameter ("@ListOrder",SqlDbType.Int),
               new SqlParameter ("@Icon",SqlDbType.Int),
               new SqlParameter ("@IsShow",SqlDbType.Bit)
            };

            parameters1[0].Value = oUserPower.UserPowerID;
            parameters1[1].Value = oUserPower.PowerName;
            parameters1[2].Value = oUserPower.PowerMemo;
            parameters1[3].Value = oUserPower.IsDel;
            parameters1[4].Value = oUserPower.ListOrder;
            parameters1[5].Value = oUserPower.Icon;
            parameters1[6].Value = oUserPower.IsShow;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPower", parameters1);
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        public void Delete(int UserPowerID)
        {
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@UserPowerID",SqlDbType.Int)
            };

            parameters1[0].Value = UserPowerID;

            SqlHelper objSpHelp = new SqlHelper();
            // Deletes by key through ExecuteNonQuery; nothing is reported back to the caller.
            objSpHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPower", parameters1);

        }

        /// <summary>
        /// 移动到回收站
        /// </summary>
        public void PreDelete(UserPower oUserPower)
        {
            SqlParameter[] parameters1 = new SqlParameter[2]	{

                new SqlParameter ("@UserPowerID",SqlDbType.Int),
                new SqlParameter ("@IsDel",SqlDbType.Int)
            };

            // Only UserPowerID and IsDel are read from the object, so the caller sets IsDel to the
            // wanted value first; other properties are ignored.
            parameters1[0].Value = oUserPower.UserPowerID;
            parameters1[1].Value = oUserPower.IsDel;

            SqlHelper objSpHelp = new SqlHelper();

            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelUserPower", parameters1);

        }

        /// <summary>
        /// 获取权限类别列表
        /// </summary>
        public DataTable UserPowers()
        {
            DataTable oTable = null;
            SqlHelper objSpHelp = new SqlHelper();
            // Returns the table from the parameterless overload unchanged.
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPower");
            return oTable;

        }
        /// <summary>
        /// 取得用户权限列表
        /// </summary>
        /// <param name="UserPowerID"></param>
        /// <returns></returns>
        public DataTable ListUserPowerByOrder(int UserPowerID)
        {
            DataTable oTable = null;
            SqlParameter[] parameters1 = new SqlParameter[1]	{

                new SqlParameter ("@UserPowerID",SqlDbType.Int)
            };

            // The single UserPowerID value is all that is sent; "ByOrder" in the name adds no sort
            // argument.
            parameters1[0].Value = UserPowerID;

            SqlHelper objSpHelp = new SqlHelper();
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerByOrder", parameters1);
            return oTable;

        }

        /// <summary>
        /// 列出权限管理
        /// </summary>
        /// <returns></returns>
        public DataTable ListUserPowerMgt()
        {
            DataTable oTable = null;
            SqlHelper objSpHelp = new SqlHelper();
            // Takes no parameters, like UserPowers, and differs from it only in the procedure
            // name.
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerMgt");
            return oTable;
        }

    }
}
