/*
 * Wraps the stored procedures that store records linking a sort (HPSortID and its SortPath text)
 * to an article (HPArticleID) with a ListOrder position. Each method creates its own SqlHelper,
 * reads the MainBaseConn connection string from configuration on every call and runs exactly one
 * stored procedure, so no state is shared between calls and they need no set order. HPCream maps a
 * single result row into an object, and Add writes the database-generated ID back through its ref
 * argument. The list methods return the procedure's DataTable unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.App_Code
{
	/// <summary>
	/// Stateless data-access class: it declares no fields, so any instance behaves the same as any
	/// other.
	/// </summary>
	public class HPCreamCollection
	{
		#region  构造函数

		public  HPCreamCollection()
		{
		}
		#endregion

		#region  成员方法
	
		#region GetHPCream

		/// <summary>
		/// Fetches one record through sp_GetHPCream and copies the first result row into a new
		/// HPCream; any further rows are ignored.
		/// </summary>
		public HPCream HPCream(int HPCreamID)
		{
			HPCream oHPCream= new HPCream();

			SqlHelper ot = new Obtetro.Help.HelperCode.SqlHelper();
			SqlParameter[] pPara = new SqlParameter[1];
		
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPCreamID", SqlDbType.Int);
			pPara[0].Value = HPCreamID;


			DataTable dt = ot.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_GetHPCream",
						pPara);
			
			// A missing ID surfaces as a bare Exception with no message, so callers can tell "not
			// found" from other failures only by catching around this call.
			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			
			//获输出参数值
			oHPCream.HPCreamID = HPCreamID;
			// The (int) casts need the columns to be non-null integers; a DBNull or differently
			// typed value throws InvalidCastException instead of producing a default.
			oHPCream.HPSortID = (int)dt.Rows[0]["HPSortID"];
			oHPCream.SortPath = dt.Rows[0]["SortPath"].ToString();
			oHPCream.HPArticleID = (int)dt.Rows[0]["HPArticleID"];
			oHPCream.ListOrder = (int)dt.Rows[0]["ListOrder"];
			
			return oHPCream;
		}

		#endregion

		#region Add
 
		/// <summary>
		/// The ref parameter lets the generated HPCreamID reach the caller's variable; the other
		/// four fields are only read.
		/// </summary>
		public void Add(ref HPCream oHPCream)
		{
			SqlParameter[] pPara = new SqlParameter[4];
			DataTable dt;

			SqlHelper ht = new SqlHelper();
		
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPSortID", SqlDbType.Int);
			pPara[0].Value = oHPCream.HPSortID;
			// SortPath is sent as VarChar with no size set, leaving the parameter length to be
			// inferred from the value.
			pPara[1] = new SqlParameter("@SortPath", SqlDbType.VarChar);
			pPara[1].Value = oHPCream.SortPath;
			pPara[2] = new SqlParameter("@HPArticleID", SqlDbType.Int);
			pPara[2].Value = oHPCream.HPArticleID;
			pPara[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
			pPara[3].Value = oHPCream.ListOrder;

				
			dt = ht.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_AddHPCream",
						pPara);

			// Expects sp_AddHPCream to return a row with an HPCreamID column; an empty result
			// throws IndexOutOfRangeException, and a value that is not an integer makes int.Parse
			// throw FormatException.
			oHPCream.HPCreamID=int.Parse(dt.Rows[0]["HPCreamID"].ToString());

		}
		#endregion
		
		#region Update
		/// <summary>
		/// Sends HPCreamID together with all four data fields, so every field is overwritten with
		/// whatever the object currently holds; the returned table is never read.
		/// </summary>
		public void Update(HPCream oHPCream)
		{
			SqlParameter[] pPara = new SqlParameter[5];
			DataTable dt;

			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPCreamID", SqlDbType.Int);
			pPara[0].Value = oHPCream.HPCreamID;
			pPara[1] = new SqlParameter("@HPSortID", SqlDbType.Int);
			pPara[1].Value = oHPCream.HPSortID;
			pPara[2] = new SqlParameter("@SortPath", SqlDbType.VarChar);
			pPara[2].Value = oHPCream.SortPath;
			pPara[3] = new SqlParameter("@HPArticleID", SqlDbType.Int);
			pPara[3].Value = oHPCream.HPArticleID;
			pPara[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
			pPara[4].Value = oHPCream.ListOrder;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_UpdHPCream",
						pPara);
		}

		#endregion
		
		#region Delete
		/// <summary>
		/// Uses ExecuteNonQuery because no result rows are needed.
		/// </summary>
		public void Delete(int HPCreamID)
		{
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();
		
			//生成命令参数
			pPara[0] = new SqlParameter("@HPCreamID", SqlDbType.Int);
			pPara[0].Value = HPCreamID;

			ot.ExecuteNonQuery( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
							CommandType.StoredProcedure, 
							"sp_DelHPCream",
							pPara);
		}
		#endregion

		#region ListHPCream
		
		/// <summary>
		/// Calls the overload without a parameter array because sp_ListHPCream takes no arguments.
		/// </summary>
		public DataTable HPCreams()
		{
			DataTable dt = null;
		
			SqlHelper ot = new SqlHelper();

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListHPCream");

			return dt;
		}

		#endregion


		#region UpdHPCreamOrd

		/// <summary>
		/// Changes only the ListOrder of one record, without loading or resending its other fields
		/// as Update does.
		/// </summary>
		public void UpdHPCreamOrd(int HPCreamID, int ListOrder)
		{
			SqlParameter[] pPara = new SqlParameter[2];
			DataTable dt;
			
			SqlHelper ot = new SqlHelper();
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPCreamID", SqlDbType.Int);
			pPara[0].Value = HPCreamID;
			pPara[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
			pPara[1].Value = ListOrder;


			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_UpdHPCreamOrd",
						pPara);

		}
		#endregion


		#region ListHPCreamOrd

		/// <summary>
		/// Filters by the SortPath text, whereas ListHPCreamByIDOrd filters by the numeric
		/// HPSortID.
		/// </summary>
		public DataTable ListHPCreamOrd(string SortPath)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
			pPara[0].Value = SortPath;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListHPCreamOrd",
						pPara);

			return dt;
		}

		#endregion


		#region ListHPCreamByIDOrd

		public DataTable ListHPCreamByIDOrd(int HPSortID)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPSortID", SqlDbType.Int);
			pPara[0].Value = HPSortID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListHPCreamByIDOrd",
						pPara);

			return dt;
		}

		#endregion
	
	
		#region TopHPCreamByArticle

		/// <summary>
		/// Passes only the article ID; which rows are returned, and how many, is decided entirely
		/// by sp_TopHPCreamByArticle.
		/// </summary>
		public DataTable TopHPCreamByArticle(int HPArticleID)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@HPArticleID", SqlDbType.Int);
			pPara[0].Value = HPArticleID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_TopHPCreamByArticle",
						pPara);

			return dt;
		}

		#endregion


		#region TopHPCreamByCon

		/// <summary>
		/// TopCon and SortPath are passed through unchecked, so zero or negative values reach the
		/// procedure as they are.
		/// </summary>
		public DataTable TopHPCreamByCon(int TopCon, string SortPath)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[2];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@TopCon", SqlDbType.Int);
			pPara[0].Value = TopCon;
            pPara[1] = new SqlParameter("@SortPath", SqlDbType.VarChar);
			pPara[1].Value = SortPath;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_TopHPCreamByCon",
						pPara);

			return dt;
		}

		#endregion

	
        #region DelHPCreamByArticle

        /// <summary>
        /// Deletes by article ID rather than by record ID, so every row the procedure matches for
        /// that article is affected in a single call.
        /// </summary>
        public void DelHPCreamByArticle(int HPArticleID)
        {
            SqlParameter[] pPara = new SqlParameter[1];

            SqlHelper ot = new SqlHelper();

            //生成命令参数
            pPara[0] = new SqlParameter("@HPArticleID", SqlDbType.Int);
            pPara[0].Value = HPArticleID;

            ot.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                            CommandType.StoredProcedure,
                            "sp_DelHPCreamByArticle",
                            pPara);
        }
        #endregion

        #endregion
	}
}
