/*
 * Maps vote rows to and from HPVote objects by calling stored procedures on the database named by
 * the MainBaseConn connection string. Each method builds its own SqlParameter array and a fresh
 * SqlHelper, so calls share no state and can run in any order. Single reads and inserts copy
 * values between the first result row and the object's properties, while lists and rankings come
 * back as raw DataTables. Add writes the database-assigned HPVoteID back into the caller's object,
 * so an HPVote created in code gets its ID from Add before Update or Delete can address it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.App_Code
{

    	public class HPVoteCollection
	{
		public  HPVoteCollection()
		{
		}

		/// <summary>
		/// 取得一個HPVote物件
		/// </summary>
		//oHPVote 所要取得的HPVote物件 
		public HPVote  HPVote(int HPVoteID)
		{
			// The object is built before the query but is only returned once a matching row has
			// been found.
			HPVote oHPVote = new HPVote ();
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@HPVoteID" , SqlDbType.Int);
			oParm[0].Value  =  HPVoteID;
			SqlHelper oHelper =  new SqlHelper();
			// If the MainBaseConn entry is missing from configuration, the indexer yields null and
			// reading ConnectionString throws before any database call is made.
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetHPVote",oParm);
			if( objTable.Rows.Count ==0)
			{
				// An unknown ID throws a bare Exception instead of returning null, so callers that
				// only want to test whether a vote exists must catch it.
				throw(new Exception());
			}
				// The ID comes from the argument rather than the row, so it always equals what was
				// asked for.
				oHPVote.HPVoteID  =  HPVoteID ;
				// These casts unbox, so the columns must hold Int32 values; a DBNull or another
				// numeric type throws InvalidCastException, whereas SortPath goes through ToString
				// and does not throw on DBNull.
				oHPVote.HPSortID  =  (int)objTable.Rows[0]["HPSortID"] ;
				oHPVote.SortPath  =  objTable.Rows[0]["SortPath"].ToString() ;
				oHPVote.HPArticleID  =  (int)objTable.Rows[0]["HPArticleID"] ;
				oHPVote.VoteCon  =  (int)objTable.Rows[0]["VoteCon"] ;
			return oHPVote;
		}

		/// <summary>
		/// 該方法用來在資料庫中插入HPVote資料
		/// </summary>
		//oHPVote 所要操作的HPVote物件 
		public void Add(ref  HPVote oHPVote)
		{
			// Only four values are sent and no ID, because the database assigns HPVoteID and
			// returns it in the result row.
			SqlParameter[] oParm = new SqlParameter[4];
			oParm[0] =  new SqlParameter("@HPSortID" , SqlDbType.Int);
			oParm[0].Value  =  oHPVote.HPSortID ;
			oParm[1] =  new SqlParameter("@SortPath" , SqlDbType.VarChar);
			oParm[1].Value  =  oHPVote.SortPath ;
			oParm[2] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			oParm[2].Value  =  oHPVote.HPArticleID ;
			oParm[3] =  new SqlParameter("@VoteCon" , SqlDbType.Int);
			oParm[3].Value  =  oHPVote.VoteCon ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddHPVote",oParm);
			// Parsing the text form instead of unboxing accepts any numeric column type, e.g. a
			// decimal 42 prints as "42" and parses to 42; a result with no rows makes Rows[0]
			// throw.
			oHPVote.HPVoteID= int.Parse(objTable.Rows[0]["HPVoteID"].ToString()) ;
		}

		/// <summary>
		/// 該方法用來在資料庫中更新HPVote資料
		/// </summary>
		//oHPVote 所要操作的HPVote物件 
		public void Update(HPVote  oHPVote)
		{
			// Sends the same four values as Add plus HPVoteID to pick the row, so the object must
			// already carry a real ID from Add or HPVote.
			SqlParameter[] oParm = new SqlParameter[5];
			oParm[0] =  new SqlParameter("@HPVoteID" , SqlDbType.Int);
			oParm[0].Value  =  oHPVote.HPVoteID ;
			oParm[1] =  new SqlParameter("@HPSortID" , SqlDbType.Int);
			oParm[1].Value  =  oHPVote.HPSortID ;
			oParm[2] =  new SqlParameter("@SortPath" , SqlDbType.VarChar);
			oParm[2].Value  =  oHPVote.SortPath ;
			oParm[3] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			oParm[3].Value  =  oHPVote.HPArticleID ;
			oParm[4] =  new SqlParameter("@VoteCon" , SqlDbType.Int);
			oParm[4].Value  =  oHPVote.VoteCon ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHPVote",oParm);
		}

		/// <summary>
		/// 該方法用來刪除指定的HPVote資料
		/// </summary>
		//HPVoteID 所要刪除的HPVote物件的惟一標識 
		public void Delete(int  HPVoteID)
		{
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@HPVoteID" , SqlDbType.Int);
			oParm[0].Value  =  HPVoteID;
			SqlHelper oHelper =  new SqlHelper();
			// ExecuteNonQuery is used because nothing is read back, so whether a row was actually
			// removed is not reported here.
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelHPVote",oParm);
		}

		/// <summary>
		/// 該方法用來傳回HPVote物件集合
		/// </summary>
		//objDataTable 傳回的HPVote物件集合 
		public DataTable HPVotes()
		{
			DataTable objDataTable = null;
            SqlHelper oHelper = new SqlHelper();
			// No parameters are passed, so the procedure alone decides which rows and columns come
			// back.
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHPVote");
			return objDataTable;
		}

		/// <summary>
		/// 該方法用來在資料庫中插入HPVote資料
		/// </summary>
		//oHPVote 所要操作的HPVote物件 
		public void AddHPVoteForVote(ref  HPVote oHPVote)
		{
			// Sends the same four values as Add but to sp_AddHPVoteForVote, and no result is read,
			// so oHPVote.HPVoteID keeps whatever value it had; callers that need the new ID must
			// use Add.
			SqlParameter[] oParm = new SqlParameter[4];
			oParm[0] =  new SqlParameter("@HPSortID" , SqlDbType.Int);
			oParm[0].Value  =  oHPVote.HPSortID ;
			oParm[1] =  new SqlParameter("@SortPath" , SqlDbType.VarChar);
			oParm[1].Value  =  oHPVote.SortPath ;
			oParm[2] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			oParm[2].Value  =  oHPVote.HPArticleID ;
			oParm[3] =  new SqlParameter("@VoteCon" , SqlDbType.Int);
			oParm[3].Value  =  oHPVote.VoteCon ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddHPVoteForVote",oParm);
		}

		/// <summary>
		/// 該方法用來傳回指定分類路徑的HPVote排行
		/// </summary>
		//objDataTable 傳回的HPVote物件集合 
		public DataTable TopHPVoteRank(string SortPath)
		{
			DataTable objDataTable = null;
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@SortPath" , SqlDbType.VarChar);
			// The ranking is scoped to this one SortPath value, sent as VarChar just as Add and
			// Update store it.
			oParm[0].Value  =  SortPath;
            SqlHelper oHelper = new SqlHelper();
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopHPVoteRank",oParm);
			return objDataTable;
		}

		/// <summary>
		/// 該方法用來在資料庫中刪除HPVoteByArticle資料
		/// </summary>
		//HPArticleID 所要刪除投票資料的文章標識 
		public void DelHPVoteByArticle(int HPArticleID)
		{
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			// Keyed on HPArticleID rather than HPVoteID, unlike Delete.
			oParm[0].Value  =  HPArticleID;
			SqlHelper oHelper =  new SqlHelper();
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelHPVoteByArticle",oParm);
		}
	}
}
