/*
 * Reads and writes site model style records in the database through stored procedures. Every
 * method builds a SqlParameter array, creates a fresh SqlHelper and runs against the
 * "MainBaseConn" connection string from configuration, so no state is kept between calls. Fetching
 * one style returns a filled ModelStyle or throws; adding one writes the new ID back into the
 * passed object; update and delete return nothing; the two list methods hand back raw DataTables
 * for the caller to bind or scan.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class ModelStyleCollection
    {
        public ModelStyleCollection()
        {

        }

        /// <summary>
        /// 获取单站点模型表中间类
        /// </summary>
        /// <param name="ModelStyleID">站点模型ID</param>
        /// <returns>站点模型</returns>
        public ModelStyle ModelStyle(int ModelStyleID)
        {
            // The ID is copied from the argument rather than from the returned row.
            ModelStyle oModelStyle = new ModelStyle();
            oModelStyle.ModelStyleID = ModelStyleID;

            SqlParameter[] myParas = new SqlParameter[1];
            myParas[0] = new SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParas[0].Value = ModelStyleID;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable ModelStyleTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetModelStyle", myParas);
            // An unknown ID throws a plain Exception with no message, so callers must catch it to
            // handle missing records.
            if (ModelStyleTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            // The casts need exact column types: WebItemID must come back as int and StyleNo as
            // tinyint (byte); a DBNull or any other type throws InvalidCastException.
            oModelStyle.WebItemID = (int)ModelStyleTable.Rows[0]["WebItemID"];
            oModelStyle.StyleNo = (byte)ModelStyleTable.Rows[0]["StyleNo"];
            // ToString keeps these text columns safe against DBNull, which becomes an empty
            // string.
            oModelStyle.StyleCode = ModelStyleTable.Rows[0]["StyleCode"].ToString();
            oModelStyle.TableColumn = ModelStyleTable.Rows[0]["TableColumn"].ToString();
            return oModelStyle;
        }


        /// <summary>
        /// 增加单站点模型表中间类
        /// </summary>
        /// <param name="oModelStyle">站点模型</param>
        public void Add(ref ModelStyle oModelStyle)
        {
            SqlParameter[] myParas = new SqlParameter[4];
            myParas[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            myParas[0].Value = oModelStyle.WebItemID;
            myParas[1] = new SqlParameter("@StyleNo", SqlDbType.TinyInt);
            myParas[1].Value = oModelStyle.StyleNo;
            // No size is given, so the parameter length is taken from the string value at
            // execution time.
            myParas[2] = new SqlParameter("@StyleCode", SqlDbType.VarChar);
            myParas[2].Value = oModelStyle.StyleCode;
            myParas[3] = new SqlParameter("@TableColumn", SqlDbType.VarChar);
            myParas[3].Value = oModelStyle.TableColumn;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable ModelStyleTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddModelStyle", myParas);
            // Going through ToString and int.Parse accepts any numeric column with an integral
            // value, e.g. 42; an empty result table throws IndexOutOfRangeException here.
            oModelStyle.ModelStyleID = int.Parse(ModelStyleTable.Rows[0]["ModelStyleID"].ToString());
        }

        /// <summary>
        /// 更新单站点模型表中间类
        /// </summary>
        /// <param name="oModelStyle">单站点模型表中间类</param>
        public void Update(ModelStyle oModelStyle)
        {
            // Sends all five fields, so every column is overwritten with the object's current
            // values, including null strings.
            SqlParameter[] myParas = new SqlParameter[5];
            myParas[0] = new SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParas[0].Value = oModelStyle.ModelStyleID;
            myParas[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
            myParas[1].Value = oModelStyle.WebItemID;
            myParas[2] = new SqlParameter("@StyleNo", SqlDbType.TinyInt);
            myParas[2].Value = oModelStyle.StyleNo;
            myParas[3] = new SqlParameter("@StyleCode", SqlDbType.VarChar);
            myParas[3].Value = oModelStyle.StyleCode;
            myParas[4] = new SqlParameter("@TableColumn", SqlDbType.VarChar);
            myParas[4].Value = oModelStyle.TableColumn;

            SqlHelper mySqlHelper = new SqlHelper();
            // The returned table is not read; only the stored procedure's side effect matters.
            DataTable ModelStyleTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelStyle", myParas);
        }


        /// <summary>
        /// 删除单站点模型表中间类
        /// </summary>
        /// <param name="ModelStyleID">站点模型ID</param>
        public void Delete(int ModelStyleID)
        {
            // Runs through ExecuteNonQuery, so no result rows are expected.
            SqlParameter[] myParas = new SqlParameter[1];
            myParas[0] = new SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParas[0].Value = ModelStyleID;

            SqlHelper mySqlHelper = new SqlHelper();
            mySqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelModelStyle", myParas);
        }

        /// <summary>
        /// 获取所有站点模型表中间类
        /// </summary>
        public DataTable ModelStyles()
        {
            DataTable table = null;

            SqlHelper mySqlHelper = new SqlHelper();
            // Takes no parameters and returns every style row from the procedure.
            table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyle");
            return table;
        }

        /// <summary>
        /// 按系统模型获取相关列表
        /// </summary>
        /// <param name="WebItemID">网站模型ID</param>
        public DataTable ListModelStyleByItem(int WebItemID)
        {
            // Returns the styles for one WebItemID; an unknown ID yields whatever the procedure
            // returns, normally an empty table.
            DataTable table = null;

            SqlParameter[] myParas = new SqlParameter[1];
            myParas[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
            myParas[0].Value = WebItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItem", myParas);
            return table;
        }
    }
}
