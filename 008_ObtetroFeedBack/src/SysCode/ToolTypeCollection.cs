/*
 * Reads and writes tool type records through stored procedures, using the connection string named
 * MainBaseConn in the configuration for every call. Each method builds its own parameter array and
 * SqlHelper, so calls share no state and can run in any order. The lookup by ID maps the first
 * result row onto a ToolType, while the list methods return the procedure's DataTable unchanged.
 * Add, Update and PreDelete run through ExecuteDataTable and discard the table; Delete uses
 * ExecuteNonQuery.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Obtetro.FeedBack.HelperCode;
namespace Obtetro.FeedBack.SysCode
{
    /// <summary>
    /// 类 ToolTypeCollection 的摘要说明
    /// </summary>
    public class ToolTypeCollection
    {
        public ToolTypeCollection()
        {
        }
        /// <summary>
        /// 获取单个工具类型的信息
        /// </summary>
        public ToolType ToolType(int ToolTypeID)
        {
            ToolType oToolType = new ToolType();
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@ToolTypeID",SqlDbType.Int),  
                 
            };
            sqlparams[0].Value = ToolTypeID;

            SqlHelper ohelper = new SqlHelper();

            // If MainBaseConn is absent from the configuration, ConnectionStrings returns null and
            // reading ConnectionString throws NullReferenceException.
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetToolType", sqlparams);

            // An unknown ID throws a plain Exception with no message; when several rows come back
            // only the first is used.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                
                // These casts need non-null columns of the exact types: string, int and bit. A
                // DBNull or a different numeric type throws InvalidCastException. ToolTypeID is
                // set from the argument.
                oToolType.ToolTypeID = ToolTypeID;
                oToolType.ToolTypeName = (string)dt.Rows[0]["ToolTypeName"];
                oToolType.IsDel = (Int32)dt.Rows[0]["IsDel"];
                oToolType.ListOrder = (Int32)dt.Rows[0]["ListOrder"];
                oToolType.Icon = (Int32)dt.Rows[0]["Icon"];
                oToolType.IsShow = (bool)dt.Rows[0]["IsShow"];
             
                return oToolType;
            }

        }

        /// <summary>
        /// 添加工具类型
        /// </summary>
        /// <param name="oToolType"></param>
        public void Add(ref ToolType oToolType)
        {

            // The ref parameter is only read: its six fields, ToolTypeID included, become the
            // procedure's parameters, and nothing is written back to the object.
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@ToolTypeID",SqlDbType.Int),
		new SqlParameter("@ToolTypeName",SqlDbType.VarChar),
		new SqlParameter("@IsDel",SqlDbType.Int),
		new SqlParameter("@ListOrder",SqlDbType.Int),
		new SqlParameter("@Icon",SqlDbType.Int),
		new SqlParameter("@IsShow",SqlDbType.Bit),
			};

            // Indexes follow the array order above, so a new parameter must go in at the same
            // position in both places. The VarChar parameter has no size, so SqlClient sizes it
            // from the assigned name.
            sqlparams[0].Value = oToolType.ToolTypeID;
            sqlparams[1].Value = oToolType.ToolTypeName;
            sqlparams[2].Value = oToolType.IsDel;
            sqlparams[3].Value = oToolType.ListOrder;
            sqlparams[4].Value = oToolType.Icon;
            sqlparams[5].Value = oToolType.IsShow;

            SqlHelper ohelper = new SqlHelper();

            // The returned table is not used.
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddToolType", sqlparams);


        }

        /// <summary>
        /// 修改工具类型
        /// </summary>
        public void Update(ToolType oToolType)
        {

            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@ToolTypeID",SqlDbType.Int),
		new SqlParameter("@ToolTypeName",SqlDbType.VarChar),
		new SqlParameter("@IsDel",SqlDbType.Int),
		new SqlParameter("@ListOrder",SqlDbType.Int),
		new SqlParameter("@Icon",SqlDbType.Int),
		new SqlParameter("@IsShow",SqlDbType.Bit),
			};

            // Same six parameters in the same order as Add; only the procedure differs.
            sqlparams[0].Value = oToolType.ToolTypeID;
            sqlparams[1].Value = oToolType.ToolTypeName;
            sqlparams[2].Value = oToolType.IsDel;
            sqlparams[3].Value = oToolType.ListOrder;
            sqlparams[4].Value = oToolType.Icon;
            sqlparams[5].Value = oToolType.IsShow;

            SqlHelper ohelper = new SqlHelper();

            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdToolType", sqlparams);




        }

        /// <summary>
        /// Sends only the ID and, unlike the other writes, uses ExecuteNonQuery.
        /// </summary>
        public void Delete(int ToolTypeID)
        {
            SqlParameter[] sqlparams = new SqlParameter[] { 
        new SqlParameter("@ToolTypeID",SqlDbType.Int),
            };
            sqlparams[0].Value = ToolTypeID;
            SqlHelper ohelper = new SqlHelper();
            ohelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelToolType", sqlparams);
        }
       
        /// <summary>
        /// Only ToolTypeID and IsDel are read from the object, so the caller sets IsDel before
        /// calling.
        /// </summary>
        public void PreDelete(ToolType oToolType)
        {

            SqlParameter[] sqlparams = new SqlParameter[] { 
                new SqlParameter("@ToolTypeID",SqlDbType.Int),
                new SqlParameter("@IsDel",SqlDbType.Int)     
            };           
             sqlparams[0].Value = oToolType.ToolTypeID;
             sqlparams[1].Value = oToolType.IsDel;
             
             SqlHelper ohelper = new SqlHelper();
            DataTable dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelToolType", sqlparams);
        }

        /// <summary>
        /// Calls sp_ListToolType with no parameters and returns its table as is.
        /// </summary>
        public DataTable ToolTypes()
        {
            DataTable dt = null;

            SqlHelper ohelper = new SqlHelper();
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolType");

            return dt;


        }

        public DataTable ListToolTypeByOrder()
        {
            DataTable dt = null;
            // The array is empty, so the procedure gets no arguments, as in ToolTypes.
            SqlParameter[] sqlparams = new SqlParameter[] { 
              
            };
            SqlHelper ohelper = new SqlHelper();
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByOrder", sqlparams);

            return dt;
        }

        /// <summary>
        /// The single UserPowerID argument is all the filtering done here; the rows chosen depend
        /// on the procedure.
        /// </summary>
        public DataTable ListToolTypeByUserPowerID(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] sqlparams = new SqlParameter[] { 
               new SqlParameter("@UserPowerID",SqlDbType.Int)   
            };
            sqlparams[0].Value = UserPowerID;

            SqlHelper ohelper = new SqlHelper();
            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByUserPowerID", sqlparams);

            return dt;
        }


        /// <summary>
        /// Takes the same single argument as ListToolTypeByUserPowerID but calls
        /// sp_JoinToolTypeByUserPower.
        /// </summary>
        public DataTable JoinToolTypeByUserPower(int UserPowerID)
        {
            DataTable dt = null;

            SqlHelper ohelper = new SqlHelper();
            SqlParameter[] sqlparams = new SqlParameter[] { 
               new SqlParameter("@UserPowerID",SqlDbType.Int)   
            };
            sqlparams[0].Value = UserPowerID;


            dt = ohelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_JoinToolTypeByUserPower", sqlparams);


            return dt;
        }


    }
}
