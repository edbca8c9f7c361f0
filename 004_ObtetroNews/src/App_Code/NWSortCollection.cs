/*
 * Wraps the stored procedures for NWSort records, using the same pattern as the NWCream class:
 * each method builds named SqlParameters, creates a SqlHelper and runs one procedure against
 * "MainBaseConn". Records form a hierarchy through ParentID and SortPath. Some methods work on one
 * ID, some on a parent's children and some on every record matching a path. ListNWSortCache keeps
 * the full list in the ASP.NET application cache under the key "NWSort". The NWSort(int,
 * DataTable) overload then resolves names and paths from that table in memory without a database
 * call. The cache entry is the only state shared between calls, and nothing in this class removes
 * or refreshes it after writes.
 */
namespace Obtetro.News.App_Code
{
    using System;
    using System.Data;
    using Obtetro.News.HelperCode;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web;

    public class NWSortCollection
    {
        public NWSortCollection()
        {
        }

        /// <summary>
        /// Maps the first returned row onto a new object and throws a bare Exception when no row
        /// comes back. The (byte) and (int) casts unbox, so each column must come back as exactly
        /// tinyint or int. A NULL or, say, a smallint column throws InvalidCastException. SortName,
        /// SortPath and BindImgWidth are read as strings through ToString.
        /// </summary>
        public NWSort NWSort(int NWSortID)
        {
            NWSort oNWSort = new NWSort();
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int) };
            parameterArray1[0].Value = NWSortID;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNWSort", parameterArray1);
            if (tb1.Rows.Count == 0)
            {
                throw new Exception();
            }
            oNWSort.NWSortID = NWSortID;
            oNWSort.SortName = tb1.Rows[0]["SortName"].ToString();
            oNWSort.ParentID = (int)tb1.Rows[0]["ParentID"];
            oNWSort.SortPath = tb1.Rows[0]["SortPath"].ToString();
            oNWSort.ShowMode = (byte)tb1.Rows[0]["ShowMode"];
            oNWSort.PageSize = (byte)tb1.Rows[0]["PageSize"];
            oNWSort.Custom1 = (byte)tb1.Rows[0]["Custom1"];
            oNWSort.Custom2 = (byte)tb1.Rows[0]["Custom2"];
            oNWSort.CreamSize = (byte)tb1.Rows[0]["CreamSize"];
            oNWSort.AboutSize = (byte)tb1.Rows[0]["AboutSize"];
            oNWSort.IsSearch = (byte)tb1.Rows[0]["IsSearch"];
            oNWSort.TypeMenuMode = (byte)tb1.Rows[0]["TypeMenuMode"];
            oNWSort.BindImgWidth = tb1.Rows[0]["BindImgWidth"].ToString();
            oNWSort.TimeShowMode = (byte)tb1.Rows[0]["TimeShowMode"];
            oNWSort.TitleCut = (int)tb1.Rows[0]["TitleCut"];
            oNWSort.IntroCut = (int)tb1.Rows[0]["IntroCut"];
            oNWSort.IsDel = (int)tb1.Rows[0]["IsDel"];
            oNWSort.ListOrder = (int)tb1.Rows[0]["ListOrder"];
            return oNWSort;
        }

        /// <summary>
        /// Sends all 17 settings, with no ID. The new NWSortID is read from the first returned row,
        /// parsed from its text and written back into the caller's object. An empty result throws
        /// on Rows[0].
        /// </summary>
        public void Add(ref NWSort oNWSort)
        {
            // Each parameter's SqlDbType must agree with the property assigned at the same index
            // below. Byte properties go to the TinyInt slots, and SortName uses NVarChar while the
            // other strings use VarChar.
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@SortName", SqlDbType.NVarChar), new SqlParameter("@ParentID", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@ShowMode", SqlDbType.TinyInt), new SqlParameter("@PageSize", SqlDbType.TinyInt), new SqlParameter("@Custom1", SqlDbType.TinyInt), new SqlParameter("@Custom2", SqlDbType.TinyInt), new SqlParameter("@CreamSize", SqlDbType.TinyInt), new SqlParameter("@AboutSize", SqlDbType.TinyInt), new SqlParameter("@IsSearch", SqlDbType.TinyInt), new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt), new SqlParameter("@BindImgWidth", SqlDbType.VarChar), new SqlParameter("@TimeShowMode", SqlDbType.TinyInt), new SqlParameter("@TitleCut", SqlDbType.Int), new SqlParameter("@IntroCut", SqlDbType.Int), new SqlParameter("@IsDel", SqlDbType.Int), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = oNWSort.SortName;
            parameterArray1[1].Value = oNWSort.ParentID;
            parameterArray1[2].Value = oNWSort.SortPath;
            parameterArray1[3].Value = oNWSort.ShowMode;
            parameterArray1[4].Value = oNWSort.PageSize;
            parameterArray1[5].Value = oNWSort.Custom1;
            parameterArray1[6].Value = oNWSort.Custom2;
            parameterArray1[7].Value = oNWSort.CreamSize;
            parameterArray1[8].Value = oNWSort.AboutSize;
            parameterArray1[9].Value = oNWSort.IsSearch;
            parameterArray1[10].Value = oNWSort.TypeMenuMode;
            parameterArray1[11].Value = oNWSort.BindImgWidth;
            parameterArray1[12].Value = oNWSort.TimeShowMode;
            parameterArray1[13].Value = oNWSort.TitleCut;
            parameterArray1[14].Value = oNWSort.IntroCut;
            parameterArray1[15].Value = oNWSort.IsDel;
            // 0x10 is 16, the 17th and last slot of this array.
            parameterArray1[0x10].Value = oNWSort.ListOrder;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNWSort", parameterArray1);
            oNWSort.NWSortID = int.Parse(tb1.Rows[0]["NWSortID"].ToString());
        }

        /// <summary>
        /// Same parameters as Add with NWSortID placed first, so every other index is one higher
        /// than in Add. 0x11 (17) is ListOrder, the last of 18. Changing the array order means
        /// updating the index assignments to match.
        /// </summary>
        public void Update(NWSort oNWSort)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@SortName", SqlDbType.NVarChar), new SqlParameter("@ParentID", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@ShowMode", SqlDbType.TinyInt), new SqlParameter("@PageSize", SqlDbType.TinyInt), new SqlParameter("@Custom1", SqlDbType.TinyInt), new SqlParameter("@Custom2", SqlDbType.TinyInt), new SqlParameter("@CreamSize", SqlDbType.TinyInt), new SqlParameter("@AboutSize", SqlDbType.TinyInt), new SqlParameter("@IsSearch", SqlDbType.TinyInt), new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt), new SqlParameter("@BindImgWidth", SqlDbType.VarChar), new SqlParameter("@TimeShowMode", SqlDbType.TinyInt), new SqlParameter("@TitleCut", SqlDbType.Int), new SqlParameter("@IntroCut", SqlDbType.Int), new SqlParameter("@IsDel", SqlDbType.Int), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = oNWSort.NWSortID;
            parameterArray1[1].Value = oNWSort.SortName;
            parameterArray1[2].Value = oNWSort.ParentID;
            parameterArray1[3].Value = oNWSort.SortPath;
            parameterArray1[4].Value = oNWSort.ShowMode;
            parameterArray1[5].Value = oNWSort.PageSize;
            parameterArray1[6].Value = oNWSort.Custom1;
            parameterArray1[7].Value = oNWSort.Custom2;
            parameterArray1[8].Value = oNWSort.CreamSize;
            parameterArray1[9].Value = oNWSort.AboutSize;
            parameterArray1[10].Value = oNWSort.IsSearch;
            parameterArray1[11].Value = oNWSort.TypeMenuMode;
            parameterArray1[12].Value = oNWSort.BindImgWidth;
            parameterArray1[13].Value = oNWSort.TimeShowMode;
            parameterArray1[14].Value = oNWSort.TitleCut;
            parameterArray1[15].Value = oNWSort.IntroCut;
            parameterArray1[0x10].Value = oNWSort.IsDel;
            parameterArray1[0x11].Value = oNWSort.ListOrder;
            SqlHelper helper1 = new SqlHelper();
            // The result table is not read. The call only needs the procedure to run.
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWSort", parameterArray1);
        }

        /// <summary>
        /// Removes the record through ExecuteNonQuery. Compare PreDelete, which only sends an IsDel
        /// value.
        /// </summary>
        public void Delete(int NWSortID)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int) };
            parameterArray1[0].Value = NWSortID;
            SqlHelper helper1 = new SqlHelper();
            helper1.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNWSort", parameterArray1);
        }

        /// <summary>
        /// Only NWSortID and IsDel are read from the object. The caller sets IsDel to the wanted
        /// value before calling, and every other property is ignored.
        /// </summary>
        public void PreDelete(NWSort oNWSort)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@IsDel", SqlDbType.Int) };
            parameterArray1[0].Value = oNWSort.NWSortID;
            parameterArray1[1].Value = oNWSort.IsDel;
            SqlHelper helper1 = new SqlHelper();
            helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelNWSort", parameterArray1);
        }

        /// <summary>
        /// Runs the list procedure with no parameters and returns its table directly.
        /// </summary>
        public DataTable NWSorts()
        {
            DataTable tb = null;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWSort");
            return tb;
        }

        /// <summary>
        /// Changes only ListOrder for one ID, leaving the other fields out of the call.
        /// </summary>
        public void UpdNWSortOrd(int NWSortID, int ListOrder)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = NWSortID;
            parameterArray1[1].Value = ListOrder;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWSortOrd", parameterArray1);
        }

        /// <summary>
        /// Filtered by ParentID, so it returns one level of the hierarchy at a time as the
        /// procedure defines it.
        /// </summary>
        public DataTable ListNWSortMgt(int ParentID)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@ParentID", SqlDbType.Int) };
            parameterArray1[0].Value = ParentID;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWSortMgt", parameterArray1);
            return tb;
        }

        /// <summary>
        /// Sends only the ID and the new path. Other methods filter by SortPath, so path changes
        /// affect what they return.
        /// </summary>
        public void UpdNWSortPath(int NWSortID, string SortPath)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@SortPath", SqlDbType.VarChar) };
            parameterArray1[0].Value = NWSortID;
            parameterArray1[1].Value = SortPath;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWSortPath", parameterArray1);
        }

        /// <summary>
        /// Sends 15 fields and leaves out ParentID, SortPath and IsDel. Those three are changed
        /// only through UpdNWSortPath, PreDelete, PreDeleteSortChild or the full Update.
        /// </summary>
        public void UpdNWSortMgt(NWSort oNWSort)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@NWSortID", SqlDbType.Int), new SqlParameter("@SortName", SqlDbType.NVarChar), new SqlParameter("@ShowMode", SqlDbType.TinyInt), new SqlParameter("@PageSize", SqlDbType.TinyInt), new SqlParameter("@Custom1", SqlDbType.TinyInt), new SqlParameter("@Custom2", SqlDbType.TinyInt), new SqlParameter("@CreamSize", SqlDbType.TinyInt), new SqlParameter("@AboutSize", SqlDbType.TinyInt), new SqlParameter("@IsSearch", SqlDbType.TinyInt), new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt), new SqlParameter("@BindImgWidth", SqlDbType.VarChar), new SqlParameter("@TimeShowMode", SqlDbType.TinyInt), new SqlParameter("@TitleCut", SqlDbType.Int), new SqlParameter("@IntroCut", SqlDbType.Int), new SqlParameter("@ListOrder", SqlDbType.Int) };
            parameterArray1[0].Value = oNWSort.NWSortID;
            parameterArray1[1].Value = oNWSort.SortName;
            parameterArray1[2].Value = oNWSort.ShowMode;
            parameterArray1[3].Value = oNWSort.PageSize;
            parameterArray1[4].Value = oNWSort.Custom1;
            parameterArray1[5].Value = oNWSort.Custom2;
            parameterArray1[6].Value = oNWSort.CreamSize;
            parameterArray1[7].Value = oNWSort.AboutSize;
            parameterArray1[8].Value = oNWSort.IsSearch;
            parameterArray1[9].Value = oNWSort.TypeMenuMode;
            parameterArray1[10].Value = oNWSort.BindImgWidth;
            parameterArray1[11].Value = oNWSort.TimeShowMode;
            parameterArray1[12].Value = oNWSort.TitleCut;
            parameterArray1[13].Value = oNWSort.IntroCut;
            parameterArray1[14].Value = oNWSort.ListOrder;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWSortMgt", parameterArray1);
        }

        /// <summary>
        /// Same ParentID filter as ListNWSortMgt but a different procedure, so the two may return
        /// different columns or ordering.
        /// </summary>
        public DataTable ListNWSortOrd(int ParentID)
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@ParentID", SqlDbType.Int) };
            parameterArray1[0].Value = ParentID;
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWSortOrd", parameterArray1);
            return tb;
        }

        /// <summary>
        /// Works with a path string and an explicit IsDel value rather than an object. It pairs
        /// with PreDelete, which sets the flag on a single ID.
        /// </summary>
        public void PreDeleteSortChild(string SortPath, int IsDel)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@IsDel", SqlDbType.Int) };
            parameterArray1[0].Value = SortPath;
            parameterArray1[1].Value = IsDel;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDeleteNWSortChild", parameterArray1);
        }

        /// <summary>
        /// Passes an explicit empty parameter array instead of using the overload without
        /// parameters that NWSorts uses.
        /// </summary>
        public DataTable TopNWSortByID()
        {
            DataTable tb = null;
            SqlParameter[] parameterArray1 = new SqlParameter[0];
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWSortByID", parameterArray1);
            return tb;
        }

        /// <summary>
        /// The four settings are typed as byte, so C# already limits them to 0–255 to match the
        /// TinyInt parameters. Records are selected by SortPath, not by ID.
        /// </summary>
        public void UpdNWSortCusByPath(string SortPath, byte ShowMode, byte PageSize, byte Custom1, byte Custom2)
        {
            SqlParameter[] parameterArray1 = new SqlParameter[] { new SqlParameter("@SortPath", SqlDbType.VarChar), new SqlParameter("@ShowMode", SqlDbType.TinyInt), new SqlParameter("@PageSize", SqlDbType.TinyInt), new SqlParameter("@Custom1", SqlDbType.TinyInt), new SqlParameter("@Custom2", SqlDbType.TinyInt) };
            parameterArray1[0].Value = SortPath;
            parameterArray1[1].Value = ShowMode;
            parameterArray1[2].Value = PageSize;
            parameterArray1[3].Value = Custom1;
            parameterArray1[4].Value = Custom2;
            SqlHelper helper1 = new SqlHelper();
            DataTable tb1 = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWSortCusByPath", parameterArray1);
        }

        /// <summary>
        /// Returns the cached table when present. Otherwise it loads the table and stores it
        /// through the Cache indexer, which inserts it with no expiration or dependency. Every
        /// caller receives the same DataTable instance, so changes made to it by one request are
        /// seen by the others.
        /// </summary>
        public DataTable ListNWSortCache()
        {
            DataTable tb = null;
            // HttpContext.Current is null outside an ASP.NET request, so calling this from a
            // background thread throws NullReferenceException.
            if (HttpContext.Current.Cache["NWSort"] != null)
            {
                tb = (DataTable)HttpContext.Current.Cache["NWSort"];
                return tb;
            }
            SqlParameter[] parameterArray1 = new SqlParameter[0];
            SqlHelper helper1 = new SqlHelper();
            tb = helper1.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWSortCache", parameterArray1);
            HttpContext.Current.Cache["NWSort"] = tb;
            return tb;
        }

        /// <summary>
        /// Looks up a record in a table already in memory, typically the one from ListNWSortCache,
        /// instead of querying the database. Only SortName, ParentID and SortPath are filled.
        /// NWSortID and the display settings keep their defaults on the returned object. A missing
        /// ID throws a bare Exception.
        /// </summary>
        public NWSort NWSort(int NWSortID, DataTable dtNWSort)
        {
            NWSort oNWSort = new NWSort();
            // The filter is built by concatenation, so an ID of 7 gives "NWSortID=7". The empty
            // sort string leaves the rows unordered, and the first match is used.
            DataRow[] rowArray1 = dtNWSort.Select("NWSortID=" + NWSortID, "");
            if (rowArray1.Length > 0)
            {
                oNWSort.SortName = rowArray1[0]["SortName"].ToString();
                oNWSort.ParentID = (int)rowArray1[0]["ParentID"];
                oNWSort.SortPath = rowArray1[0]["SortPath"].ToString();
                return oNWSort;
            }
            throw new Exception();
        }
    }
}
