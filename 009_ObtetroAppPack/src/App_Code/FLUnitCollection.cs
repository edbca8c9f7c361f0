/*
 * Maps FLUnit records to and from the MainBaseConn database. Each method builds a SqlParameter
 * array, calls one stored procedure through a fresh SqlHelper, and then fills an FLUnit, returns
 * the procedure's DataTable, or leaves the result aside. The class holds no fields, so calls share
 * no state and may come in any order. They connect only through the rows themselves: Add reports
 * the new FLUnitID that the lookup, Update, PreDelete, reorder and Delete methods later take.
 */
using System;
using System.Data;
using System.Configuration;
using Obtetro.AppPack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.AppPack.App_Code
{
    public class FLUnitCollection
    {
        public FLUnitCollection()
        {
        }

        /// <summary>
        /// Loads one unit by ID and copies its columns into a new FLUnit. Only Rows[0] is read, so
        /// any extra rows are ignored, and FLUnitID comes from the argument rather than from the
        /// row.
        /// </summary>
        public FLUnit FLUnit(int FLUnitID)
        {
            FLUnit oFLUnit = new FLUnit();

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLUnitID", SqlDbType.Int);
            myParameter[0].Value = FLUnitID;

            SqlHelper mySqlHelper = new SqlHelper();
            // A missing MainBaseConn entry makes the ConnectionStrings indexer return null, so
            // reading ConnectionString throws NullReferenceException before any query runs. Every
            // method here depends on that entry in the same way.
            System.Data.DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFLUnit", myParameter);

            //Ê×Ïî¼ì²é
            if (dt.Rows.Count == 0)
            {
                //´íÎóÉèÖÃ¡û
                throw new Exception();
            }

            // This point is reached only when at least one row came back; an ID with no row raises
            // a base Exception carrying just its default message.
            oFLUnit.FLUnitID = FLUnitID;
            // These casts unbox, so FLItemID, IsDel and ListOrder must arrive as exactly Int32 and
            // TargetMode as Byte. A database NULL or another type such as smallint throws
            // InvalidCastException.
            oFLUnit.FLItemID = (int)dt.Rows[0]["FLItemID"];
            // DBNull.ToString yields String.Empty, so a NULL LinkName or LinkUrl loads as an empty
            // string instead of failing.
            oFLUnit.LinkName = dt.Rows[0]["LinkName"].ToString();
            oFLUnit.LinkUrl = dt.Rows[0]["LinkUrl"].ToString();
            oFLUnit.TargetMode = (byte)dt.Rows[0]["TargetMode"];
            oFLUnit.IsDel = (int)dt.Rows[0]["IsDel"];
            oFLUnit.ListOrder = (int)dt.Rows[0]["ListOrder"];

            return oFLUnit;
        }

        /// <summary>
        /// Inserts a unit from every field except FLUnitID, then writes the identifier from the
        /// first returned row back into the object. Because the argument is passed by ref, the
        /// caller's variable sees that ID whether FLUnit is a class or a struct.
        /// </summary>
        public void Add(ref FLUnit oFLUnit)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[6];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLItemID", SqlDbType.Int);
            myParameter[0].Value = oFLUnit.FLItemID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@LinkName", SqlDbType.NVarChar);
            myParameter[1].Value = oFLUnit.LinkName;
            // LinkUrl is sent as non-Unicode VarChar while LinkName uses NVarChar, so only
            // LinkName keeps characters outside the database code page.
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@LinkUrl", SqlDbType.VarChar);
            myParameter[2].Value = oFLUnit.LinkUrl;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@TargetMode", SqlDbType.TinyInt);
            myParameter[3].Value = oFLUnit.TargetMode;
            myParameter[4] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[4].Value = oFLUnit.IsDel;
            myParameter[5] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[5].Value = oFLUnit.ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_AddFLUnit", myParameter);
            // Parsing the column's text instead of unboxing accepts any numeric type that prints
            // as a whole number; for example, a decimal 42 with no fraction prints "42" and parses
            // to 42. If no row comes back, Rows[0] throws after the procedure has already run.
            oFLUnit.FLUnitID = int.Parse(dt.Rows[0]["FLUnitID"].ToString());
        }

        /// <summary>
        /// Sends all seven fields with FLUnitID as the key, so an object that was not loaded
        /// through FLUnit(id) passes whatever defaults FLUnit gives any field left unset.
        /// </summary>
        public void Update(FLUnit oFLUnit)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[7];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLUnitID", SqlDbType.Int);
            myParameter[0].Value = oFLUnit.FLUnitID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@FLItemID", SqlDbType.Int);
            myParameter[1].Value = oFLUnit.FLItemID;
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@LinkName", SqlDbType.NVarChar);
            myParameter[2].Value = oFLUnit.LinkName;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@LinkUrl", SqlDbType.VarChar);
            myParameter[3].Value = oFLUnit.LinkUrl;
            myParameter[4] = new System.Data.SqlClient.SqlParameter("@TargetMode", SqlDbType.TinyInt);
            myParameter[4].Value = oFLUnit.TargetMode;
            myParameter[5] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[5].Value = oFLUnit.IsDel;
            myParameter[6] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[6].Value = oFLUnit.ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFLUnit", myParameter);
        }

        /// <summary>
        /// Sends only the ID through ExecuteNonQuery, so nothing is read back and this method does
        /// not itself check that the ID existed.
        /// </summary>
        public void Delete(int FLUnitID)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLUnitID", SqlDbType.Int);
            myParameter[0].Value = FLUnitID;

            SqlHelper mySqlHelper = new SqlHelper();
            mySqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelFLUnit", myParameter);
        }

        /// <summary>
        /// Reads only FLUnitID and IsDel from the object, so the caller sets IsDel to the value to
        /// pass before calling; no other field is sent.
        /// </summary>
        public void PreDelete(FLUnit oFLUnit)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLUnitID", SqlDbType.Int);
            myParameter[0].Value = oFLUnit.FLUnitID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@IsDel", SqlDbType.Int);
            myParameter[1].Value = oFLUnit.IsDel;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelFLUnit", myParameter);
        }

        public DataTable FLUnits()
        {
            DataTable dt = null;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFLUnit");
            return dt;
        }

        /// <summary>
        /// Changes one unit's ListOrder without loading it first. Only FLUnitID and the new order
        /// are sent, unlike Update, which sends every field.
        /// </summary>
        public void UpdFLUnitOrd(int FLUnitID, int ListOrder)
        { 
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLUnitID", SqlDbType.Int);
            myParameter[0].Value = FLUnitID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@ListOrder", SqlDbType.Int);
            myParameter[1].Value = ListOrder;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFLUnitOrd", myParameter);
        }

        /// <summary>
        /// Returns whatever the procedure yields for one FLItemID, with no check on the ID here.
        /// ListFLUnitByItemOrd takes the same single parameter and differs only in the procedure it
        /// names.
        /// </summary>
        public DataTable ListFLUnitMgt(int FLItemID)
        {
            DataTable dt = null;

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLItemID", SqlDbType.Int);
            myParameter[0].Value = FLItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFLUnitMgt", myParameter);
            return dt;
        }

        /// <summary>
        /// ¹¹½¨SQLÐÎ²Î
        /// </summary>
        /// <param name="TopCon">Ô¤ÉèÊýÁ¿</param>
        /// <param name="FLItemID">Ïî½ÇÉ«±àºÅ</param>
        public DataTable TopFLUnitOrdByCon(int TopCon, int FLItemID)
        {
            // TopCon and FLItemID go to the procedure as given, so zero, negative or very large
            // counts are not rejected in this method.
            DataTable dt = null;

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@TopCon", SqlDbType.Int);
            myParameter[0].Value = TopCon;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@FLItemID", SqlDbType.Int);
            myParameter[1].Value = FLItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopFLUnitOrdByCon", myParameter);
            return dt;

        }
        /// <summary>
        /// The table comes back exactly as the procedure produced it, so its column names and row
        /// order are defined there and not here.
        /// </summary>
        public DataTable ListFLUnitByItemOrd(int FLItemID)
        {
            DataTable dt = null;

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@FLItemID", SqlDbType.Int);
            myParameter[0].Value = FLItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFLUnitByItemOrd", myParameter);
            return dt;
        }

    }
}
