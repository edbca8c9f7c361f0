/*
 * Reads and writes HPSort records through stored procedures. Each method packs its arguments into
 * a fresh SqlParameter array and runs one procedure against the "MainBaseConn" connection string
 * with a new SqlHelper. No state is kept between calls, so methods can be called in any order on
 * any instance. HPSort copies one result row into an HPSort object, Add writes the generated
 * HPSortID back into the caller's object, and the list methods return the procedure's DataTable as
 * is. Several write methods send only part of an HPSort: PreDelete sends just the id and IsDel,
 * and UpdHPSortMgt leaves out ParentID, SortPath and IsDel.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.App_Code
{
    public class HPSortCollection
    {
        public HPSortCollection()
        {
        }
        /// <summary>
        /// 获取一篇文章分类
        /// </summary>
        /// <param name="HPSortID"></param>
        /// <returns></returns>
        public HPSort HPSort(Int32 HPSortID)
        {
            // This object is filled only after the lookup finds a row; when no row comes back the
            // method throws before returning it.
            HPSort oHPSort = new HPSort();

            // SqlClient binds stored-procedure parameters by name, so "@HPSortID" must match the
            // procedure's own parameter name.
            SqlParameter[] param = new SqlParameter[1] {
                                             new SqlParameter("@HPSortID",SqlDbType.Int)
                                         };
            param[0].Value = HPSortID;

            SqlHelper oSqlHelper = new SqlHelper();
            // The ConnectionStrings indexer returns null when there is no "MainBaseConn" entry,
            // and reading ConnectionString from null then throws NullReferenceException.
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHPSort", param);
            if (dataTable.Rows.Count == 0)
            {
                // An id with no row gives a plain Exception with the default message, not a null
                // result, so callers must catch rather than test for null.
                throw new Exception();
            }
            // The id is taken from the argument, not from the row, so the returned object always
            // carries the id that was asked for.
            oHPSort.HPSortID = HPSortID;
            // ToString turns a DBNull SortName into an empty string instead of throwing.
            oHPSort.SortName = dataTable.Rows[0]["SortName"].ToString();
            // These direct casts unbox the column value, so each column must arrive as exactly
            // that CLR type, int as Int32 and tinyint as Byte. A DBNull or a column of another
            // numeric type throws InvalidCastException.
            oHPSort.ParentID = (Int32)dataTable.Rows[0]["ParentID"];
            oHPSort.SortPath = dataTable.Rows[0]["SortPath"].ToString();
            // The Byte casts cover the tinyint display settings, so each of these values lies from
            // 0 to 255.
            oHPSort.ShowMode = (Byte)dataTable.Rows[0]["ShowMode"];
            oHPSort.IndexSize = (Byte)dataTable.Rows[0]["IndexSize"];
            oHPSort.TitleCut = (Byte)dataTable.Rows[0]["TitleCut"];
            oHPSort.CreamSize = (Byte)dataTable.Rows[0]["CreamSize"];
            oHPSort.RankSize = (Byte)dataTable.Rows[0]["RankSize"];
            oHPSort.AboutSize = (Byte)dataTable.Rows[0]["AboutSize"];
            oHPSort.IsSearch = (Byte)dataTable.Rows[0]["IsSearch"];
            // IsDel and ListOrder must come back as int columns; a NULL in either throws here.
            oHPSort.IsDel = (Int32)dataTable.Rows[0]["IsDel"];
            oHPSort.ListOrder = (Int32)dataTable.Rows[0]["ListOrder"];
            return oHPSort;
        }
        /// <summary>
        /// 新增HPSort
        /// </summary>
        /// <param name="oHPSort"></param>
        ///<returns></returns>
        public void Add(ref HPSort oHPSort)
        {
            // Twelve parameters cover every field except the id, which the database assigns. The
            // array order fixes the indices used below, so inserting a parameter means renumbering
            // every assignment after it.
            SqlParameter[] param = new SqlParameter[12] {
                                              new SqlParameter("@SortName",SqlDbType.NVarChar),
                                              new SqlParameter("@ParentID",SqlDbType.Int),
                                              new SqlParameter("@SortPath",SqlDbType.VarChar),
                                              new SqlParameter("@ShowMode",SqlDbType.TinyInt),
                                              new SqlParameter("@IndexSize",SqlDbType.TinyInt),
                                              new SqlParameter("@TitleCut",SqlDbType.TinyInt),
                                              new SqlParameter("@CreamSize",SqlDbType.TinyInt),
                                              new SqlParameter("@RankSize",SqlDbType.TinyInt),
                                              new SqlParameter("@AboutSize",SqlDbType.TinyInt),
                                              new SqlParameter("@IsSearch",SqlDbType.TinyInt),
                                              new SqlParameter("@IsDel",SqlDbType.Int),
                                              new SqlParameter("@ListOrder",SqlDbType.Int)
                                         };
            // The NVarChar and VarChar parameters have no explicit Size, so SqlClient sizes them
            // from the assigned value.
            param[0].Value = oHPSort.SortName;
            param[1].Value = oHPSort.ParentID;
            param[2].Value = oHPSort.SortPath;
            param[3].Value = oHPSort.ShowMode;
            param[4].Value = oHPSort.IndexSize;
            param[5].Value = oHPSort.TitleCut;
            param[6].Value = oHPSort.CreamSize;
            param[7].Value = oHPSort.RankSize;
            param[8].Value = oHPSort.AboutSize;
            param[9].Value = oHPSort.IsSearch;
            param[10].Value = oHPSort.IsDel;
            param[11].Value = oHPSort.ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            // The procedure must return a result set whose first row holds HPSortID; an empty
            // result makes Rows[0] throw.
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHPSort", param);
            // Going through ToString and int.Parse accepts the id whatever numeric CLR type the
            // column has, as long as its text is a whole number within Int32 range. Writing it
            // into oHPSort is how the caller learns the new id.
            oHPSort.HPSortID = int.Parse(dataTable.Rows[0]["HPSortID"].ToString());
        }
        /// <summary>
        /// 修改HPSort
        /// </summary>
        /// <param name="oHPSort"></param>
        public void Update(HPSort oHPSort)
        {
            // The same fields as Add with HPSortID placed first, so each index below is one higher
            // than in Add. Every field of oHPSort is sent, so the object should hold current
            // values for all of them, for example as returned by HPSort(id).
            SqlParameter[] param = new SqlParameter[13] {
                                              new SqlParameter("@HPSortID",SqlDbType.Int),
                                              new SqlParameter("@SortName",SqlDbType.NVarChar),
                                              new SqlParameter("@ParentID",SqlDbType.Int),
                                              new SqlParameter("@SortPath",SqlDbType.VarChar),
                                              new SqlParameter("@ShowMode",SqlDbType.TinyInt),
                                              new SqlParameter("@IndexSize",SqlDbType.TinyInt),
                                              new SqlParameter("@TitleCut",SqlDbType.TinyInt),
                                              new SqlParameter("@CreamSize",SqlDbType.TinyInt),
                                              new SqlParameter("@RankSize",SqlDbType.TinyInt),
                                              new SqlParameter("@AboutSize",SqlDbType.TinyInt),
                                              new SqlParameter("@IsSearch",SqlDbType.TinyInt),
                                              new SqlParameter("@IsDel",SqlDbType.Int),
                                              new SqlParameter("@ListOrder",SqlDbType.Int)
                                           };
            param[0].Value = oHPSort.HPSortID;
            param[1].Value = oHPSort.SortName;
            param[2].Value = oHPSort.ParentID;
            param[3].Value = oHPSort.SortPath;
            param[4].Value = oHPSort.ShowMode;
            param[5].Value = oHPSort.IndexSize;
            param[6].Value = oHPSort.TitleCut;
            param[7].Value = oHPSort.CreamSize;
            param[8].Value = oHPSort.RankSize;
            param[9].Value = oHPSort.AboutSize;
            param[10].Value = oHPSort.IsSearch;
            param[11].Value = oHPSort.IsDel;
            param[12].Value = oHPSort.ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            // The returned table is never read; only the procedure's effect on the database
            // matters.
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPSort", param);
        }
        /// <summary>
        /// 删除HPSort
        /// </summary>
        /// <param name="HPSortID"></param>
        public void Delete(Int32 HPSortID)
        {
            SqlParameter[] param = new SqlParameter[1] {
                                             new SqlParameter("@HPSortID",SqlDbType.Int)
                                         };
            param[0].Value = HPSortID;

            SqlHelper oSqlHelper = new SqlHelper();
            // ExecuteNonQuery is used because nothing is read back. The other write methods run
            // through ExecuteDataTable and discard the table.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHPSort", param);
        }
        
        //预删除 
        public void PreDelete(HPSort oHPSort)
        {
            // Only HPSortID and IsDel are read from oHPSort. The flag is whatever value the caller
            // put in IsDel, so the same call can set it or clear it.
            SqlParameter[] param = new SqlParameter[2] {
                                             new SqlParameter("@HPSortID",SqlDbType.Int),
                                             new SqlParameter("@IsDel",SqlDbType.Int)
                                         };
            param[0].Value = oHPSort.HPSortID;
            param[1].Value = oHPSort.IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelHPSort", param);
        }

        public DataTable HPSorts()
        {
            DataTable dataTable = null;

            SqlHelper oSqlHelper = new SqlHelper();
            // No parameters are passed. The table comes back exactly as the procedure produced it
            // and may have zero rows.
            dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPSort");

            return dataTable;
        }

        public void UpdHPSortOrd(Int32 HPSortID, int ListOrder)
        {
            // Only the id and the new ListOrder are sent, so the other columns are left to the
            // procedure.
            SqlParameter[] param = new SqlParameter[2] {
                                               new SqlParameter("@HPSortID",SqlDbType.Int),
                                               new SqlParameter("@ListOrder",SqlDbType.Int)

                                         };
            param[0].Value = HPSortID;
            param[1].Value = ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPSortOrd", param);

        }

      

        /// <summary>
        /// ParentID is the only input, and the procedure's rows are returned unchanged.
        /// </summary>
        public DataTable ListHPSortMgt(int ParentID)
        {
            DataTable dataTable = null;
            SqlParameter[] param = new SqlParameter[1] {
                                             new SqlParameter("@ParentID",SqlDbType.Int)
                                         };
            param[0].Value = ParentID;

            SqlHelper oSqlHelper = new SqlHelper();
            dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPSortMgt", param);

            return dataTable;
        }

        /// <summary>
        /// Sets SortPath for a single id by itself. UpdHPSortMgt never sends SortPath, so a path
        /// change after creation goes through this method or through Update.
        /// </summary>
        public void UpdHPSortPath(int HPSortID, string SortPath)
        {
            SqlParameter[] param = new SqlParameter[2] {
                                                        new SqlParameter("@HPSortID",SqlDbType.Int),
                                                        new SqlParameter("@SortPath",SqlDbType.VarChar)
             
                                         };
            param[0].Value = HPSortID;
            param[1].Value = SortPath;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPSortPath", param);

        }



        /// <summary>
        /// A narrower update than Update. ParentID, SortPath and IsDel are not sent, so moving a
        /// category, changing its path or changing its delete flag needs Update, UpdHPSortPath or
        /// PreDelete.
        /// </summary>
        public void UpdHPSortMgt(HPSort oHPSort)
        {
            // Ten parameters, with ListOrder at index 9 right after IsSearch. The indices differ
            // from Update's, so assignments copied between the two methods must be renumbered.
            SqlParameter[] param = new SqlParameter[10] {
                                              new SqlParameter("@HPSortID",SqlDbType.Int),
                                              new SqlParameter("@SortName",SqlDbType.NVarChar),                                             
                                              new SqlParameter("@ShowMode",SqlDbType.TinyInt),
                                              new SqlParameter("@IndexSize",SqlDbType.TinyInt),
                                              new SqlParameter("@TitleCut",SqlDbType.TinyInt),
                                              new SqlParameter("@CreamSize",SqlDbType.TinyInt),
                                              new SqlParameter("@RankSize",SqlDbType.TinyInt),
                                              new SqlParameter("@AboutSize",SqlDbType.TinyInt),
                                              new SqlParameter("@IsSearch",SqlDbType.TinyInt),                                             
                                              new SqlParameter("@ListOrder",SqlDbType.Int)
                                           };
            param[0].Value = oHPSort.HPSortID;
            param[1].Value = oHPSort.SortName;
            param[2].Value = oHPSort.ShowMode;
            param[3].Value = oHPSort.IndexSize;
            param[4].Value = oHPSort.TitleCut;
            param[5].Value = oHPSort.CreamSize;
            param[6].Value = oHPSort.RankSize;
            param[7].Value = oHPSort.AboutSize;
            param[8].Value = oHPSort.IsSearch;            
            param[9].Value = oHPSort.ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPSortMgt", param);
        }

        /// <summary>
        /// 预删除Cateory 的子 
        /// </summary>
        /// <param name="SortPath"></param>
        /// <param name="IsDel"></param>
        public void PreDeleteSortChild(String SortPath, Int32 IsDel)
        {
            // Keyed on SortPath rather than an id, so one call reaches whatever rows the procedure
            // matches by that path, with IsDel passed through as given.
            SqlParameter[] param = new SqlParameter[2] {
                                             new SqlParameter("@SortPath",SqlDbType.VarChar),
                                             new SqlParameter("@IsDel",SqlDbType.Int)
                                         };
            param[0].Value = SortPath;
            param[1].Value = IsDel;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDeleteHPSortChild", param);

        }
        /// <summary>
        /// Same ParentID-only input as ListHPSortMgt but a different procedure; the returned table
        /// is passed through as is.
        /// </summary>
        public DataTable ListHPSortOrd(int ParentID)
        {
            DataTable dt = null;
            SqlParameter[] param = new SqlParameter[1] {
                                             new SqlParameter("@ParentID",SqlDbType.Int)
                                         };
            param[0].Value = ParentID;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPSortOrd", param);
            return dt;
        }
        public DataTable TopHPSortByID()
        {
            DataTable dt = null;
            // No inputs are sent, and the procedure's whole result is returned.
            SqlParameter[] param = new SqlParameter[0];

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHPSortByID", param);
            return dt;
        }
    }
}
