/*
 * Reads and writes HR position records through stored procedures on the "MainBaseConn" connection.
 * Each data method builds a typed SqlParameter array, creates a new SqlHelper and runs one
 * procedure. Reads either map a single row into an HRPosition object or return the procedure's
 * DataTable unchanged for binding. Writes copy an HRPosition's properties into parameters in the
 * order the procedure declares them. Nothing is kept between calls, so the methods can be called
 * in any order; Add is the only one that writes a value back to the caller, the new HRPositionID.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.SysCode;

namespace Obtetro.Hire.App_Code
{
    public class HRPositionCollection
    {
        public HRPositionCollection()
        {
        }
        //根据id获取表单
        public HRPosition HRPosition(Int32 HRPositionID)
        {
            // The object is created first but filled only after the query has confirmed a row
            // exists.
            HRPosition oHRPosition = new HRPosition();
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int)
            };
            parms[0].Value = HRPositionID;
            SqlHelper myhelper = new SqlHelper();
            // The connection string is read from configuration on every call, so a missing
            // "MainBaseConn" entry fails here rather than at construction.
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHRPosition", parms);

            // An unknown ID throws instead of returning null, so callers must catch the exception.
            // If the procedure returns several rows, only the first is read.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }

            // The ID is copied from the argument, not from the row.
            oHRPosition.HRPositionID = HRPositionID;
            // Direct casts mean a DBNull in any int or DateTime column throws
            // InvalidCastException. Only the text columns are read with ToString.
            oHRPosition.HRItemID = (int)dt.Rows[0]["HRItemID"];
            oHRPosition.HRTypeID = (int)dt.Rows[0]["HRTypeID"];
            oHRPosition.PositionName = dt.Rows[0]["PositionName"].ToString();
            oHRPosition.Matter = dt.Rows[0]["Matter"].ToString();
            oHRPosition.StartDate = (DateTime)dt.Rows[0]["StartDate"];
            oHRPosition.EndDate = (DateTime)dt.Rows[0]["EndDate"];
            oHRPosition.IsDel = (int)dt.Rows[0]["IsDel"];
            oHRPosition.ListOrder = (int)dt.Rows[0]["ListOrder"];
            return oHRPosition;
        }
        //添加HR表单
        public void Add(ref HRPosition oHRPosition)
        {
            // Eight parameters with no HRPositionID, because the new ID comes back in the result
            // table instead. The array order must match the index assignments below.
            SqlParameter[] parms = {
                new SqlParameter("@HRItemID"
                    , SqlDbType.Int),
                new SqlParameter("@HRTypeID"
                    , SqlDbType.Int),
                new SqlParameter("@PositionName"
                    , SqlDbType.NVarChar),
                new SqlParameter("@Matter"
                    , SqlDbType.NText),
                new SqlParameter("@StartDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@EndDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@IsDel"
                    , SqlDbType.Int),
                new SqlParameter("@ListOrder"
                    , SqlDbType.Int)
            };

            parms[0].Value = oHRPosition.HRItemID;
            parms[1].Value = oHRPosition.HRTypeID;
            parms[2].Value = oHRPosition.PositionName;
            parms[3].Value = oHRPosition.Matter;
            parms[4].Value = oHRPosition.StartDate;
            parms[5].Value = oHRPosition.EndDate;
            parms[6].Value = oHRPosition.IsDel;
            parms[7].Value = oHRPosition.ListOrder;

            SqlHelper myhelper = new SqlHelper();
            // ExecuteDataTable is used rather than ExecuteNonQuery because sp_AddHRPosition is
            // expected to return a row holding the new ID.
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHRPosition", parms);

            // The ID is parsed from its text form, which accepts any column type that prints as a
            // whole number. An empty result throws IndexOutOfRangeException from Rows[0], and the
            // caller's object is then left without an ID.
            oHRPosition.HRPositionID = int.Parse(dt.Rows[0]["HRPositionID"].ToString());
        }


        //更新HR表单
        public void Update(HRPosition oHRPosition)
        {
            // Same fields as Add with HRPositionID prepended, so every index below is one higher
            // than in Add.
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int),                
                new SqlParameter("@HRItemID"
                    , SqlDbType.Int),
                new SqlParameter("@HRTypeID"
                    , SqlDbType.Int),
                new SqlParameter("@PositionName"
                    , SqlDbType.NVarChar),
                new SqlParameter("@Matter"
                    , SqlDbType.NText),
                new SqlParameter("@StartDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@EndDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@IsDel"
                    , SqlDbType.Int),               
                new SqlParameter("@ListOrder"
                    , SqlDbType.Int)
            };
            parms[0].Value = oHRPosition.HRPositionID;
            parms[1].Value = oHRPosition.HRItemID;
            parms[2].Value = oHRPosition.HRTypeID;
            parms[3].Value = oHRPosition.PositionName;
            parms[4].Value = oHRPosition.Matter;
            parms[5].Value = oHRPosition.StartDate;
            parms[6].Value = oHRPosition.EndDate;
            parms[7].Value = oHRPosition.IsDel;
            parms[8].Value = oHRPosition.ListOrder;

            SqlHelper myhelper = new SqlHelper();
            // Nothing is read from the returned table.
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRPosition", parms);

        }
        //删除HR表单
        public void Delete(Int32 HRPositionID)
        {
            // Only the ID is sent, and ExecuteNonQuery is used because no result is read.
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int)
            };
            parms[0].Value = HRPositionID;

            SqlHelper myhelper = new SqlHelper();
            myhelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString
                , CommandType.StoredProcedure, "sp_DelHRPosition", parms);
        }

        //预删除
        public void PreDelete(HRPosition oHRPosition)
        {
            // Sends only the ID and the IsDel flag. The caller must set IsDel on the object before
            // calling, since the value is passed through as given.
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int),
                new SqlParameter("@IsDel"
                    , SqlDbType.Int)
            };
            parms[0].Value = oHRPosition.HRPositionID;
            parms[1].Value = oHRPosition.IsDel;

            SqlHelper myhelper = new SqlHelper();
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelHRPosition", parms);

        }
        #region 招聘岗位
        /// <summary>
        /// 全部招聘信息
        /// </summary>
        public DataTable HRPositions()
        {
            DataTable dt = null;
            SqlHelper myhelper = new SqlHelper();
            // This overload takes no parameter array, so the procedure receives no arguments.
            dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRPosition");
            return dt;
        }

        //更新排序
        public void UpdHRPositionOrd(Int32 HRPositionID, Int32 ListOrder)
        {
            // Sends just the ID and its new ListOrder, so reordering a list means one call per
            // moved position.
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int),
                new SqlParameter("@ListOrder"
                    , SqlDbType.Int)
            };
            parms[0].Value = HRPositionID;
            parms[1].Value = ListOrder;

            SqlHelper myhelper = new SqlHelper();
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRPositionOrd", parms);
        }

        //按类别管理
        public DataTable ListHRPositionByTypeMgt(Int32 HRTypeID)
        {
            DataTable dt = null;

            // Takes the same single parameter as ListHRPositionByTypeOrd. The two differ only in
            // which procedure they call, so any difference in rows or sorting comes from the
            // procedures.
            SqlParameter[] parms = {
                new SqlParameter("@HRTypeID"
                    , SqlDbType.Int)
            };
            parms[0].Value = HRTypeID;
            SqlHelper myhelper = new SqlHelper();
            dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRPositionByTypeMgt", parms);
            return dt;
        }
        //按类别排序
        public DataTable ListHRPositionByTypeOrd(Int32 HRTypeID)
        {
            DataTable dt = null;

            SqlParameter[] parms = {
                new SqlParameter("@HRTypeID"
                    , SqlDbType.Int)
            };
            parms[0].Value = HRTypeID;
            SqlHelper myhelper = new SqlHelper();
            dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRPositionByTypeOrd", parms);
            return dt;
        }
        //按Top数量和项目查询表单
        public DataTable TopHRPositionOrdByCon(Int32 TopCon, Int32 HRItemID)
        {
            DataTable dt = null;

            // TopCon and HRItemID are passed through unchecked. How the limit and the filter are
            // applied is up to sp_TopHRPositionOrdByCon.
            SqlParameter[] parms = {
                new SqlParameter("@TopCon"
                    , SqlDbType.Int),
                new SqlParameter("@HRItemID"
                    , SqlDbType.Int)
            };
            parms[0].Value = TopCon;
            parms[1].Value = HRItemID;
            SqlHelper myhelper = new SqlHelper();
            dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHRPositionOrdByCon", parms);
            return dt;
        }

        /// <summary>
        /// 更新表单前台管理用
        /// </summary>
        public void UpdHRPositionMgt(HRPosition oHRPosition)
        {
            // Like Update but without @IsDel, so this call never sends the deletion flag.
            // ListOrder sits at index 7 here rather than 8, so the indexes must be kept aligned
            // when fields are added.
            SqlParameter[] parms = {
                new SqlParameter("@HRPositionID"
                    , SqlDbType.Int),                
                new SqlParameter("@HRItemID"
                    , SqlDbType.Int),
                new SqlParameter("@HRTypeID"
                    , SqlDbType.Int),
                new SqlParameter("@PositionName"
                    , SqlDbType.NVarChar),
                new SqlParameter("@Matter"
                    , SqlDbType.NText),
                new SqlParameter("@StartDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@EndDate"
                    , SqlDbType.SmallDateTime),
                new SqlParameter("@ListOrder"
                    , SqlDbType.Int)
            };
            parms[0].Value = oHRPosition.HRPositionID;
            parms[1].Value = oHRPosition.HRItemID;
            parms[2].Value = oHRPosition.HRTypeID;
            parms[3].Value = oHRPosition.PositionName;
            parms[4].Value = oHRPosition.Matter;
            parms[5].Value = oHRPosition.StartDate;
            parms[6].Value = oHRPosition.EndDate;
            parms[7].Value = oHRPosition.ListOrder;

            SqlHelper myhelper = new SqlHelper();
            DataTable dt = myhelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRPositionMgt", parms);

        }
        #endregion
    }

}
