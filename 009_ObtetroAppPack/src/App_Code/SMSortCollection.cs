/*
 * Reads and writes category rows through stored procedures. Each method builds a fixed
 * SqlParameter array, makes a new SqlHelper and runs one named procedure against the
 * "MainBaseConn" connection string from the application configuration. The single-key lookup
 * copies the first result row into an SMSort. Add writes the new key back into the caller's
 * object. The list methods return the DataTable just as the procedure gives it. No state is kept
 * between calls, so methods can run in any order. If the "MainBaseConn" entry is absent, the
 * indexer returns null and reading ConnectionString throws a NullReferenceException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.SysCode;

namespace Obtetro.AppPack.App_Code
{
	#region 数据集栏目目录
	/// <summary>
	/// 数据集
	/// </summary>
	public class SMSortCollection
	{
		#region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSortCollection()
        {
	    }
		#endregion
		#region 根据Key得到项目
        /// <summary>
        /// 根据Key得到项目
        /// </summary>
		public SMSort SMSort(int SMSortID)
		{
			// Fills a category from the first row and sets its key from the one requested.
			SMSort oSMSort = new SMSort();
			// The key comes from the argument rather than from the row, so the returned object
			// always carries the id that was asked for.
			oSMSort.SMSortID = SMSortID;
	        SqlParameter[] parms = new SqlParameter[1];
            // The parameter name and SqlDbType here must match the procedure's declared parameter;
            // a mismatch fails when the command runs, not at compile time.
            parms[0] = new SqlParameter("@SMSortID",SqlDbType.Int);
            parms[0].Value = SMSortID;
			SqlHelper oSqlHelper = new SqlHelper();
	        DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSMSort", parms);
	        // An unknown key gives zero rows, and the method throws a plain Exception with no
	        // message instead of returning a half-filled SMSort, so callers must catch it.
	        if(oDataTable.Rows.Count == 0)
	        {
			  throw new Exception();
		    }
		     // ToString turns a database NULL (DBNull) into an empty string, so SortName, SortPath
		     // and LinkUrl never come back as null.
		     oSMSort.SortName = oDataTable.Rows[0]["SortName"].ToString() ;
		    // An unboxing cast needs the exact boxed type: an SQL int column unboxes to int, but a
		    // NULL value or a bigint column throws InvalidCastException here.
		    oSMSort.ParentID = (int )oDataTable.Rows[0]["ParentID"] ;
		     oSMSort.SortPath = oDataTable.Rows[0]["SortPath"].ToString() ;
		    oSMSort.SMItemID = (int )oDataTable.Rows[0]["SMItemID"] ;
		     oSMSort.LinkUrl = oDataTable.Rows[0]["LinkUrl"].ToString() ;
		    // The byte cast only works if the procedure returns TargetMode as an SQL tinyint; an
		    // int column would fail to unbox.
		    oSMSort.TargetMode = (byte )oDataTable.Rows[0]["TargetMode"] ;
		    oSMSort.IsDel = (int )oDataTable.Rows[0]["IsDel"] ;
		    oSMSort.ListOrder = (int )oDataTable.Rows[0]["ListOrder"] ;

		    return oSMSort;
		}
		#endregion

		#region 增加项目
        /// <summary>
        /// 增加项目
        /// </summary>
        /// <param name="oSMSort">数据Bean</param>
		public void Add(ref SMSort oSMSort)
		{
			// Eight inputs, in the same order as Update but without the key; the new key is read
			// back from the result instead.
			SqlParameter[] parms = new SqlParameter[8];
            parms[0] = new SqlParameter("@SortName",SqlDbType.NVarChar);
            parms[0].Value = oSMSort.SortName;
            parms[1] = new SqlParameter("@ParentID",SqlDbType.Int);
            parms[1].Value = oSMSort.ParentID;
            parms[2] = new SqlParameter("@SortPath",SqlDbType.VarChar);
            parms[2].Value = oSMSort.SortPath;
            parms[3] = new SqlParameter("@SMItemID",SqlDbType.Int);
            parms[3].Value = oSMSort.SMItemID;
            parms[4] = new SqlParameter("@LinkUrl",SqlDbType.VarChar);
            parms[4].Value = oSMSort.LinkUrl;
            parms[5] = new SqlParameter("@TargetMode",SqlDbType.TinyInt);
            parms[5].Value = oSMSort.TargetMode;
            parms[6] = new SqlParameter("@IsDel",SqlDbType.Int);
            parms[6].Value = oSMSort.IsDel;
            parms[7] = new SqlParameter("@ListOrder",SqlDbType.Int);
            parms[7].Value = oSMSort.ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSMSort",parms);
			// The first row must have an SMSortID column. Going through ToString and int.Parse
			// accepts any numeric column type, so a decimal 42 becomes "42" and then 42. An empty
			// result makes Rows[0] throw IndexOutOfRangeException before anything is assigned.
			oSMSort.SMSortID = int.Parse(oDataTable.Rows[0]["SMSortID"].ToString()) ;
  		}
		#endregion

		#region 修改项目
        /// <summary>
        /// 修改项目
        /// </summary>
        /// <param name="oSMSort">数据Bean</param>
		public void Update(SMSort oSMSort)
		{
			// Every field of the object is sent, so it should be fully loaded first, for example
			// by the lookup above. An SMSort built fresh sends 0 for the unset ints and null for
			// the unset strings.
			SqlParameter[] parms = new SqlParameter[9];
            parms[0] = new SqlParameter("@SMSortID",SqlDbType.Int);
            parms[0].Value = oSMSort.SMSortID;
            parms[1] = new SqlParameter("@SortName",SqlDbType.NVarChar);
            parms[1].Value = oSMSort.SortName;
            parms[2] = new SqlParameter("@ParentID",SqlDbType.Int);
            parms[2].Value = oSMSort.ParentID;
            parms[3] = new SqlParameter("@SortPath",SqlDbType.VarChar);
            parms[3].Value = oSMSort.SortPath;
            parms[4] = new SqlParameter("@SMItemID",SqlDbType.Int);
            parms[4].Value = oSMSort.SMItemID;
            parms[5] = new SqlParameter("@LinkUrl",SqlDbType.VarChar);
            parms[5].Value = oSMSort.LinkUrl;
            parms[6] = new SqlParameter("@TargetMode",SqlDbType.TinyInt);
            parms[6].Value = oSMSort.TargetMode;
            parms[7] = new SqlParameter("@IsDel",SqlDbType.Int);
            parms[7].Value = oSMSort.IsDel;
            parms[8] = new SqlParameter("@ListOrder",SqlDbType.Int);
            parms[8].Value = oSMSort.ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSMSort",parms);
		}
		#endregion

		#region 删除项目
        /// <summary>
        /// 删除项目
        /// </summary>
		public void Delete(int SMSortID)
		{
	        // Only the key is needed, and ExecuteNonQuery is used because no rows are read back.
	        SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@SMSortID",SqlDbType.Int);
            parms[0].Value = SMSortID;
			SqlHelper oSqlHelper = new SqlHelper();
		    oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSMSort",parms);
 		}
		#endregion

        #region 预删除项目
        /// <summary>
        /// 预删除项目
        /// </summary>
        /// <param name="oSMSort">数据Bean</param>
		public void PreDelete(SMSort oSMSort)
		{
            // Only SMSortID and IsDel are taken from the object, so an SMSort with just those two
            // set is enough for this call.
            SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@SMSortID",SqlDbType.Int);
            parms[0].Value = oSMSort.SMSortID;
            parms[1] = new SqlParameter("@IsDel",SqlDbType.Int);
            parms[1].Value = oSMSort.IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelSMSort",parms);
		}
        #endregion

        #region 列出项目
        /// <summary>
        /// 列出项目
        /// </summary>
		public DataTable SMSorts()
		{
			// No parameters are sent; the table holds whatever columns and order sp_ListSMSort
			// returns.
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSMSort");
			return oDataTable;
  		}
		#endregion

        #region 修改
		/// <summary>
		/// Changes the order value for one key without building a whole SMSort, which suits
		/// reordering many rows one call at a time.
		/// </summary>
		public void UpdSMSortOrd(int SMSortID, int ListOrder)
		{
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@SMSortID", System.Data.SqlDbType.Int);
            parms[0].Value = SMSortID;
            parms[1] = new SqlParameter("@ListOrder", System.Data.SqlDbType.Int);
            parms[1].Value = ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSMSortOrd",parms);
		}
        #endregion

        #region 根据项目类型 列出栏目名称
		/// <summary>
		/// Filters by SMItemID alone; ListSMSortByItemIDMgt further down also narrows by ParentID.
		/// </summary>
		public DataTable ListSMSortByItemMgt(int SMItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@SMItemID", System.Data.SqlDbType.Int);
            parms[0].Value = SMItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSMSortByItemMgt", parms);
			return oDataTable;
		}
        #endregion	

    #region 修改路径
		/// <summary>
		/// Sends only the key and the new path; nothing else in the row is passed to the procedure.
		/// </summary>
		public void UpdSMSortPath(int SMSortID, string SortPath)
		{
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@SMSortID", System.Data.SqlDbType.Int);
            parms[0].Value = SMSortID;
            parms[1] = new SqlParameter("@SortPath", System.Data.SqlDbType.VarChar);
            parms[1].Value = SortPath;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSMSortPath",parms);
		}
        #endregion	
        #region 预删除含有路径的子目录
		/// <summary>
		/// Selects rows by path string rather than key and passes IsDel along with it, so the
		/// procedure can flag a group of rows at once. PreDelete does the same for one key.
		/// </summary>
		public void PreDeleteSortChild(string SortPath, int IsDel)
		{
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@SortPath", System.Data.SqlDbType.VarChar);
            parms[0].Value = SortPath;
            parms[1] = new SqlParameter("@IsDel", System.Data.SqlDbType.Int);
            parms[1].Value = IsDel;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDeleteSMSortChild",parms);
		}
        #endregion

        #region 修改
		/// <summary>
		/// Only five fields are sent. ParentID, SortPath, SMItemID and IsDel are not passed, so
		/// whatever the object holds for them has no effect here, unlike Update.
		/// </summary>
		public void UpdSMSortMgt(SMSort oSMSort)
		{
			SqlParameter[] parms = new SqlParameter[5];
            parms[0] = new SqlParameter("@SMSortID", System.Data.SqlDbType.Int);
            parms[0].Value = oSMSort.SMSortID;
            parms[1] = new SqlParameter("@SortName", System.Data.SqlDbType.NVarChar);
            parms[1].Value = oSMSort.SortName;
            parms[2] = new SqlParameter("@LinkUrl", System.Data.SqlDbType.VarChar);
            parms[2].Value = oSMSort.LinkUrl;
            parms[3] = new SqlParameter("@TargetMode", System.Data.SqlDbType.TinyInt);
            parms[3].Value = oSMSort.TargetMode;
            parms[4] = new SqlParameter("@ListOrder", System.Data.SqlDbType.Int);
            parms[4].Value = oSMSort.ListOrder;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSMSortMgt",parms);
		}
        #endregion

        #region 根据父目录 栏目项目类型 列出栏目名称
		/// <summary>
		/// Same two inputs as ListSMSortByItemIDOrd below, but it runs a different procedure, so
		/// the two can return different columns or ordering.
		/// </summary>
		public DataTable ListSMSortByItemIDMgt(int ParentID, int SMItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@ParentID", System.Data.SqlDbType.Int);
            parms[0].Value = ParentID;
            parms[1] = new SqlParameter("@SMItemID", System.Data.SqlDbType.Int);
            parms[1].Value = SMItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSMSortByItemIDMgt", parms);
			return oDataTable;
		}
        #endregion			
        #region 删除子目录
		/// <summary>
		/// Rows are matched by the path text, not by a key. ExecuteNonQuery is used because no
		/// result is read.
		/// </summary>
		public void DelSMSortChild(string SortPath)
		{
			SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@SortPath", System.Data.SqlDbType.VarChar);
            parms[0].Value = SortPath;
			SqlHelper oSqlHelper = new SqlHelper();
		    oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSMSortChild",parms);
 		}
        #endregion			
        #region 根据父目录 栏目项目类型 列出栏目顺序
		/// <summary>
		/// Same parameter shape as ListSMSortByItemIDMgt; only the procedure name differs.
		/// </summary>
		public DataTable ListSMSortByItemIDOrd(int ParentID, int SMItemID)
		{
			DataTable oDataTable = null;
			SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@ParentID", System.Data.SqlDbType.Int);
            parms[0].Value = ParentID;
            parms[1] = new SqlParameter("@SMItemID", System.Data.SqlDbType.Int);
            parms[1].Value = SMItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSMSortByItemIDOrd", parms);
			return oDataTable;
		}
        #endregion		
    }
	#endregion
}
