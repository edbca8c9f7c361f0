/*
 * Reads and writes ModelPage records through stored procedures on MainBaseConn: a single fetch
 * copies one row into a new ModelPage, Add stores the generated ModelPageID back into the caller's
 * object, and UpdModelPageOrd passes a move request to the database, which does the reordering.
 * Each method uses a new SqlHelper and its own connection.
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
    public class ModelPageCollection
    {
        public ModelPageCollection()
        {
        }

        /// <summary>
        /// 取得一个单个实体
        /// </summary>
        public ModelPage ModelPage(int ModelPageID)
        {
            ModelPage oModelPage = new ModelPage();

            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ModelPageID", SqlDbType.Int);
            param[0].Value = ModelPageID;

            SqlHelper SqlHelperObj = new SqlHelper();
            DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetModelPage", param);
            if (myDataTable.Rows.Count == 0)
            {
                // Thrown with no message when sp_GetModelPage returns no row for the ID.
                throw new Exception();
            }
            oModelPage.ModelPageID = ModelPageID;
            // String columns go through ToString, which turns NULL into "", but ListOrder is
            // unboxed with a direct (int) cast, which throws InvalidCastException if the column is
            // NULL or not an int.
            oModelPage.PageName = myDataTable.Rows[0]["PageName"].ToString();
            oModelPage.PageInfo = myDataTable.Rows[0]["PageInfo"].ToString();
            oModelPage.ListOrder = (int)myDataTable.Rows[0]["ListOrder"];
            return oModelPage;
        }

        /// <summary>
        /// 增加一个新纪录SQL存储过程
        /// </summary>
        public void Add(ref ModelPage oModelPage)
        {
            // PageName is sent as VarChar while PageInfo is NVarChar; no ModelPageID parameter is
            // sent, and the new ID is read from the procedure's result below.
            SqlParameter[] param = new SqlParameter[3];
            param[0] = new SqlParameter("@PageName", SqlDbType.VarChar);
            param[0].Value = oModelPage.PageName;
            param[1] = new SqlParameter("@PageInfo", SqlDbType.NVarChar);
            param[1].Value = oModelPage.PageInfo;
            param[2] = new SqlParameter("@ListOrder", SqlDbType.Int);
            param[2].Value = oModelPage.ListOrder;
            SqlHelper SqlHelperObj = new SqlHelper();
            DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddModelPage", param);
            // Requires a first row with a ModelPageID column; the value is parsed from its string
            // form and written into the caller's object, and an empty result throws on Rows[0].
            oModelPage.ModelPageID = int.Parse(myDataTable.Rows[0]["ModelPageID"].ToString());
        }

        /// <summary>
        /// 执行修改操作
        /// </summary>
        public void Update(ModelPage oModelPage)
        {
            SqlParameter[] param = new SqlParameter[4];
            param[0] = new SqlParameter("@ModelPageID", SqlDbType.Int);
            param[0].Value = oModelPage.ModelPageID;
            param[1] = new SqlParameter("@PageName", SqlDbType.VarChar);
            param[1].Value = oModelPage.PageName;
            param[2] = new SqlParameter("@PageInfo", SqlDbType.NVarChar);
            param[2].Value = oModelPage.PageInfo;
            param[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            param[3].Value = oModelPage.ListOrder;
            SqlHelper SqlHelperObj = new SqlHelper();
            // The affected-row count is discarded, so an ID that matches no row raises no error.
            SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelPage", param);
        }

        /// <summary>
        /// 删除一个新纪录SQL存储过程
        /// </summary>
        public void Delete(int ModelPageID)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ModelPageID", SqlDbType.Int);
            param[0].Value = ModelPageID;
            SqlHelper SqlHelperObj = new SqlHelper();
            SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelModelPage", param);
        }

        /// <summary>
        /// 取得无参的集合，常用于Form的列表展示
        /// </summary>
        public DataTable ModelPages()
        {
            SqlHelper SqlHelperObj = new SqlHelper();
            // Lists every row sp_ListModelPage returns, in the order it returns them.
            return SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelPage");
        }

        /// <summary>
        /// 执行排序操作（ListOrder 为 1 上移、-1 下移）
        /// </summary>
        public void UpdModelPageOrd(int ModelPageID, int ListOrder)
        {
            SqlParameter[] param = new SqlParameter[2];
            param[0] = new SqlParameter("@ModelPageID", SqlDbType.Int);
            param[0].Value = ModelPageID;
            param[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            param[1].Value = ListOrder;
            SqlHelper SqlHelperObj = new SqlHelper();
            // ListOrder is forwarded unchanged; for example UpdModelPageOrd(7, -1) sends
            // @ModelPageID = 7 and @ListOrder = -1, and what the value means is decided by
            // sp_UpdModelPageOrd.
            SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelPageOrd", param);
        }
    }
}
