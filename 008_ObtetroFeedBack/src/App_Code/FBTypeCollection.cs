/*
 * Maps FBType records to and from the database by calling one stored procedure per operation
 * through HelperCode.SqlHelper on the MainBaseConn connection string. Single-record reads copy the
 * first result row into a new FBType. Writes copy FBType fields into typed parameters, and list
 * methods hand back the raw DataTable. No state is kept between calls, because each method builds
 * its own parameters and helper, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.FeedBack.App_Code
{
	/// <summary>
	/// Summary description for FBTypeCollection.
	/// </summary>
	public class FBTypeCollection
	{
		/// <summary>
		/// Holds no state; every method creates its own SqlHelper and parameter array.
		/// </summary>
		public FBTypeCollection()
		{
		}


		/// <summary>
		/// 根据FBTypeID，获取FBType实例
		/// </summary>
		/// <param name="FBTypeID"></param>
		/// <returns></returns>
		public FBType FBType( int FBTypeID)
		{
			FBType oFBType = new FBType();
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@FBTypeID", SqlDbType.Int);
			spParams[0].Value = FBTypeID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFBType",spParams);
			// A missing ID yields a bare Exception with no message, so callers cannot tell it
			// apart from other failures by its type.
			if (dt.Rows.Count ==0)
			{
				throw new Exception();
			}
			// The ID is taken from the argument, not from the returned row.
			oFBType.FBTypeID=FBTypeID;
			// Each cast unboxes the column value, so FBItemID, ListOrder and IsDel must come back
			// as non-null int columns or an InvalidCastException is thrown. TypeName goes through
			// ToString, so a null there becomes an empty string.
			oFBType.FBItemID=(int)dt.Rows[0]["FBItemID"];
			oFBType.TypeName=dt.Rows[0]["TypeName"].ToString();
			oFBType.ListOrder=(int)dt.Rows[0]["ListOrder"];
			oFBType.IsDel=(int)dt.Rows[0]["IsDel"];
			return oFBType;
		}

		/// <summary>
		/// 加入FBType实例
		/// </summary>
		/// <param name="oFBType"></param>
		public void Add(ref FBType oFBType)
		{
			// FBTypeID is not sent; the new ID comes back from the procedure instead.
			SqlParameter[] spParams = new SqlParameter[4];
			spParams[0] = new SqlParameter("@FBItemID", SqlDbType.Int);
			spParams[0].Value = oFBType.FBItemID;
			spParams[1] = new SqlParameter("@TypeName", SqlDbType.NVarChar);
			spParams[1].Value = oFBType.TypeName;
			spParams[2] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[2].Value = oFBType.ListOrder;
			spParams[3] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[3].Value = oFBType.IsDel;			

			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddFBType",spParams);
			// The new ID is read from the first result row and written into oFBType so the caller
			// sees it after the call. An empty result throws IndexOutOfRangeException here.
			oFBType.FBTypeID=int.Parse(dt.Rows[0]["FBTypeID"].ToString());
		}

		/// <summary>
		/// 更新FBType实例
		/// </summary>
		/// <param name="oFBType"></param>
		public void Update(FBType oFBType)
		{
			// All four data fields are sent together with FBTypeID as the key; the returned table
			// is not read.
			SqlParameter[] spParams = new SqlParameter[5];
			spParams[0] = new SqlParameter("@FBTypeID", SqlDbType.Int);
			spParams[0].Value = oFBType.FBTypeID;
			spParams[1] = new SqlParameter("@FBItemID", SqlDbType.Int);
			spParams[1].Value = oFBType.FBItemID;
			spParams[2] = new SqlParameter("@TypeName", SqlDbType.NVarChar);
			spParams[2].Value = oFBType.TypeName;
			spParams[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[3].Value = oFBType.ListOrder;
			spParams[4] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[4].Value = oFBType.IsDel;
			
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBType",spParams);
		}
		/// <summary>
		/// 删除FBType实例
		/// </summary>
		/// <param name="FBTypeID"></param>
		public void Delete(int FBTypeID)
		{
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@FBTypeID", SqlDbType.Int);
			spParams[0].Value = FBTypeID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Runs through ExecuteNonQuery, so nothing is read back from the delete.
			sqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelFBType",spParams);		
		}
		/// <summary>
		/// PreDelete， 只改变IsDel的值
		/// </summary>
		/// <param name="oFBType"></param>
		public void PreDelete(FBType oFBType)
		{
			// Only FBTypeID and the IsDel value already set on oFBType are sent; the other fields
			// are ignored.
			SqlParameter[] spParams = new SqlParameter[2];
			spParams[0] = new SqlParameter("@FBTypeID", SqlDbType.Int);
			spParams[0].Value = oFBType.FBTypeID;
			spParams[1] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[1].Value = oFBType.IsDel;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelFBType",spParams);
		}

		/// <summary>
		/// 获取实体集
		/// </summary>
		/// <returns></returns>
		public DataTable FBTypes()
		{
			DataTable dt = null;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Called without a parameter array, so the procedure gets no arguments.
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBType");
			return dt;
		}

		/// <summary>
		/// 更新排序
		/// </summary>
		public void UpdFBTypeOrd(int FBTypeID,int ListOrder)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[2];
			// Sends just one FBTypeID and its new ListOrder; nothing is returned to the caller.
			spParams[0] = new SqlParameter("@FBTypeID", SqlDbType.Int);
			spParams[0].Value = FBTypeID;
			spParams[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[1].Value = ListOrder;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBTypeOrd",spParams);
		}

		/// <summary>
		/// Returns the rows the procedure yields for the given FBItemID as an unprocessed
		/// DataTable.
		/// </summary>
		public DataTable ListFBTypeMgt(int FBItemID)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@FBItemID", SqlDbType.Int);
			spParams[0].Value = FBItemID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBTypeMgt",spParams);
			return dt;
		}
		/// <summary>
		/// Same call shape as ListFBTypeMgt, but it runs sp_ListFBTypeOrd instead.
		/// </summary>
		public DataTable ListFBTypeOrd(int FBItemID)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@FBItemID", SqlDbType.Int);
			spParams[0].Value = FBItemID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBTypeOrd",spParams);
			return dt;
		}
		
	}
}
