/*
 * Maps Tool records to stored procedures on the MainBaseConn database. Single-row reads build a
 * new Tool from the first result row and throw when there is none; writes send every Tool field as
 * a parameter; list methods return the procedure's DataTable unchanged. JoinToolByUserPower chains
 * two procedures, turning the first result into a comma-separated ID list for the second. Every
 * call creates its own SqlHelper and so its own connections.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    /// <summary>
    /// ToolCollection 的摘要说明
    /// </summary>
    public class ToolCollection
    {
        public ToolCollection()
        {
        }
          /// <summary>
        /// 按主键得到实体类
        /// </summary>
        /// <param name="ToolID">编号ID</param>
        /// <returns></returns>
        public Tool Tool(int ToolID)
        {
            Tool item = new Tool();

            SqlParameter[] Parameters = new SqlParameter[1];

            Parameters[0] = new SqlParameter("@ToolID", SqlDbType.Int);
            Parameters[0].Value = ToolID;

            SqlHelper sh = new SqlHelper();
            DataTable dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_GetTool",
                Parameters
            );
            // A missing ToolID surfaces as a bare Exception with no message.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            item.ToolID = ToolID;
            // Columns are unboxed with direct casts, so each must hold exactly that type: a NULL
            // in any of them throws InvalidCastException, and IsShow must come back as a bit
            // column to cast to bool.
            item.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            item.ToolName = (string)dt.Rows[0]["ToolName"];
            item.ToolUrl = (string)dt.Rows[0]["ToolUrl"];
            item.IsDel = (int)dt.Rows[0]["IsDel"];
            item.ListOrder = (int)dt.Rows[0]["ListOrder"];
            item.Icon = (int)dt.Rows[0]["Icon"];
            item.IsShow = (bool)dt.Rows[0]["IsShow"];
            return item;
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="oTool">实体类</param>
        public void Add(ref Tool oTool)
        {
            SqlParameter[] Parameters = new SqlParameter[8];

            // ToolID is sent from the caller's object and nothing is read back from sp_AddTool's
            // result, so unlike IconCollection.Add the ref argument leaves oTool unchanged.
            Parameters[0] = new SqlParameter("@ToolID", SqlDbType.Int);
            Parameters[0].Value = oTool.ToolID;
            Parameters[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            Parameters[1].Value = oTool.ToolTypeID;
            // ToolName and ToolUrl are sent as VarChar; a null string is turned into DBNull by
            // SqlHelper.CreateCommand.
            Parameters[2] = new SqlParameter("@ToolName", SqlDbType.VarChar);
            Parameters[2].Value = oTool.ToolName;
            Parameters[3] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
            Parameters[3].Value = oTool.ToolUrl;
            Parameters[4] = new SqlParameter("@IsDel", SqlDbType.Int);
            Parameters[4].Value = oTool.IsDel;
            Parameters[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
            Parameters[5].Value = oTool.ListOrder;
            Parameters[6] = new SqlParameter("@Icon", SqlDbType.Int);
            Parameters[6].Value = oTool.Icon;
            // IsShow goes out as Bit, matching the bool cast used when Tool(int) reads it back.
            Parameters[7] = new SqlParameter("@IsShow", SqlDbType.Bit);
            Parameters[7].Value = oTool.IsShow;

            SqlHelper sh = new SqlHelper();
            DataTable dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_AddTool", Parameters
                );
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="oTool">实体类</param>
        public void Update(Tool oTool)
        {
            SqlParameter[] Parameters = new SqlParameter[8];

            Parameters[0] = new SqlParameter("@ToolID", SqlDbType.Int);
            Parameters[0].Value = oTool.ToolID;
            Parameters[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            Parameters[1].Value = oTool.ToolTypeID;
            Parameters[2] = new SqlParameter("@ToolName", SqlDbType.VarChar);
            Parameters[2].Value = oTool.ToolName;
            Parameters[3] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
            Parameters[3].Value = oTool.ToolUrl;
            Parameters[4] = new SqlParameter("@IsDel", SqlDbType.Int);
            Parameters[4].Value = oTool.IsDel;
            Parameters[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
            Parameters[5].Value = oTool.ListOrder;
            Parameters[6] = new SqlParameter("@Icon", SqlDbType.Int);
            Parameters[6].Value = oTool.Icon;
            Parameters[7] = new SqlParameter("@IsShow", SqlDbType.Bit);
            Parameters[7].Value = oTool.IsShow;

            SqlHelper sh = new SqlHelper();
            // Runs through ExecuteDataTable, not ExecuteNonQuery, so no affected-row count is
            // available and any rows sp_UpdTool returns are discarded.
            DataTable dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_UpdTool", Parameters
                );
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="ToolID">编号ID</param>
        public void Delete(int ToolID)
        {
            SqlParameter[] Parameters = new SqlParameter[1];

            Parameters[0] = new SqlParameter("@ToolID", SqlDbType.Int);
            Parameters[0].Value = ToolID;

            SqlHelper sh = new SqlHelper();
            // Removes the row by ID through sp_DelTool, unlike PreDelete, which only sends a flag
            // value.
            sh.ExecuteNonQuery(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_DelTool", Parameters
                );
        }
        /// <summary>
        /// 标记删除记录
        /// </summary>
        /// <param name="oTool">实体类</param>
        public void PreDelete(Tool oTool)
        {
            // Only ToolID and IsDel are sent; the caller sets IsDel to the flag it wants stored.
            // For example ToolID 12 with IsDel 1 calls sp_PreDelTool with @ToolID = 12 and @IsDel
            // = 1, and every other field of oTool is ignored.
            SqlParameter[] Parameters = new SqlParameter[2];

              Parameters[0] = new SqlParameter("@ToolID", SqlDbType.Int);
              Parameters[0].Value = oTool.ToolID;
              Parameters[1] = new SqlParameter("@IsDel", SqlDbType.Int);
              Parameters[1].Value = oTool.IsDel;

            SqlHelper sh = new SqlHelper();
            DataTable dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_PreDelTool", Parameters
                );
        }
        /// <summary>
        /// 全部
        /// </summary>
        public DataTable Tools()//获取工具
        {
            DataTable dt =null;
            SqlHelper sh = new SqlHelper();
            // Returns the full sp_ListTool result without parameters or filtering.
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListTool"
                );

            return dt;
        }






        /// <summary>
        /// 根据工具类型工具状态获取工具,排序
        /// </summary>
        public DataTable ListToolByToolTypeID(int ToolTypeID)//获取工具
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parameters[0].Value = ToolTypeID;

            SqlHelper sh = new SqlHelper();
            // Differs from ListToolByToolTypeIDListOrder only in the procedure it calls; any
            // ordering comes from sp_ListToolByToolTypeID.
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListToolByToolTypeID",
                parameters
                );

            return dt;
        }
        /// <summary>
        /// 根据工具类型工具状态获取工具,排序
        /// </summary>
        public DataTable ListToolByToolTypeIDListOrder(int ToolTypeID)//获取工具
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parameters[0].Value = ToolTypeID;

            SqlHelper sh = new SqlHelper();
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListToolByToolTypeIDListOrder",
                parameters
                );

            return dt;
        }

        public DataTable ListToolListOrder()//获取工具
        {
            DataTable dt = null;
            // An empty array adds no parameters in CreateCommand, so this behaves like the
            // overload without parameters.
            SqlParameter[] parameters = new SqlParameter[0];

            SqlHelper sh = new SqlHelper();
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListToolListOrder",
                parameters
                );

            return dt;
        }

        public DataTable JoinToolByUserPower(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[0].Value = UserPowerID;

            SqlHelper sh = new SqlHelper();
            // First round trip: fetch the tool rows linked to this UserPowerID.
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_ListUserPowerToolByUserPower",
                parameters
                );
            String str = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // ToString turns NULL into "", so rows with no ToolID are skipped. For example
                // ToolIDs 3, NULL and 8 build "3,8,", and the trailing comma is then removed to
                // give "3,8".
                if (dt.Rows[i]["ToolID"].ToString() != "")
                {
                    str += dt.Rows[i]["ToolID"].ToString() + ",";
                }
            }
            // When no ToolID was found the string stays empty and "" is sent, not NULL, because
            // only a null Value is turned into DBNull.
            if (str.Length > 0)
            {
                str = str.Remove(str.Length - 1, 1);
            }
            // A fresh parameter array is needed: a SqlParameter already added to the first command
            // cannot be added to a second one.
            SqlParameter[] parameters2 = new SqlParameter[1];
            parameters2[0] = new SqlParameter("@ToolID", SqlDbType.VarChar);
            parameters2[0].Value = str;

            // Second round trip on a new connection, reusing the same SqlHelper;
            // sp_JoinToolByUserPower receives the whole ID list as one VarChar value and its
            // result replaces dt.
            dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure,
                "sp_JoinToolByUserPower",
                parameters2
                );
            return dt;
        }

        public Tool GetToolByUrl(String ToolUrl,int WebItemID)
        {
            Tool item = new Tool();

            SqlParameter[] Parameters = new SqlParameter[2];
            Parameters[0] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
            Parameters[0].Value = ToolUrl;

            Parameters[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
            // The URL and WebItemID are both passed to sp_GetToolByUrl; a null ToolUrl is sent as
            // SQL NULL.
            Parameters[1].Value = WebItemID;

            SqlHelper sh = new SqlHelper();
            DataTable dt = sh.ExecuteDataTable(
                ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_GetToolByUrl", Parameters
            );
            if (dt.Rows.Count == 0)
            {
                // No matching row surfaces as a bare Exception.
                throw new Exception();
            }
            // Only ToolID and ToolTypeID are filled; every other property keeps whatever a new
            // Tool starts with, so callers needing name, URL or flags must call Tool(int) with
            // this ToolID.
            item.ToolID =(int)dt.Rows[0]["ToolID"];
            item.ToolTypeID =(int)dt.Rows[0]["ToolTypeID"];
            return item;
        }
    }
}
