/*
 * Maps COPSort records to and from SQL Server stored procedures on the "MainBaseConn" connection
 * string. Each method builds a SqlParameter array, fills it by position, creates a fresh SqlHelper
 * and runs one procedure. Reads come back either as a COPSort object or as a raw DataTable. Writes
 * target one record by COPSortID, or else a SortPath whose matching rows the procedure decides.
 * The only state that outlives a call is one DataTable kept in the web cache by ListCOPSortCache,
 * and the two-argument COPSort overload can resolve a record from an in-memory table without a
 * database call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using Obtetro.COProduct.HelperCode;
namespace Obtetro.COProduct.App_Code
{
	public class COPSortCollection
	{
		public COPSortCollection()
		{
		}
		/// <summary>
		/// Loads one record by ID and copies every column into a new COPSort. A missing row throws
		/// a bare Exception, so callers cannot tell it apart from other failures by type. The
		/// direct casts unbox, so each column's runtime type must match exactly. For example,
		/// ShowMode must arrive as byte (SQL tinyint); if it came back as int or as DBNull, the
		/// cast would throw InvalidCastException.
		/// </summary>
		public COPSort COPSort(int COPSortID)
		{
			COPSort oCOPSort = new COPSort();
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int)
			};
			parameters[0].Value = COPSortID;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetCOPSort", parameters);
			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			// COPSortID comes from the argument rather than from the row, so the object carries
			// exactly the ID that was requested.
			oCOPSort.COPSortID = COPSortID;
			// SortName, SortPath and BindImgWidth go through ToString, so a DBNull there becomes
			// an empty string; the cast fields below would throw instead.
			oCOPSort.SortName = dt.Rows[0]["SortName"].ToString();
			oCOPSort.ParentID = (int)dt.Rows[0]["ParentID"];
			oCOPSort.SortPath = dt.Rows[0]["SortPath"].ToString();
			oCOPSort.ShowMode = (byte)dt.Rows[0]["ShowMode"];
			oCOPSort.PageSize = (byte)dt.Rows[0]["PageSize"];
			oCOPSort.Custom1 = (byte)dt.Rows[0]["Custom1"];
			oCOPSort.Custom2 = (byte)dt.Rows[0]["Custom2"];
			oCOPSort.CreamSize = (byte)dt.Rows[0]["CreamSize"];
			oCOPSort.AboutSize = (byte)dt.Rows[0]["AboutSize"];
			oCOPSort.IsSearch = (byte)dt.Rows[0]["IsSearch"];
			oCOPSort.TypeMenuMode = (byte)dt.Rows[0]["TypeMenuMode"];
			oCOPSort.BindImgWidth = dt.Rows[0]["BindImgWidth"].ToString();
			oCOPSort.TimeShowMode = (byte)dt.Rows[0]["TimeShowMode"];
			oCOPSort.TitleCut = (int)dt.Rows[0]["TitleCut"];
			oCOPSort.IntroCut = (int)dt.Rows[0]["IntroCut"];
			oCOPSort.IsPrice = (byte)dt.Rows[0]["IsPrice"];
			oCOPSort.IsDel = (int)dt.Rows[0]["IsDel"];
			oCOPSort.ListOrder = (int)dt.Rows[0]["ListOrder"];
			return oCOPSort;
		}
		/// <summary>
		/// Inserts a record from every field except COPSortID, then writes the generated key back
		/// into oCOPSort so the caller can use it afterwards.
		/// </summary>
		public void Add(ref COPSort oCOPSort)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@SortName", SqlDbType.NVarChar),
				new SqlParameter("@ParentID", SqlDbType.Int),
				new SqlParameter("@SortPath", SqlDbType.VarChar),
				new SqlParameter("@ShowMode", SqlDbType.TinyInt),
				new SqlParameter("@PageSize", SqlDbType.TinyInt),
				new SqlParameter("@Custom1", SqlDbType.TinyInt),
				new SqlParameter("@Custom2", SqlDbType.TinyInt),
				new SqlParameter("@CreamSize", SqlDbType.TinyInt),
				new SqlParameter("@AboutSize", SqlDbType.TinyInt),
				new SqlParameter("@IsSearch", SqlDbType.TinyInt),
				new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@TimeShowMode", SqlDbType.TinyInt),
				new SqlParameter("@TitleCut", SqlDbType.Int),
				new SqlParameter("@IntroCut", SqlDbType.Int),
				new SqlParameter("@IsPrice", SqlDbType.TinyInt),
				new SqlParameter("@IsDel", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int)
			};
			// Each index here must line up with the same position in the declaration above.
			// Inserting a parameter in the middle shifts every later index, so a value would land
			// on the wrong name, for example PageSize being sent as @ShowMode.
			parameters[0].Value = oCOPSort.SortName;
			parameters[1].Value = oCOPSort.ParentID;
			parameters[2].Value = oCOPSort.SortPath;
			parameters[3].Value = oCOPSort.ShowMode;
			parameters[4].Value = oCOPSort.PageSize;
			parameters[5].Value = oCOPSort.Custom1;
			parameters[6].Value = oCOPSort.Custom2;
			parameters[7].Value = oCOPSort.CreamSize;
			parameters[8].Value = oCOPSort.AboutSize;
			parameters[9].Value = oCOPSort.IsSearch;
			parameters[10].Value = oCOPSort.TypeMenuMode;
			parameters[11].Value = oCOPSort.BindImgWidth;
			parameters[12].Value = oCOPSort.TimeShowMode;
			parameters[13].Value = oCOPSort.TitleCut;
			parameters[14].Value = oCOPSort.IntroCut;
			parameters[15].Value = oCOPSort.IsPrice;
			parameters[16].Value = oCOPSort.IsDel;
			parameters[17].Value = oCOPSort.ListOrder;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddCOPSort", parameters);
			// The new ID is read from the first row sp_AddCOPSort returns; if it returns no rows,
			// Rows[0] throws IndexOutOfRangeException after the procedure has already run. Parsing
			// the text accepts any numeric column holding a whole number: a decimal 42 prints as
			// "42" and parses to 42, where a direct (int) unbox would throw.
			oCOPSort.COPSortID = int.Parse(dt.Rows[0]["COPSortID"].ToString());
		}
		/// <summary>
		/// Writes every field for the row named by COPSortID, including ParentID, SortPath and
		/// IsDel, which UpdCOPSortMgt leaves out.
		/// </summary>
		public void Update(COPSort oCOPSort)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int),
				new SqlParameter("@SortName", SqlDbType.NVarChar),
				new SqlParameter("@ParentID", SqlDbType.Int),
				new SqlParameter("@SortPath", SqlDbType.VarChar),
				new SqlParameter("@ShowMode", SqlDbType.TinyInt),
				new SqlParameter("@PageSize", SqlDbType.TinyInt),
				new SqlParameter("@Custom1", SqlDbType.TinyInt),
				new SqlParameter("@Custom2", SqlDbType.TinyInt),
				new SqlParameter("@CreamSize", SqlDbType.TinyInt),
				new SqlParameter("@AboutSize", SqlDbType.TinyInt),
				new SqlParameter("@IsSearch", SqlDbType.TinyInt),
				new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@TimeShowMode", SqlDbType.TinyInt),
				new SqlParameter("@TitleCut", SqlDbType.Int),
				new SqlParameter("@IntroCut", SqlDbType.Int),
				new SqlParameter("@IsPrice", SqlDbType.TinyInt),
				new SqlParameter("@IsDel", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int)
			};
			parameters[0].Value = oCOPSort.COPSortID;
			parameters[1].Value = oCOPSort.SortName;
			parameters[2].Value = oCOPSort.ParentID;
			parameters[3].Value = oCOPSort.SortPath;
			parameters[4].Value = oCOPSort.ShowMode;
			parameters[5].Value = oCOPSort.PageSize;
			parameters[6].Value = oCOPSort.Custom1;
			parameters[7].Value = oCOPSort.Custom2;
			parameters[8].Value = oCOPSort.CreamSize;
			parameters[9].Value = oCOPSort.AboutSize;
			parameters[10].Value = oCOPSort.IsSearch;
			parameters[11].Value = oCOPSort.TypeMenuMode;
			parameters[12].Value = oCOPSort.BindImgWidth;
			parameters[13].Value = oCOPSort.TimeShowMode;
			parameters[14].Value = oCOPSort.TitleCut;
			parameters[15].Value = oCOPSort.IntroCut;
			parameters[16].Value = oCOPSort.IsPrice;
			parameters[17].Value = oCOPSort.IsDel;
			parameters[18].Value = oCOPSort.ListOrder;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPSort", parameters);
		}
		/// <summary>
		/// The only method in this class that runs through ExecuteNonQuery, so no result table is
		/// requested.
		/// </summary>
		public void Delete(int COPSortID)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int)
			};
			parameters[0].Value = COPSortID;
			SqlHelper mySqlHelper = new SqlHelper();
			mySqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelCOPSort", parameters);
		}
		/// <summary>
		/// Sends only COPSortID and IsDel, so whatever flag the caller set on oCOPSort is what gets
		/// stored; the object's other fields are ignored.
		/// </summary>
		public void PreDelete(COPSort oCOPSort)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int),
				new SqlParameter("@IsDel", SqlDbType.Int)
			};
			parameters[0].Value = oCOPSort.COPSortID;
			parameters[1].Value = oCOPSort.IsDel;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelCOPSort", parameters);
		}
		/// <summary>
		/// Queries sp_ListCOPSort on every call; ListCOPSortCache instead serves a table kept
		/// across requests.
		/// </summary>
		public DataTable COPSorts()
		{
			DataTable dt = null;
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPSort");
			return dt;
		}
		/// <summary>
		/// Changes only ListOrder for one ID, without loading or resending the other fields.
		/// </summary>
		public void UpdCOPSortOrd(int COPSortID, int ListOrder)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int)
			};
			parameters[0].Value = COPSortID;
			parameters[1].Value = ListOrder;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPSortOrd", parameters);
		}
		/// <summary>
		/// Applies an IsDel flag by SortPath instead of by ID. Which rows that path selects is
		/// decided inside sp_PreDeleteCOPSortChild.
		/// </summary>
		public void PreDeleteSortChild(string SortPath, int IsDel)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@SortPath", SqlDbType.VarChar),
				new SqlParameter("@IsDel", SqlDbType.Int)
			};
			parameters[0].Value = SortPath;
			parameters[1].Value = IsDel;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDeleteCOPSortChild", parameters);
		}
		/// <summary>
		/// Updates the display and settings fields by ID but sends neither ParentID, SortPath nor
		/// IsDel. Changing those goes through Update, UpdCOPSortPath or PreDelete instead.
		/// </summary>
		public void UpdCOPSortMgt(COPSort oCOPSort)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int),
				new SqlParameter("@SortName", SqlDbType.NVarChar),
				new SqlParameter("@ShowMode", SqlDbType.TinyInt),
				new SqlParameter("@PageSize", SqlDbType.TinyInt),
				new SqlParameter("@Custom1", SqlDbType.TinyInt),
				new SqlParameter("@Custom2", SqlDbType.TinyInt),
				new SqlParameter("@CreamSize", SqlDbType.TinyInt),
				new SqlParameter("@AboutSize", SqlDbType.TinyInt),
				new SqlParameter("@IsSearch", SqlDbType.TinyInt),
				new SqlParameter("@TypeMenuMode", SqlDbType.TinyInt),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@TimeShowMode", SqlDbType.TinyInt),
				new SqlParameter("@TitleCut", SqlDbType.Int),
				new SqlParameter("@IntroCut", SqlDbType.Int),
				new SqlParameter("@IsPrice", SqlDbType.TinyInt),
				new SqlParameter("@ListOrder", SqlDbType.Int)
			};
			parameters[0].Value = oCOPSort.COPSortID;
			parameters[1].Value = oCOPSort.SortName;
			parameters[2].Value = oCOPSort.ShowMode;
			parameters[3].Value = oCOPSort.PageSize;
			parameters[4].Value = oCOPSort.Custom1;
			parameters[5].Value = oCOPSort.Custom2;
			parameters[6].Value = oCOPSort.CreamSize;
			parameters[7].Value = oCOPSort.AboutSize;
			parameters[8].Value = oCOPSort.IsSearch;
			parameters[9].Value = oCOPSort.TypeMenuMode;
			parameters[10].Value = oCOPSort.BindImgWidth;
			parameters[11].Value = oCOPSort.TimeShowMode;
			parameters[12].Value = oCOPSort.TitleCut;
			parameters[13].Value = oCOPSort.IntroCut;
			parameters[14].Value = oCOPSort.IsPrice;
			parameters[15].Value = oCOPSort.ListOrder;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPSortMgt", parameters);
		}
		/// <summary>
		/// Returns the rows sp_ListCOPSortMgt selects for the given ParentID; an empty table is a
		/// normal result, not an error.
		/// </summary>
		public DataTable ListCOPSortMgt(int ParentID)
		{
			DataTable dt = null;
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ParentID", SqlDbType.Int)
			};
			parameters[0].Value = ParentID;
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPSortMgt", parameters);
			return dt;
		}
		/// <summary>
		/// Changes only SortPath for one ID.
		/// </summary>
		public void UpdCOPSortPath(int COPSortID, string SortPath)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@COPSortID", SqlDbType.Int),
				new SqlParameter("@SortPath", SqlDbType.VarChar)
			};
			parameters[0].Value = COPSortID;
			parameters[1].Value = SortPath;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPSortPath", parameters);
		}
		public DataTable ListCOPSortOrd(int ParentID)
		{
			DataTable dt = null;
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ParentID", SqlDbType.Int)
			};
			parameters[0].Value = ParentID;
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPSortOrd", parameters);
			return dt;
		}
		/// <summary>
		/// Passes an empty parameter array rather than none and returns whatever sp_TopCOPSortByID
		/// selects.
		/// </summary>
		public DataTable TopCOPSortByID()
		{
			DataTable dt = null;
			SqlParameter[] parameters = new SqlParameter[0];
			SqlHelper mySqlHelper = new SqlHelper();
			dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopCOPSortByID", parameters);
			return dt;
		}
		/// <summary>
		/// Sets ShowMode, PageSize, Custom1 and Custom2 through a SortPath instead of an ID, so one
		/// call affects every row the procedure matches to that path. The other settings fields are
		/// not sent.
		/// </summary>
		public void UpdCOPSortCusByPath(string SortPath, byte ShowMode, byte PageSize, byte Custom1, byte Custom2)
		{
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@SortPath", SqlDbType.VarChar),
				new SqlParameter("@ShowMode", SqlDbType.TinyInt),
				new SqlParameter("@PageSize", SqlDbType.TinyInt),
				new SqlParameter("@Custom1", SqlDbType.TinyInt),
				new SqlParameter("@Custom2", SqlDbType.TinyInt)
			};
			parameters[0].Value = SortPath;
			parameters[1].Value = ShowMode;
			parameters[2].Value = PageSize;
			parameters[3].Value = Custom1;
			parameters[4].Value = Custom2;
			SqlHelper mySqlHelper = new SqlHelper();
			DataTable dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPSortCusByPath", parameters);
		}
		/// <summary>
		/// Serves the table from the application-wide ASP.NET cache under the key "COPSort" and
		/// queries sp_ListCOPSortCache only when that entry is absent. It needs a live request,
		/// since HttpContext.Current is null outside one. The cached DataTable object is shared
		/// across requests, so edits a caller makes to its rows are seen by later callers. Nothing
		/// in this class removes the entry, so it reflects the database as of its first load until
		/// it is dropped or evicted.
		/// </summary>
		public DataTable ListCOPSortCache()
		{
			DataTable dt = null;
			if (HttpContext.Current.Cache["COPSort"] != null)
			{
				dt = (DataTable)HttpContext.Current.Cache["COPSort"];
			}
			else
			{
				SqlParameter[] parameters = new SqlParameter[0];
				SqlHelper mySqlHelper = new SqlHelper();
				dt = mySqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPSortCache", parameters);
				HttpContext.Current.Cache["COPSort"] = dt;
			}
			return dt;
		}
		/// <summary>
		/// Resolves a record from a table already in memory using DataTable.Select with a filter
		/// built as "COPSortID=" plus the number, for example "COPSortID=12". Only SortName,
		/// ParentID and SortPath are filled; every other field, COPSortID included, keeps its
		/// default. Callers needing more must use the one-argument overload. No match throws a bare
		/// Exception.
		/// </summary>
		public COPSort COPSort(int COPSortID, DataTable dtCOPSort)
		{
			COPSort oCOPSort = new COPSort();
			DataRow[] drArray = dtCOPSort.Select("COPSortID=" + COPSortID, "");
			if (drArray.Length > 0)
			{
				oCOPSort.SortName = drArray[0]["SortName"].ToString();
				oCOPSort.ParentID = (int)drArray[0]["ParentID"];
				oCOPSort.SortPath = drArray[0]["SortPath"].ToString();
			}
			else
			{
				throw new Exception();
			}
			return oCOPSort;
		}
	}
}
