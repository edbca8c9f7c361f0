/*
 * Stores and queries per-IP vote records (HPVoteIP) through stored procedures on the MainBaseConn
 * database, using the same pattern as HPVoteCollection. Each call builds its parameters and a new
 * SqlHelper, then either copies the first result row into an object or hands back a DataTable. Add
 * writes the database-assigned HPVoteIPID back into the caller's object. VoteDate is sent as
 * SmallDateTime in every method that passes it, which keeps only minute precision and a narrower
 * range than a .NET DateTime, so out-of-range values fail and seconds are rounded.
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

    	public class HPVoteIPCollection
	{
		public  HPVoteIPCollection()
		{
		}

		/// <summary>
		/// 取得一個HPVoteIP物件
		/// </summary>
		//oHPVoteIP 所要取得的HPVoteIP物件 
		public HPVoteIP  HPVoteIP(int HPVoteIPID)
		{
			HPVoteIP oHPVoteIP = new HPVoteIP ();
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@HPVoteIPID" , SqlDbType.Int);
			oParm[0].Value  =  HPVoteIPID;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetHPVoteIP",oParm);
			if( objTable.Rows.Count ==0)
			{
				// As in HPVoteCollection, an unknown ID throws a bare Exception rather than
				// returning null.
				throw(new Exception());
			}
				oHPVoteIP.HPVoteIPID  =  HPVoteIPID ;
				oHPVoteIP.IPADD  =  objTable.Rows[0]["IPADD"].ToString() ;
				oHPVoteIP.HPArticleID  =  (int)objTable.Rows[0]["HPArticleID"] ;
				// This unboxing cast needs a non-null datetime column; DBNull throws
				// InvalidCastException.
				oHPVoteIP.VoteDate  =  (DateTime)objTable.Rows[0]["VoteDate"] ;
			return oHPVoteIP;
		}

		/// <summary>
		/// 該方法用來在資料庫中插入HPVoteIP資料
		/// </summary>
		//oHPVoteIP 所要操作的HPVoteIP物件 
		public void Add(ref  HPVoteIP oHPVoteIP)
		{
			SqlParameter[] oParm = new SqlParameter[3];
			oParm[0] =  new SqlParameter("@IPADD" , SqlDbType.VarChar);
			oParm[0].Value  =  oHPVoteIP.IPADD ;
			oParm[1] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			oParm[1].Value  =  oHPVoteIP.HPArticleID ;
			oParm[2] =  new SqlParameter("@VoteDate" , SqlDbType.SmallDateTime);
			oParm[2].Value  =  oHPVoteIP.VoteDate ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddHPVoteIP",oParm);
			// The new ID is parsed from the text of the first result row, e.g. 17 becomes "17" and
			// then 17; a procedure that returns no row makes Rows[0] throw.
			oHPVoteIP.HPVoteIPID= int.Parse(objTable.Rows[0]["HPVoteIPID"].ToString()) ;
		}

		/// <summary>
		/// 該方法用來在資料庫中更新HPVoteIP資料
		/// </summary>
		//oHPVoteIP 所要操作的HPVoteIP物件 
		public void Update(HPVoteIP  oHPVoteIP)
		{
			// HPVoteIPID selects the row, and the other three values are sent alongside it in
			// full.
			SqlParameter[] oParm = new SqlParameter[4];
			oParm[0] =  new SqlParameter("@HPVoteIPID", SqlDbType.Int);
			oParm[0].Value  =  oHPVoteIP.HPVoteIPID ;
			oParm[1] =  new SqlParameter("@IPADD", SqlDbType.VarChar);
			oParm[1].Value  =  oHPVoteIP.IPADD ;
			oParm[2] =  new SqlParameter("@HPArticleID", SqlDbType.Int);
			oParm[2].Value  =  oHPVoteIP.HPArticleID ;
			oParm[3] =  new SqlParameter("@VoteDate" , SqlDbType.SmallDateTime);
			oParm[3].Value  =  oHPVoteIP.VoteDate ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdHPVoteIP",oParm);
		}

		/// <summary>
		/// 該方法用來刪除指定的HPVoteIP資料
		/// </summary>
		//HPVoteIPID 所要刪除的HPVoteIP物件的惟一標識 
		public void Delete(int  HPVoteIPID)
		{
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@HPVoteIPID" , SqlDbType.Int);
			oParm[0].Value  =  HPVoteIPID;
			SqlHelper oHelper =  new SqlHelper();
			// Runs through ExecuteNonQuery and reads nothing back, so no affected-row count is
			// checked.
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelHPVoteIP",oParm);
		}

		/// <summary>
		/// 該方法用來傳回HPVoteIP物件集合
		/// </summary>
		//objDataTable 傳回的HPVoteIP物件集合 
		public DataTable HPVoteIPs()
		{
			DataTable objDataTable = null;
            SqlHelper oHelper = new SqlHelper();
			// No filter is passed, so the result holds every row the procedure lists.
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListHPVoteIP");
			return objDataTable;
		}

		/// <summary>
		/// 該方法用來檢查並傳回匹配的HPVoteIP資料
		/// </summary>
		//objDataTable 傳回的HPVoteIP物件集合 
		public DataTable TopHPVoteIPForVote(string IPADD,int HPArticleID,DateTime VoteDate)
		{
			// The IP, article and date go to sp_TopHPVoteIPForVote, and its rows come back
			// unchanged as a table rather than as a single object.
			DataTable objDataTable = null;
			SqlParameter[] oParm = new SqlParameter[3];
			oParm[0] =  new SqlParameter("@IPADD" , SqlDbType.VarChar);
			oParm[0].Value  =  IPADD;
			oParm[1] =  new SqlParameter("@HPArticleID" , SqlDbType.Int);
			oParm[1].Value  =  HPArticleID;
			oParm[2] =  new SqlParameter("@VoteDate" , SqlDbType.SmallDateTime);
			// Sent as SmallDateTime like in Add, so the procedure receives the date at the same
			// minute precision that Add stored.
			oParm[2].Value  =  VoteDate;
            SqlHelper oHelper = new SqlHelper();
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopHPVoteIPForVote",oParm);
			return objDataTable;
		}
	}
}
