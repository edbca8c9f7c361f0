/*
 * Reads and writes UserPowerTool records through stored procedures on the MainBaseConn database.
 * Every method builds its SqlParameter array, creates a fresh SqlHelper and runs one procedure, so
 * nothing is shared between calls. Add reports the new key by writing it into the object it is
 * given, and Update uses that key to find the row. A missing row is treated differently by the two
 * lookups: the lookup by ID returns an unfilled object, while the lookup by power and tool type
 * throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data;
using System.Data.SqlClient;


using System.Configuration;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class UserPowerToolCollection
    {
        public UserPowerToolCollection()
        {
        }
   
        /// <summary>
        /// Unlike the WebInfo lookup, a missing ID returns an empty object instead of throwing.
        /// Only UserPowerID, ToolID and ToolTypeID are filled from the row; UserPowerToolID is set
        /// from the argument.
        /// </summary>
        public UserPowerTool UserPowerTool(int UserPowerToolID)
        {
		    // When the procedure returns no row, this object comes back with no value assigned
		    // here, not even the requested ID, because that ID is copied only in the else branch.
		    UserPowerTool oUserPowerTool=new UserPowerTool();
		    SqlParameter[] prams = new SqlParameter[1];
		    prams[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
		    prams[0].Value = UserPowerToolID;
		    SqlHelper SHelper = new SqlHelper();
		    DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerTool", prams);
		    if(dt.Rows.Count==0){			    
		    }	
		    else
		    {
		    oUserPowerTool.UserPowerToolID=UserPowerToolID;
		    // These direct casts throw InvalidCastException if a column holds DBNull or a
		    // different type, for example a bigint UserPowerID.
		    oUserPowerTool.UserPowerID=(int)dt.Rows[0]["UserPowerID"];
		    oUserPowerTool.ToolID=(string)dt.Rows[0]["ToolID"];
		    oUserPowerTool.ToolTypeID=(int)dt.Rows[0]["ToolTypeID"];
		    }

            return oUserPowerTool;
        }
   
        /// <summary>
        /// On success, the key generated by sp_AddUserPowerTool is written into
        /// oUserPowerTool.UserPowerToolID, so the caller reads the new ID from its own object.
        /// </summary>
        public void Add(ref UserPowerTool oUserPowerTool)
        {
            SqlParameter[] prams = new SqlParameter[3];
                      prams[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
                      prams[0].Value = oUserPowerTool.UserPowerID;
                      prams[1] = new SqlParameter("@ToolID", SqlDbType.VarChar);
                      prams[1].Value = oUserPowerTool.ToolID;
                      prams[2] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
                      prams[2].Value = oUserPowerTool.ToolTypeID;
 
            SqlHelper SHelper = new SqlHelper();
            DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserPowerTool", prams);
           // Expects the procedure to return a row with a UserPowerToolID column; an empty result
           // throws IndexOutOfRangeException. Parsing through ToString accepts any integer column
           // type whose value fits in an int.
           oUserPowerTool.UserPowerToolID = int.Parse(dt.Rows[0]["UserPowerToolID"].ToString());
        }
   
        public void Update(UserPowerTool oUserPowerTool)
        {
		// The ID comes first to pick the row, and the other three values replace the stored ones.
		// SqlClient binds stored-procedure parameters by name, so their order here does not
		// matter.
		SqlParameter[] prams = new SqlParameter[4];	
		 prams[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
		 prams[0].Value=oUserPowerTool.UserPowerToolID;
		
		 prams[1] = new SqlParameter("@UserPowerID",SqlDbType.Int);
		 prams[1].Value=oUserPowerTool.UserPowerID;
		 prams[2] = new SqlParameter("@ToolID",SqlDbType.VarChar);
		 prams[2].Value=oUserPowerTool.ToolID;
		 prams[3] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
		 prams[3].Value=oUserPowerTool.ToolTypeID;
 
		SqlHelper SHelper = new SqlHelper();
        DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserPowerTool", prams);
        }
   
        public void Delete(int UserPowerToolID)
        {
		    SqlParameter[] prams = new SqlParameter[1];
		    prams[0] = new SqlParameter("@UserPowerToolID",SqlDbType.Int);
		    prams[0].Value = UserPowerToolID;
		    SqlHelper SHelper = new SqlHelper();
		    // A nonexistent ID raises no error here, since the affected-row count is not examined.
		    SHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserPowerTool", prams);
        }
        /// <summary>
        /// 得到所有权限工具
        /// </summary>
        public DataTable UserPowerTools()
        {
            DataTable DT = null;

            SqlHelper SHelper = new SqlHelper();
            DT = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerTool");
            return DT;
        }
       /// <summary>
        /// 返回工具
       /// </summary>
       /// <returns></returns>
        public UserPowerTool GetUserPowerToolByUserPower(int UserPowerID,int ToolTypeID)
        {
            UserPowerTool oUserPowerTool = new UserPowerTool();
            SqlParameter[] prams = new SqlParameter[2];
            prams[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            prams[0].Value = UserPowerID;
            prams[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            prams[1].Value = ToolTypeID;
            SqlHelper SHelper = new SqlHelper();
            DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserPowerToolByUserPower", prams);
            // When no pair matches, a bare Exception with no message is raised, so callers must
            // catch it to treat a missing tool as a normal case.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                // Only the key and ToolID are filled. UserPowerID and ToolTypeID are not copied
                // from the arguments, so the returned object does not carry them.
                oUserPowerTool.UserPowerToolID = (int)dt.Rows[0]["UserPowerToolID"];
                oUserPowerTool.ToolID = (string)dt.Rows[0]["ToolID"];
             
            }

            return oUserPowerTool;
        }
        
       /// <summary>
        /// 按权限列工具
       /// </summary>
       /// <returns></returns>
        public DataTable ListUserPowerToolByUserPower(int UserPowerID)
        {
            DataTable DT = null;
            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            prams[0].Value = UserPowerID;
            SqlHelper SHelper = new SqlHelper();
            // Returns every row the procedure yields for the power, possibly none. Unlike
            // GetUserPowerToolByUserPower, an empty result is not an error here.
            DT = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", prams);
            return DT;
        }    
    }
}
