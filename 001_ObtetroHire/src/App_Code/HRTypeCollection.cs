/*
 * Wraps the stored procedures that store HR type records, each linked to an HR item by HRItemID,
 * in the "MainBaseConn" database. Every method builds its SQL parameters from its arguments or
 * from an HRType object, creates a new SqlHelper, and runs one named procedure. Methods keep no
 * state between calls, so they can be called in any order. Single-record reads map the first
 * result row onto a new HRType. List methods return the procedure's DataTable unchanged.
 */
namespace Obtetro.Hire.App_Code
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using Obtetro.Hire.HelperCode;
    
    public class HRTypeCollection
    {

        public HRTypeCollection()
        {

        }

        /// <summary>
        /// Loads one HR type through sp_GetHRType and copies the first result row into a new
        /// object. HRTypeID is taken from the argument, not from the row.
        /// </summary>
        public HRType HRType(int HRTypeID)
        {
            HRType oHRType = new HRType();
            SqlParameter[] pm = new SqlParameter[1];

            pm[0] = new SqlParameter("@HRTypeID", SqlDbType.Int);
            pm[0].Value = HRTypeID;

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHRType", pm);

            // A missing id raises a plain Exception with no message, so callers cannot tell this
            // case from other failures by its type.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            oHRType.HRTypeID = HRTypeID;
            // These unboxing casts need SQL int columns holding a value; a DBNull or a column of
            // another type throws InvalidCastException.
            oHRType.HRItemID = (int)dt.Rows[0]["HRItemID"];
            oHRType.TypeName = dt.Rows[0]["TypeName"].ToString();
            oHRType.IsDel = (int)dt.Rows[0]["IsDel"];
            oHRType.ListOrder = (int)dt.Rows[0]["ListOrder"];

            return oHRType;
        }

        /// <summary>
        /// Inserts through sp_AddHRType. HRTypeID is not sent; the procedure's first result row
        /// supplies the new id, which is written back into the caller's object.
        /// </summary>
        public void Add(ref HRType oHRType)
        {
            SqlParameter[] pm = new SqlParameter[4];

            pm[0] = new SqlParameter("@HRItemID", SqlDbType.Int);
            pm[0].Value = oHRType.HRItemID;
            pm[1] = new SqlParameter("@TypeName", SqlDbType.NVarChar);
            pm[1].Value = oHRType.TypeName;
			pm[2] = new SqlParameter("@IsDel", SqlDbType.Int);
            pm[2].Value = oHRType.IsDel;
            pm[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[3].Value = oHRType.ListOrder;            

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHRType", pm);

            // Parsing the cell's text accepts the id whether the procedure returns it as int or as
            // decimal text such as "42". A null cell gives an empty string, which fails to parse.
            oHRType.HRTypeID = Int32.Parse(dt.Rows[0]["HRTypeID"].ToString());
        }

        /// <summary>
        /// Sends all five fields, keyed by HRTypeID, to sp_UpdHRType; any rows it returns are
        /// discarded.
        /// </summary>
        public void Update(HRType oHRType)
        {
            SqlParameter[] pm = new SqlParameter[5];

			pm[0] = new SqlParameter("@HRTypeID", SqlDbType.Int);
            pm[0].Value = oHRType.HRTypeID;
            pm[1] = new SqlParameter("@HRItemID", SqlDbType.Int);
            pm[1].Value = oHRType.HRItemID;
			pm[2] = new SqlParameter("@TypeName", SqlDbType.NVarChar);
            pm[2].Value = oHRType.TypeName;
			pm[3] = new SqlParameter("@IsDel", SqlDbType.Int);
            pm[3].Value = oHRType.IsDel;
            pm[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[4].Value = oHRType.ListOrder;            

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_UpdHRType", pm);
        }

        /// <summary>
        /// Uses ExecuteNonQuery because no result set is read.
        /// </summary>
        public void Delete(int HRTypeID)
        {
            SqlParameter[] pm = new SqlParameter[1];

            pm[0] = new SqlParameter("@HRTypeID", SqlDbType.Int);
            pm[0].Value = HRTypeID;

            SqlHelper dbHelper = new SqlHelper();
            dbHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_DelHRType", pm);
        }

        /// <summary>
        /// Reads only HRTypeID and IsDel from the object and passes them to sp_PreDelHRType, so the
        /// caller sets IsDel before calling.
        /// </summary>
        public void PreDelete(HRType oHRType)
        {
            SqlParameter[] pm = new SqlParameter[2];

            pm[0] = new SqlParameter("@HRTypeID", SqlDbType.Int);
            pm[0].Value = oHRType.HRTypeID;
            pm[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            pm[1].Value = oHRType.IsDel;

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_PreDelHRType", pm);
        }

        public DataTable HRTypes()
        {
            DataTable dt = null;
            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRType");
            return dt;
        }

        /// <summary>
        /// Changes the sort position of one record without loading it. For example, (7, 3) sends
        /// HRTypeID 7 and ListOrder 3 to sp_UpdHRTypeOrd.
        /// </summary>
        public void UpdHRTypeOrd(int HRTypeID, int ListOrder)
        {
            SqlParameter[] pm = new SqlParameter[2];

            pm[0] = new SqlParameter("@HRTypeID", SqlDbType.Int);
            pm[0].Value = HRTypeID;
            pm[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[1].Value = ListOrder;

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                CommandType.StoredProcedure, "sp_UpdHRTypeOrd", pm);
        }

        /// <summary>
        /// ManageHRType页面显示
        /// </summary>
        public DataTable ListHRTypeByItemMgt(int HRItemID)
        {
            DataTable dt = null;
            SqlParameter[] pm = new SqlParameter[1];
            pm[0] = new SqlParameter("@HRItemID", SqlDbType.Int);
            pm[0].Value = HRItemID;

            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListHRTypeByItemMgt", pm);
            return dt;
        }

        /// <summary>
        /// Takes the same HRItemID filter as ListHRTypeByItemMgt but calls sp_ListHRTypeByItemOrd,
        /// so the rows and columns returned depend on that procedure.
        /// </summary>
        public DataTable ListHRTypeByItemOrd(int HRItemID)
        {
            DataTable dt = null;
            SqlParameter[] pm = new SqlParameter[1];
            pm[0] = new SqlParameter("@HRItemID", SqlDbType.Int);
            pm[0].Value = HRItemID;

            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRTypeByItemOrd", pm);
            return dt;
        }
    }
}
