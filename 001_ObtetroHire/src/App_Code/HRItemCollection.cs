/*
 * Wraps each HRItem database operation in a single stored-procedure call made through SqlHelper on
 * the connection string named MainBaseConn, which is read from configuration on every call.
 * HRItem(id) loads one record into an HRItem object, and Add inserts one and writes the generated
 * key back. Update, PreDelete and UpdHRItemOrd therefore expect a key obtained from one of those
 * two. The list methods return the procedure's DataTable unchanged, so column names and row order
 * are decided in SQL. The class holds no fields, so each method depends only on its arguments and
 * the database.
 */
namespace Obtetro.Hire.App_Code
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Configuration;
    using Obtetro.Hire.HelperCode;
	

    /// <summary>
    /// HRItemCollection 的摘要说明
    /// </summary>
    public class HRItemCollection
    {
		public HRItemCollection()
		{
		}
		
		/// <summary>
		/// 根据主键返回HRItem对象
		/// </summary>
		/// <param name="HRItemID">主键</returns>
        public HRItem HRItem(int HRItemID)
        {
            // The returned object gets these five columns, and its HRItemID is set from the
            // argument.
            HRItem oHRItem = new HRItem();
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@HRItemID", SqlDbType.Int)};
            parameters[0].Value = HRItemID;
            SqlHelper help = new SqlHelper();
            // The connection string is looked up on every call. If the MainBaseConn entry is
            // absent, the indexer returns null and reading ConnectionString throws
            // NullReferenceException before any SQL runs.
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHRItem", parameters);
            // An unknown key comes back as a zero-row table, which is turned into a bare Exception
            // rather than a null return, so callers must catch it to handle a missing record.
            if (dtResult.Rows.Count == 0) 
	        {
                throw new Exception();
	        }
            oHRItem.HRItemID = HRItemID;
            oHRItem.ItemName = dtResult.Rows[0]["ItemName"].ToString();
            oHRItem.ItemIntro = dtResult.Rows[0]["ItemIntro"].ToString();
            oHRItem.Memo = dtResult.Rows[0]["Memo"].ToString();
            // IsDel and ListOrder are unboxed with a direct cast, so both columns must arrive as
            // SQL int; a NULL (DBNull) or any other numeric type throws InvalidCastException. The
            // text columns above go through ToString, which turns a NULL into an empty string.
            oHRItem.IsDel = (int)dtResult.Rows[0]["IsDel"];
            oHRItem.ListOrder = (int)dtResult.Rows[0]["ListOrder"];
            return oHRItem;
        }
    
		/// <summary>
		/// 增加HRItem对象
		/// </summary>
		/// <param name="oHRItem">HRItem对象</returns>
        public void Add(ref HRItem oHRItem)
        {
            // HRItemID is not sent here, only read back from the result, so whatever the object
            // held before the call is overwritten.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ItemName", SqlDbType.NVarChar),
			new SqlParameter("@ItemIntro", SqlDbType.NVarChar),
			new SqlParameter("@Memo", SqlDbType.NVarChar),
			new SqlParameter("@IsDel", SqlDbType.Int),
			new SqlParameter("@ListOrder", SqlDbType.Int)};
            // With SqlClient, a C# null in Value means the parameter is not supplied at all rather
            // than sent as DBNull, so a null ItemName, ItemIntro or Memo needs a default in the
            // procedure or the call fails.
            parameters[0].Value = oHRItem.ItemName;
            parameters[1].Value = oHRItem.ItemIntro;
            parameters[2].Value = oHRItem.Memo;
            parameters[3].Value = oHRItem.IsDel;
            parameters[4].Value = oHRItem.ListOrder;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHRItem", parameters);
            // The key is read as text from the first row and parsed; for example, a returned
            // HRItemID of 17 becomes "17" and then 17. A zero-row result makes Rows[0] throw
            // IndexOutOfRangeException, leaving the old ID in place. Because the object is passed
            // by ref, the caller's own variable carries the new key after Add returns.
            oHRItem.HRItemID = int.Parse(dtResult.Rows[0]["HRItemID"].ToString());
        }
		
		/// <summary>
		/// 更新HRItem对象
		/// </summary>
		/// <param name="oHRItem">HRItem对象</returns>
        public void Update(HRItem oHRItem)
        {
            // Every column is sent with the key, so the object should be fully populated,
            // typically by HRItem(id), before only some of its fields are edited.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@HRItemID", SqlDbType.Int),
			new SqlParameter("@ItemName", SqlDbType.NVarChar),
			new SqlParameter("@ItemIntro", SqlDbType.NVarChar),
			new SqlParameter("@Memo", SqlDbType.NVarChar),
			new SqlParameter("@IsDel", SqlDbType.Int),
			new SqlParameter("@ListOrder", SqlDbType.Int)};
            parameters[0].Value = oHRItem.HRItemID;
            parameters[1].Value = oHRItem.ItemName;
            parameters[2].Value = oHRItem.ItemIntro;
            parameters[3].Value = oHRItem.Memo;
            parameters[4].Value = oHRItem.IsDel;
            parameters[5].Value = oHRItem.ListOrder;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRItem", parameters);
        }
		
		/// <summary>
		/// 删除HRItem对象
		/// </summary>
		/// <param name="HRItemID">主键</returns>
        public void Delete(int HRItemID)
        {
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@HRItemID", SqlDbType.Int)};
            parameters[0].Value = HRItemID;
            SqlHelper help = new SqlHelper();
            // ExecuteNonQuery is used because nothing is read back; the row is identified by key
            // alone.
            help.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHRItem", parameters);
        }
        
		/// <summary>
		/// 删除HRItem标记对象
		/// </summary>
		/// <param name="oHRItem">HRItem对象</returns>
        public void PreDelete(HRItem oHRItem)
        {
            // Only HRItemID and IsDel are sent, so IsDel on the object must be set to the wanted
            // flag first; other changed properties on the object are not passed by this call.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@HRItemID", SqlDbType.Int),
			new SqlParameter("@IsDel", SqlDbType.Int)};
            parameters[0].Value = oHRItem.HRItemID;
            parameters[1].Value = oHRItem.IsDel;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelHRItem", parameters);
        }
        
		/// <summary>
		/// 列出所有HRItem对象
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable HRItems()
        {
            DataTable dtResult = null;
            SqlHelper help = new SqlHelper();
            // This uses the SqlHelper overload without a parameter array; the table comes back
            // exactly as the procedure shapes it.
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRItem");
            return dtResult;
        }
       
		/// <summary>
		/// 更新排序
		/// </summary>
		/// <returns>无返回值
        public void UpdHRItemOrd(int HRItemID, int ListOrder)
        {
            // Changes the order of one record without loading it; for example, UpdHRItemOrd(5, 3)
            // sends @HRItemID 5 and @ListOrder 3.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@HRItemID", SqlDbType.Int),
			new SqlParameter("@ListOrder", SqlDbType.Int)};
            parameters[0].Value = HRItemID;
            parameters[1].Value = ListOrder;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRItemOrd", parameters);
        }
        
		/// <summary>
		/// 管理员列出所有HRItem对象
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable ListHRItemMgt()
        {
            DataTable dtResult = null;
            SqlHelper help = new SqlHelper();
            // Returns the management list unchanged; any difference from HRItems lies only in the
            // procedure called.
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRItemMgt");
            return dtResult;
        }
        
		/// <summary>
		/// 首页显示列表
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable TopHRItemByID()
        {
            DataTable dtResult = null;
            // An empty parameter array is passed, so the procedure runs with no arguments.
            SqlParameter[] parameters = new SqlParameter[] { };
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHRItemByID", parameters);
            return dtResult;
        }
       
		/// <summary>
		/// 列出排序HRItem对象
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable ListHRItemOrd()
        {
            DataTable dtResult = null;
            // Like TopHRItemByID, this passes an empty array and returns the procedure's table as
            // is.
            SqlParameter[] parameters = new SqlParameter[] { };
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRItemOrd", parameters);
            return dtResult;
        }
    }
}
