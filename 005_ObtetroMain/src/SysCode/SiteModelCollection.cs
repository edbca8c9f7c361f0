/*
 * Reads and writes site model records in the database through stored procedures. Each method
 * builds its own SqlParameter array and a new SqlHelper on the "MainBaseConn" connection string,
 * so nothing is shared between calls. Besides fetching, adding, updating and hard-deleting a
 * record, it offers a separate call that only passes an IsDel value, single-field updates for list
 * order and the default flag, and two listing methods that return raw DataTables.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class SiteModelCollection
    {
        public SiteModelCollection()
        {

        }

        /// <summary>
        /// 获取单站点模型
        /// </summary>
        /// <param name="SiteModelID">站点模型ID</param>
        /// <returns>站点模型</returns>
        public SiteModel SiteModel(int SiteModelID)
        {
            // The ID is taken from the argument. ModelName, IsDefault, IsDel and ListOrder are
            // copied only from the first row. Any further rows are ignored.
            SiteModel oSiteModel = new SiteModel();

            // A single int parameter carries the requested ID to sp_GetSiteModel.
            SqlParameter[] myParas = new SqlParameter[1];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = SiteModelID;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable SiteModelTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteModel", myParas);
            // An unknown ID throws a plain Exception with no message; callers must catch it.
            if (SiteModelTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            oSiteModel.SiteModelID = SiteModelID;
            oSiteModel.ModelName = SiteModelTable.Rows[0]["ModelName"].ToString();
            // The casts need exact column types: IsDefault must come back as tinyint (byte), IsDel
            // and ListOrder as int; DBNull or another type throws InvalidCastException.
            oSiteModel.IsDefault = (byte)SiteModelTable.Rows[0]["IsDefault"];
            oSiteModel.IsDel = (int)SiteModelTable.Rows[0]["IsDel"];
            oSiteModel.ListOrder = (int)SiteModelTable.Rows[0]["ListOrder"];
            return oSiteModel;
        }


        /// <summary>
        /// 增加单站点模型
        /// </summary>
        /// <param name="oSiteModel">站点模型</param>
        public void Add(ref SiteModel oSiteModel)
        {
            // The ID is not sent; sp_AddSiteModel must return a row with a SiteModelID column
            // holding the new key.
            SqlParameter[] myParas = new SqlParameter[4];
            myParas[0] = new SqlParameter("@ModelName", SqlDbType.NVarChar);
            myParas[0].Value = oSiteModel.ModelName;
            myParas[1] = new SqlParameter("@IsDefault", SqlDbType.TinyInt);
            myParas[1].Value = oSiteModel.IsDefault;
            myParas[2] = new SqlParameter("@IsDel", SqlDbType.Int);
            myParas[2].Value = oSiteModel.IsDel;
            myParas[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            myParas[3].Value = oSiteModel.ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable SiteModelTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteModel", myParas);
            // int.Parse over ToString accepts any integral numeric column type; an empty result
            // throws IndexOutOfRangeException before the ID is written back.
            oSiteModel.SiteModelID = int.Parse(SiteModelTable.Rows[0]["SiteModelID"].ToString());
        }

        /// <summary>
        /// 更新单站点模型
        /// </summary>
        /// <param name="oSiteModel">单站点模型</param>
        public void Update(SiteModel oSiteModel)
        {
            // All five fields are sent, so every column is overwritten with the object's current
            // values.
            SqlParameter[] myParas = new SqlParameter[5];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = oSiteModel.SiteModelID;
            myParas[1] = new SqlParameter("@ModelName", SqlDbType.NVarChar);
            myParas[1].Value = oSiteModel.ModelName;
            myParas[2] = new SqlParameter("@IsDefault", SqlDbType.TinyInt);
            myParas[2].Value = oSiteModel.IsDefault;
            myParas[3] = new SqlParameter("@IsDel", SqlDbType.Int);
            myParas[3].Value = oSiteModel.IsDel;
            myParas[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            myParas[4].Value = oSiteModel.ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable SiteModelTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteModel", myParas);
        }


        /// <summary>
        /// 删除单站点模型
        /// </summary>
        /// <param name="SiteModelID">站点模型ID</param>
        public void Delete(int SiteModelID)
        {
            // Removes the record outright through ExecuteNonQuery, unlike PreDelete, which only
            // passes an IsDel value.
            SqlParameter[] myParas = new SqlParameter[1];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = SiteModelID;

            SqlHelper mySqlHelper = new SqlHelper();
            mySqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteModel", myParas);
        }


        /// <summary>
        /// 预备删除单站点模型
        /// </summary>
        /// <param name="oSiteModel">站点模型</param>
        public void PreDelete(SiteModel oSiteModel)
        {
            // Only SiteModelID and IsDel are read from the object; other fields are ignored, so
            // the caller sets IsDel before calling and that value is passed through unchanged.
            SqlParameter[] myParas = new SqlParameter[2];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = oSiteModel.SiteModelID;
            myParas[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            myParas[1].Value = oSiteModel.IsDel;

            SqlHelper mySqlHelper = new SqlHelper();
            // The result table is not read; only the procedure's effect matters.
            DataTable SiteModelTable = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelSiteModel", myParas);
        }


        /// <summary>
        /// 获取所有站点模型
        /// </summary>
        public DataTable SiteModels()
        {
            DataTable table = null;

            SqlHelper mySqlHelper = new SqlHelper();
            // Takes no parameters and returns every row the procedure yields.
            table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteModel");
            return table;
        }


        /// <summary>
        /// 更新站点模型顺序
        /// </summary>
        /// <param name="SiteModelID">站点模型ID</param>
        /// <param name="ListOrder">顺序数</param>
        public void UpdSiteModelOrd(int SiteModelID, int ListOrder)
        {
            // Changes one row's order; reordering a list needs one call per row, e.g. three calls
            // to rearrange three models.
            SqlParameter[] myParas = new SqlParameter[2];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = SiteModelID;
            myParas[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            myParas[1].Value = ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            // Any returned table is discarded.
            DataTable table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteModelOrd", myParas);
        }


        /// <summary>
        /// 获取所有站点模型顺序列表
        /// </summary>
        public DataTable ListSiteModelOrd()
        {
            DataTable table = null;

            SqlHelper mySqlHelper = new SqlHelper();
            // Returns the ordering list as a raw DataTable for the caller to bind.
            table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteModelOrd");
            return table;
        }


        /// <summary>
        /// 更新站点模型缺省设置
        /// </summary>
        /// <param name="SiteModelID">站点模型ID</param>
        /// <param name="IsDefault">0或1</param>
        public void UpdSiteModelDefault(int SiteModelID, byte IsDefault)
        {
            // IsDefault is documented as 0 or 1, but as a byte any value from 0 to 255 is accepted
            // and passed on unchecked.
            SqlParameter[] myParas = new SqlParameter[2];
            myParas[0] = new SqlParameter("@SiteModelID", SqlDbType.Int);
            myParas[0].Value = SiteModelID;
            myParas[1] = new SqlParameter("@IsDefault", SqlDbType.TinyInt);
            myParas[1].Value = IsDefault;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable table = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteModelDefault", myParas);

        }
    }
}
