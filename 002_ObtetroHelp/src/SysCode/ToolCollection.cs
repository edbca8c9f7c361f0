/*
 * Maps Tool rows in the MainBaseConn database to Tool objects and back through stored procedures:
 * single lookups by ID or by URL and item, insert, update, delete, a flag update, and several list
 * queries. Each method fills a positional SqlParameter array by index and passes it with a
 * procedure name to a new SqlHelper. The class keeps no state between calls. JoinToolByUserPower
 * is the only method that chains two procedures: it turns the tool IDs granted to a user power
 * into a comma-separated string for the second query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.SysCode
{
    public class ToolCollection
    {
        public ToolCollection()
        {
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        public Tool Tool(int ToolID)
        {
            Tool oTool = new Tool();
            //带参数ToolID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolID", SqlDbType.Int)
				};
            // Bound by position, so index 0 must stay the @ToolID declared above.
            parameters[0].Value = ToolID;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetTool", parameters);
            // A missing row raises a bare Exception with no message. Only the first row is read.
            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }
            // ToolID is set from the argument.
            oTool.ToolID = ToolID;
            oTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            // Direct (string) casts throw InvalidCastException on a DBNull ToolName or ToolUrl,
            // unlike the ToString reads used for HtmlCreat.
            oTool.ToolName = (string)dt.Rows[0]["ToolName"];
            oTool.ToolUrl = (string)dt.Rows[0]["ToolUrl"];
            oTool.IsDel = (int)dt.Rows[0]["IsDel"];
            oTool.ListOrder = (int)dt.Rows[0]["ListOrder"];
            // Icon must unbox as int, and IsShow must come back from a bit column to unbox as
            // bool.
            oTool.Icon = (int)dt.Rows[0]["Icon"];
            oTool.IsShow = (bool)dt.Rows[0]["IsShow"];

            return oTool;
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>
        public void Add(ref Tool oTool)
        {

            //带参数oTool的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@ToolTypeID", SqlDbType.Int),
					new SqlParameter("@ToolName", SqlDbType.VarChar),
					new SqlParameter("@ToolUrl", SqlDbType.VarChar),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@Icon",SqlDbType.Int),
					new SqlParameter("@IsShow",SqlDbType.Bit)
				   
				};
            // ToolID is sent along with the other values. Nothing is read back from the result, so
            // oTool.ToolID keeps whatever the caller set, unlike HtmlCreatCollection.Add.
            parameters[0].Value = oTool.ToolID;
            parameters[1].Value = oTool.ToolTypeID;
            parameters[2].Value = oTool.ToolName;
            parameters[3].Value = oTool.ToolUrl;
            parameters[4].Value = oTool.IsDel;
            parameters[5].Value = oTool.ListOrder;
            parameters[6].Value = oTool.Icon;
            parameters[7].Value = oTool.IsShow;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddTool", parameters);

        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void Update(Tool oTool)
        {

            //带参数oTool的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@ToolTypeID", SqlDbType.Int),
					new SqlParameter("@ToolName", SqlDbType.VarChar),
					new SqlParameter("@ToolUrl", SqlDbType.VarChar),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int),
                                        new SqlParameter("@Icon",SqlDbType.Int),
					new SqlParameter("@IsShow",SqlDbType.Bit)
				};
            // Same order and indexes as Add, with ToolID at index 0.
            parameters[0].Value = oTool.ToolID;
            parameters[1].Value = oTool.ToolTypeID;
            parameters[2].Value = oTool.ToolName;
            parameters[3].Value = oTool.ToolUrl;
            parameters[4].Value = oTool.IsDel;
            parameters[5].Value = oTool.ListOrder;
            parameters[6].Value = oTool.Icon;
            parameters[7].Value = oTool.IsShow;

            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdTool", parameters);

        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int ToolID)
        {

            //带参数ToolID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolID", SqlDbType.Int)
				};
            parameters[0].Value = ToolID;
            SqlHelper helper = new SqlHelper();
            // Uses ExecuteNonQuery because no result rows are read back.
            helper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelTool", parameters);

        }
        /// <summary>
        /// 是否删除Tool
        /// </summary>
        public void PreDelete(Tool oTool)
        {

            //带参数oTool的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
            // Only the ID and IsDel are sent, so the caller sets IsDel on the object first. The
            // other properties are ignored.
            parameters[0].Value = oTool.ToolID;
            parameters[1].Value = oTool.IsDel;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelTool", parameters);

        }
        /// <summary>
        /// 取记录Tools
        /// </summary>
        public DataTable Tools()
        {
            DataTable dt = null;

            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListTool");

            return dt;
        }
        /// <summary>
        /// 取记录ToolsByToolTypeID
        /// </summary>
        public DataTable ListToolByToolTypeID(int ToolTypeID)
        {
            DataTable dt = null;

            //带参数ToolTypeID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolTypeID", SqlDbType.Int)
				};
            parameters[0].Value = ToolTypeID;
            SqlHelper helper = new SqlHelper();
            // This method and ListToolByToolTypeIDListOrder differ only in the procedure called,
            // so their row order or filter comes from those procedures.
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeID", parameters);

            return dt;
        }
        /// <summary>
        /// 取记录ToolsByToolTypeID
        /// </summary>
        public DataTable ListToolByToolTypeIDListOrder(int ToolTypeID)
        {
            DataTable dt = null;

            //带参数ToolTypeID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolTypeID", SqlDbType.Int)
				};
            parameters[0].Value = ToolTypeID;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeIDListOrder", parameters);

            return dt;
        }

        public DataTable ListToolListOrder()
        {
            DataTable dt = null;

            // An empty array keeps the call on the same overload as the methods that take
            // arguments.
            SqlParameter[] parameters = 
				{
				};
           
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolListOrder", parameters);

            return dt;
        }
        /// <summary>
        /// 取记录JoinToolByUserPower
        /// </summary>
        public DataTable JoinToolByUserPower(int UserPowerID)
        {
            DataTable dt = null;

            //带参数UserPowerID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@UserPowerID", SqlDbType.Int)
				};
            parameters[0].Value = UserPowerID;
            SqlHelper helper = new SqlHelper();
            // First step: fetch the rows linking this user power to its tools. Only their ToolID
            // column is used.
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", parameters);

            // Collects the ToolID values into one comma-separated string for the second procedure.
            string ToolID = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // NULL IDs read as an empty string through ToString and are skipped, so they never
                // leave an empty entry such as ",," in the list.
                if (dt.Rows[i]["ToolID"].ToString() != "")
                {
                    ToolID = ToolID + dt.Rows[i]["ToolID"].ToString() + ",";
                }
            }
            // Removes the trailing comma. For rows 3, NULL and 7, the loop builds "3,7," and this
            // step yields "3,7". If no row has an ID, the string stays empty and is sent as an
            // empty string.
            if (ToolID.Length > 0)
            {
                ToolID = ToolID.Remove(ToolID.Length - 1, 1);
            }


            //带参数ToolID的SQL
            SqlParameter[] parameters2 = 
				{
					new SqlParameter("@ToolID", SqlDbType.VarChar)
				};
            parameters2[0].Value = ToolID;
            // The same helper is reused and dt is replaced, so only the rows from this second
            // procedure are returned.
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_JoinToolByUserPower", parameters2);

            return dt;
        }

        /// <summary>
        /// Looks up a tool by its URL within one web item and returns a Tool that holds only ToolID
        /// and ToolTypeID.
        /// </summary>
        public Tool GetToolByUrl(string ToolUrl, int WebItemID)
        {
            Tool oTool = new Tool();
            //带参数ToolUrl、WebItemID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@ToolUrl", SqlDbType.VarChar),
                    new SqlParameter("@WebItemID", SqlDbType.Int)
				};
            parameters[0].Value = ToolUrl;
            parameters[1].Value = WebItemID;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetToolByUrl", parameters);
            // An unmatched URL and item pair raises a bare Exception with no message.
            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }
            // Only these two fields are filled. The other properties keep the values a new Tool
            // starts with, so the result is not a full record.
            oTool.ToolID = (int)dt.Rows[0]["ToolID"];
            oTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            return oTool;
        }
    }
}
