/*
 * Reads and writes FLItem records through stored procedures on the database named by the
 * MainBaseConn connection string. Each method builds its own typed parameters, creates a fresh
 * SqlHelper and makes one call, so nothing is shared between calls and they can run in any order.
 * Single records come back as FLItem objects and lists as raw DataTables. Add writes the new key
 * back into the caller's object through its ref parameter.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.App_Code {
	public class FLItemCollection {
		public FLItemCollection() { }

		/// <summary>
		/// Loads one record by key. ItemName goes through ToString, so a database null becomes an
		/// empty string. IsDel and ListOrder are unboxed with (int) casts, so a null or a column
		/// that is not a SQL int throws InvalidCastException.
		/// </summary>
		public FLItem FLItem(int FLItemID) {
			FLItem oFLItem = new FLItem();
			SqlParameter[] paras = new SqlParameter[1];
			paras[0] = new SqlParameter("@FLItemID", SqlDbType.Int);
			paras[0].Value = FLItemID;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFLItem", paras);
			// An unknown key ends here with a plain Exception rather than a null or empty object.
			if(dt.Rows.Count == 0) { throw new Exception();}
			oFLItem.FLItemID = FLItemID;
			oFLItem.ItemName = dt.Rows[0]["ItemName"].ToString();
			oFLItem.IsDel = (int)dt.Rows[0]["IsDel"];
			oFLItem.ListOrder = (int)dt.Rows[0]["ListOrder"];
			return oFLItem;
		}

		/// <summary>
		/// Inserts a record from ItemName, IsDel and ListOrder and expects the procedure to return
		/// a row holding the new FLItemID. The value passes through ToString and int.Parse, so any
		/// numeric column whose text is a whole number works. An empty result throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void Add(ref FLItem oFLItem) {
			SqlParameter[] paras = new SqlParameter[3];
			paras[0] = new SqlParameter("@ItemName", SqlDbType.NVarChar);
			paras[0].Value = oFLItem.ItemName;
			paras[1] = new SqlParameter("@IsDel", SqlDbType.Int);
			paras[1].Value = oFLItem.IsDel;
			paras[2] = new SqlParameter("@ListOrder", SqlDbType.Int);
			paras[2].Value = oFLItem.ListOrder;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddFLItem", paras);
			oFLItem.FLItemID = int.Parse(dt.Rows[0]["FLItemID"].ToString());
		}

		public void Update(FLItem oFLItem) {
			SqlParameter[] paras = new SqlParameter[4];
			paras[0] = new SqlParameter("@FLItemID", SqlDbType.Int);
			paras[0].Value = oFLItem.FLItemID;
			paras[1] = new SqlParameter("@ItemName", SqlDbType.NVarChar);
			paras[1].Value = oFLItem.ItemName;
			paras[2] = new SqlParameter("@IsDel", SqlDbType.Int);
			paras[2].Value = oFLItem.IsDel;
			paras[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
			paras[3].Value = oFLItem.ListOrder;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFLItem", paras);
		}

		/// <summary>
		/// Uses ExecuteNonQuery because nothing is read back.
		/// </summary>
		public void Delete(int FLItemID) {
			SqlParameter[] paras = new SqlParameter[1];
			paras[0] = new SqlParameter("@FLItemID", SqlDbType.Int);
			paras[0].Value = FLItemID;
			SqlHelper sqlH = new SqlHelper();
			sqlH.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelFLItem", paras);
		}

		/// <summary>
		/// Sends only FLItemID and IsDel; the item's name and order are not passed.
		/// </summary>
		public void PreDelete(FLItem oFLItem) {
			SqlParameter[] paras = new SqlParameter[2];
			paras[0] = new SqlParameter("@FLItemID", SqlDbType.Int);
			paras[0].Value = oFLItem.FLItemID;
			paras[1] = new SqlParameter("@IsDel", SqlDbType.Int);
			paras[1].Value = oFLItem.IsDel;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelFLItem", paras);
		}

		public DataTable FLItems() {
			DataTable dt = null;
			SqlHelper sqlH = new SqlHelper();
			dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFLItem");
			return dt;
		}

		public void UpdFLItemOrd(int FLItemID , int ListOrder) {
			SqlParameter[] paras = new SqlParameter[2];
			paras[0] = new SqlParameter("@FLItemID", SqlDbType.Int);
			paras[0].Value = FLItemID;
			paras[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
			paras[1].Value = ListOrder;
			SqlHelper sqlH = new SqlHelper();
			DataTable dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFLItemOrd", paras);
		}

		public DataTable ListFLItemOrd() {
			DataTable dt = null;
			SqlHelper sqlH = new SqlHelper();
			dt = sqlH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFLItemOrd");
			return dt;
		}
	}
}
