/*
 * Reads and writes tool records through stored procedures on the MainBaseConn connection,
 * following the same pattern as SiteMenuCollection: a SqlParameter array filled by index, a new
 * SqlHelper, and one named procedure per operation. Tool and GetToolByUrl build a Tool from the
 * first result row and throw when no row comes back, while the list methods return the procedure's
 * DataTable unchanged. JoinToolByUserPower is the only two-step path: it collects ToolIDs from one
 * procedure into a comma-separated string and passes that string to a second procedure. Nothing
 * here is cached, so each call reaches the database.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
    /// <summary>
    /// 工具集 的摘要说明
    /// </summary>
    public class ToolCollection
    {
        /// <summary>
        /// 工具集
        /// </summary>
        public ToolCollection()
        {
        }

        /// <summary>
        /// 获取一条工具记录
        /// </summary>
        public Tool Tool(int ToolID)
        {
            // ToolID is set on the returned object from the requested ID.
            Tool oTool =new Tool();
            oTool.ToolID = ToolID;

            System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.Int)										 
											};
            arrParams[0].Value = ToolID;

            SqlHelper oSqlHelper = new SqlHelper();
            //执行获取记录的存储过程sp_GetTool
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetTool", arrParams);
            //是否存在记录，不存在，抛出一异常
            if (odtTemp.Rows.Count == 0)
            {
                // Thrown with no message or specific type, so a caller probing an ID that may not
                // exist has to catch Exception.
                throw new Exception();
            }
            // Unboxing casts need exact runtime types: int columns must arrive as Int32, and a
            // DBNull in any of these columns throws InvalidCastException.
            oTool.ToolTypeID = (Int32)odtTemp.Rows[0]["ToolTypeID"];
            // A (string) cast, unlike ToString, does not turn DBNull into text, so a null ToolName
            // or ToolUrl throws InvalidCastException instead of yielding an empty string.
            oTool.ToolName = (string)odtTemp.Rows[0]["ToolName"];
            oTool.ToolUrl = (string)odtTemp.Rows[0]["ToolUrl"];
            oTool.IsDel = (Int32)odtTemp.Rows[0]["IsDel"];
            oTool.ListOrder = (Int32)odtTemp.Rows[0]["ListOrder"];
            oTool.Icon = (Int32)odtTemp.Rows[0]["Icon"];
            // IsShow is read as bool, matching the Bit type used for @IsShow in Add and Update.
            oTool.IsShow = (bool)odtTemp.Rows[0]["IsShow"];
            return oTool;
        }

        /// <summary>
        /// 添加工具
        /// </summary>
        public void Add(ref Tool oTool)
        {
            // Unlike SiteMenuCollection.Add, @ToolID is sent as an input, and its value is
            // whatever the caller has set on oTool.
            System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ToolName",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@ToolUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@Icon",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@IsShow",System.Data.SqlDbType.Bit)
										 };
            arrParams[0].Value = oTool.ToolID;
            arrParams[1].Value = oTool.ToolTypeID;
            arrParams[2].Value = oTool.ToolName;
            arrParams[3].Value = oTool.ToolUrl;
            arrParams[4].Value = oTool.IsDel;
            arrParams[5].Value = oTool.ListOrder;
            arrParams[6].Value = oTool.Icon;
            arrParams[7].Value = oTool.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            // The result is not read, so oTool leaves this method unchanged even though it is
            // passed by ref, and no ID produced by sp_AddTool reaches the caller.
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddTool", arrParams);

        }

        /// <summary>
        /// 更新工具记录
        /// </summary>
        public void Update(Tool oTool)
        {
            // Same eight parameters as Add, in the same order and with the same index assignments;
            // only the procedure name differs.
            System.Data.SqlClient.SqlParameter[] arrParams ={
			new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ToolName",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@ToolUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@ListOrder",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@Icon",System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@IsShow",System.Data.SqlDbType.Bit)
										 };
            arrParams[0].Value = oTool.ToolID;
            arrParams[1].Value = oTool.ToolTypeID;
            arrParams[2].Value = oTool.ToolName;
            arrParams[3].Value = oTool.ToolUrl;
            arrParams[4].Value = oTool.IsDel;
            arrParams[5].Value = oTool.ListOrder;
            arrParams[6].Value = oTool.Icon;
            arrParams[7].Value = oTool.IsShow;
            SqlHelper oSqlHelper = new SqlHelper();
            // The returned table is discarded; the call is made for its effect on the database.
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdTool", arrParams);

        }

        /// <summary>
        /// 删除一条工具记录
        /// </summary>
        public void Delete(int ToolID)
        {
            System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.Int)
										 };
            arrParams[0].Value = ToolID;

            SqlHelper oSqlHelper = new SqlHelper();
            // ExecuteNonQuery is used because nothing is read back, and ToolID is the only value
            // sent.
            oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelTool", arrParams);
        }
        /// <summary>
        /// 删除、还原 工具记录
        /// </summary>
        public void PreDelete(Tool oTool)
        {
            // Only ToolID and IsDel are read from oTool; the effect of the IsDel value is decided
            // inside sp_PreDelTool.
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.Int),
									new System.Data.SqlClient.SqlParameter("@IsDel",System.Data.SqlDbType.Int)
								 };
            arrParams[0].Value = oTool.ToolID;
            arrParams[1].Value = oTool.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_PreDelTool", arrParams);
        }

        /// <summary>
        /// 获取工具记录集
        /// </summary>
        public System.Data.DataTable Tools()
        {
            System.Data.DataTable odtTemp = null;

            SqlHelper oSqlHelper = new SqlHelper();
            // Uses the overload without a parameter array, and the table from sp_ListTool is
            // returned unchanged.
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListTool");
            return odtTemp;
        }
        /// <summary>
        /// 列出 某 工具 记录
        /// </summary>
        public System.Data.DataTable ListToolByToolTypeID(int ToolTypeID)
        {
            System.Data.DataTable odtTemp = null;
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int)
								 };
            arrParams[0].Value = ToolTypeID;

            SqlHelper oSqlHelper = new SqlHelper();
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolByToolTypeID", arrParams);
            return odtTemp;
        }
        /// <summary>
        /// 列出 某 工具 记录 根据 ListOrder
        /// </summary>
        public System.Data.DataTable ListToolByToolTypeIDListOrder(int ToolTypeID)
        {
            System.Data.DataTable odtTemp = null;
            System.Data.SqlClient.SqlParameter[] arrParams ={
									new System.Data.SqlClient.SqlParameter("@ToolTypeID",System.Data.SqlDbType.Int)
								 };
            arrParams[0].Value = ToolTypeID;

            SqlHelper oSqlHelper = new SqlHelper();
            // Takes the same single @ToolTypeID input as ListToolByToolTypeID and differs only in
            // the procedure it calls.
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolByToolTypeIDListOrder", arrParams);
            return odtTemp;
        }
        /// <summary>
        /// 列出 所有 工具 记录 根据 ListOrder
        /// </summary>
        public System.Data.DataTable ListToolListOrder()
        {
            System.Data.DataTable odtTemp = null;

            // An empty parameter array is passed instead of using the overload without one, so
            // sp_ListToolListOrder is given no arguments.
            System.Data.SqlClient.SqlParameter[] arrParams ={
                                 };

            SqlHelper oSqlHelper = new SqlHelper();
            odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListToolListOrder", arrParams);
            return odtTemp;
        }

        /// <summary>
        /// 获取用户权限工具
        /// </summary>
        public System.Data.DataTable JoinToolByUserPower(int UserPowerID)
        {
            System.Data.DataTable odtTemp = null;

                System.Data.SqlClient.SqlParameter[] arrParams ={
                    new System.Data.SqlClient.SqlParameter("@UserPowerID",System.Data.SqlDbType.Int)
								 };
                arrParams[0].Value = UserPowerID;

                SqlHelper oSqlHelper = new SqlHelper();
                // Step one fetches the rows linking this UserPowerID to tools, and only their
                // ToolID column is used below.
                odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower", arrParams);
                string ToolIDs = "";
                // Builds a comma-separated list of ToolIDs, skipping rows whose ToolID is DBNull
                // or empty, since ToString gives an empty string for DBNull. Rows with ToolIDs 3,
                // DBNull and 7 give "3,7,".
                for (int i = 0; i < odtTemp.Rows.Count ; i++)
                {
                    if (odtTemp.Rows[i]["ToolID"].ToString()!="")
                    {
                        ToolIDs = ToolIDs + odtTemp.Rows[i]["ToolID"].ToString() + ",";
                    }
                }
                // Strips the trailing comma, so "3,7," becomes "3,7". The length check keeps
                // Remove from being called with index -1 when no ToolID was added, which would
                // throw.
                if (ToolIDs.Length > 0)
                {
                    ToolIDs = ToolIDs.Remove(ToolIDs.Length - 1, 1);
                }
                // Step two sends the whole list as one VarChar value rather than one parameter per
                // ID. When no ToolID was found, the string sent is empty.
                System.Data.SqlClient.SqlParameter[] arrParams1 ={
									new System.Data.SqlClient.SqlParameter("@ToolID",System.Data.SqlDbType.VarChar)
								 };
                arrParams1[0].Value = ToolIDs;

                // The same SqlHelper instance serves both calls, and odtTemp is overwritten, so
                // only the second procedure's result is returned.
                odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_JoinToolByUserPower", arrParams1);


            return odtTemp;
        }

        /// <summary>
        /// 获取一条工具记录 By ToolUrl and WebItemID
        /// </summary>
        public Tool GetToolByUrl(string ToolUrl, int WebItemID)
        {
            // Unlike Tool(), no ID is known up front, so ToolID is filled from the result row
            // instead.
            Tool oTool = new Tool();

            System.Data.SqlClient.SqlParameter[] arrParams ={
            new System.Data.SqlClient.SqlParameter("@ToolUrl",System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("@WebItemID",System.Data.SqlDbType.Int)
											};
            // Both values are inputs of sp_GetToolByUrl, and the lookup needs the pair together.
            arrParams[0].Value = ToolUrl;
            arrParams[1].Value = WebItemID;
            SqlHelper oSqlHelper = new SqlHelper();
            //执行获取记录的存储过程sp_GetToolByUrl
            System.Data.DataTable odtTemp = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetToolByUrl", arrParams);
            //是否存在记录，不存在，抛出一异常
            if (odtTemp.Rows.Count == 0)
            {
                throw new Exception();
            }
            // Only ToolID and ToolTypeID are filled. ToolName, ToolUrl, IsDel and the other
            // properties keep whatever a new Tool holds, so this object is not a full record like
            // the one Tool() returns.
            oTool.ToolID = (Int32)odtTemp.Rows[0]["ToolID"];
            oTool.ToolTypeID = (Int32)odtTemp.Rows[0]["ToolTypeID"];
            return oTool;
        }
    }
}
