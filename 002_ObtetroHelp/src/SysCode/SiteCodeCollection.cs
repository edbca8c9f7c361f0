/*
 * Reads and writes SiteCode records through stored procedures on the database named by
 * MainBaseConn; every method builds its own SqlParameter array and a new SqlHelper, so calls share
 * no state. Rows are found either by SiteCodeID or by the pair of SiteCodeNo and WebItemID.
 * UpdSiteCodeBody and UpdSiteCodeStatus send a single value through that pair instead of sending
 * the whole record as Update does. The three single-row readers copy different sets of fields, so
 * a returned SiteCode holds defaults in whatever fields its reader skips. Add writes the
 * database-assigned SiteCodeID back into the caller's object.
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


namespace Obtetro.Help.SysCode 
{

    	public class SiteCodeCollection
	{
		public  SiteCodeCollection()
		{
		}

		/// <summary>
		/// 取得一個SiteCode物件
		/// </summary>
		//oSiteCode 所要取得的SiteCode物件 
		public SiteCode  SiteCode(int SiteCodeID)
		{
			SiteCode oSiteCode = new SiteCode ();
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@SiteCodeID" , SqlDbType.Int);
			oParm[0].Value  =  SiteCodeID;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteCode",oParm);
			if( objTable.Rows.Count ==0)
			{
				// An unknown SiteCodeID throws a bare Exception rather than returning null.
				throw(new Exception());
			}
				// The ID is taken from the argument, and the other seven fields come from the
				// first row.
				oSiteCode.SiteCodeID  =  SiteCodeID ;
				oSiteCode.SiteCodeNo  =  (int)objTable.Rows[0]["SiteCodeNo"] ;
				oSiteCode.CodeName  =  objTable.Rows[0]["CodeName"].ToString() ;
				oSiteCode.CodeBody  =  objTable.Rows[0]["CodeBody"].ToString() ;
				oSiteCode.DefaultCode  =  objTable.Rows[0]["DefaultCode"].ToString() ;
				// The byte casts unbox, so OpenStatus and IsRule must come back as tinyint; an int
				// or DBNull column throws InvalidCastException even for a value such as 1.
				oSiteCode.OpenStatus  =  (byte)objTable.Rows[0]["OpenStatus"] ;
				oSiteCode.WebItemID  =  (int)objTable.Rows[0]["WebItemID"] ;
				oSiteCode.IsRule  =  (byte)objTable.Rows[0]["IsRule"] ;
			return oSiteCode;
		}

		/// <summary>
		/// 該方法用來在資料庫中插入SiteCode資料
		/// </summary>
		//oSiteCode 所要操作的SiteCode物件 
		public void Add(ref  SiteCode oSiteCode)
		{
			SqlParameter[] oParm = new SqlParameter[7];
			oParm[0] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			oParm[0].Value  =  oSiteCode.SiteCodeNo ;
			// CodeName alone goes as NVarChar, while CodeBody and DefaultCode go as VarChar, the
			// non-Unicode type.
			oParm[1] =  new SqlParameter("@CodeName" , SqlDbType.NVarChar);
			oParm[1].Value  =  oSiteCode.CodeName ;
			oParm[2] =  new SqlParameter("@CodeBody" , SqlDbType.VarChar);
			oParm[2].Value  =  oSiteCode.CodeBody ;
			oParm[3] =  new SqlParameter("@DefaultCode" , SqlDbType.VarChar);
			oParm[3].Value  =  oSiteCode.DefaultCode ;
			oParm[4] =  new SqlParameter("@OpenStatus" , SqlDbType.TinyInt);
			oParm[4].Value  =  oSiteCode.OpenStatus ;
			oParm[5] =  new SqlParameter("@WebItemID" , SqlDbType.Int);
			oParm[5].Value  =  oSiteCode.WebItemID ;
			oParm[6] =  new SqlParameter("@IsRule" , SqlDbType.TinyInt);
			oParm[6].Value  =  oSiteCode.IsRule ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteCode",oParm);
			// The new ID is read from the text of the first row, e.g. "8" parses to 8; a result
			// with no row makes Rows[0] throw.
			oSiteCode.SiteCodeID= int.Parse(objTable.Rows[0]["SiteCodeID"].ToString()) ;
		}

		/// <summary>
		/// 該方法用來在資料庫中更新SiteCode資料
		/// </summary>
		//oSiteCode 所要操作的SiteCode物件 
		public void Update(SiteCode  oSiteCode)
		{
			// Every field, including SiteCodeID, is sent. An object from TopSiteCodeByNo has
			// WebItemID and IsRule at 0, and one from GetSiteCodeByNoID has SiteCodeID at 0, so
			// passing either here would send those defaults.
			SqlParameter[] oParm = new SqlParameter[8];
			oParm[0] =  new SqlParameter("@SiteCodeID" , SqlDbType.Int);
			oParm[0].Value  =  oSiteCode.SiteCodeID ;
			oParm[1] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			oParm[1].Value  =  oSiteCode.SiteCodeNo ;
			oParm[2] =  new SqlParameter("@CodeName" , SqlDbType.NVarChar);
			oParm[2].Value  =  oSiteCode.CodeName ;
			oParm[3] =  new SqlParameter("@CodeBody" , SqlDbType.VarChar);
			oParm[3].Value  =  oSiteCode.CodeBody ;
			oParm[4] =  new SqlParameter("@DefaultCode" , SqlDbType.VarChar);
			oParm[4].Value  =  oSiteCode.DefaultCode ;
			oParm[5] =  new SqlParameter("@OpenStatus" , SqlDbType.TinyInt);
			oParm[5].Value  =  oSiteCode.OpenStatus ;
			oParm[6] =  new SqlParameter("@WebItemID" , SqlDbType.Int);
			oParm[6].Value  =  oSiteCode.WebItemID ;
			oParm[7] =  new SqlParameter("@IsRule" , SqlDbType.TinyInt);
			oParm[7].Value  =  oSiteCode.IsRule ;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCode",oParm);
		}

		/// <summary>
		/// 該方法用來刪除指定的SiteCode資料
		/// </summary>
		//SiteCodeID 所要刪除的SiteCode物件的惟一標識 
		public void Delete(int  SiteCodeID)
		{
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@SiteCodeID" , SqlDbType.Int);
			oParm[0].Value  =  SiteCodeID;
			SqlHelper oHelper =  new SqlHelper();
			// Nothing is read back, so whether a row was removed is not reported.
			oHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteCode",oParm);
		}

		/// <summary>
		/// 該方法用來傳回SiteCode物件集合
		/// </summary>
		//objDataTable 傳回的SiteCode物件集合 
		public DataTable SiteCodes()
		{
			DataTable objDataTable = null;
            SqlHelper oHelper = new SqlHelper();
			// No parameters are passed, so every record the procedure lists comes back in one
			// DataTable.
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteCode");
			return objDataTable;
		}

		/// <summary>
		/// 該方法用來傳回SiteCode物件集合
		/// </summary>
		//objDataTable 傳回的SiteCode物件集合 
		public DataTable ListSiteCodeByNo(int WebItemID)
		{
			DataTable objDataTable = null;
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@WebItemID" , SqlDbType.Int);
			// Although the method name says ByNo, the only value passed is WebItemID; the rows
			// returned are whatever sp_ListSiteCodeByNo yields for that item.
			oParm[0].Value  =  WebItemID;
            SqlHelper oHelper = new SqlHelper();
			objDataTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteCodeByNo",oParm);
			return objDataTable;
		}

		/// <summary>
		/// 該方法用來在資料庫中更新SiteCode資料
		/// </summary>
		//SiteCodeNo、WebItemID 所要更新的SiteCode的編號與項目 
		public void UpdSiteCodeBody(int SiteCodeNo,string CodeBody,int WebItemID)
		{
			SqlParameter[] oParm = new SqlParameter[3];
			oParm[0] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			// SiteCodeNo and WebItemID together identify the record, and only CodeBody is sent as
			// a value, so no other field is passed to the procedure.
			oParm[0].Value  =  SiteCodeNo;
			oParm[1] =  new SqlParameter("@CodeBody" , SqlDbType.VarChar);
			oParm[1].Value  =  CodeBody;
            oParm[2] = new SqlParameter("@WebItemID", SqlDbType.Int);
			oParm[2].Value  =  WebItemID;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCodeBody",oParm);
		}

		/// <summary>
		/// 該方法用來在資料庫中更新SiteCode資料
		/// </summary>
		//SiteCodeNo、WebItemID 所要更新的SiteCode的編號與項目 
		public void UpdSiteCodeStatus(int SiteCodeNo,byte OpenStatus,int WebItemID)
		{
			SqlParameter[] oParm = new SqlParameter[3];
			oParm[0] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			// Keyed the same way as UpdSiteCodeBody, but the value sent is OpenStatus as a TinyInt
			// from 0 to 255.
			oParm[0].Value  =  SiteCodeNo;
			oParm[1] =  new SqlParameter("@OpenStatus" , SqlDbType.TinyInt);
			oParm[1].Value  =  OpenStatus;
            oParm[2] = new SqlParameter("@WebItemID", SqlDbType.Int);
			oParm[2].Value  =  WebItemID;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCodeStatus",oParm);
		}

		/// <summary>
		/// 取得一個SiteCode物件
		/// </summary>
		//oSiteCode 所要取得的SiteCode物件 
		public SiteCode  TopSiteCodeByNo(int SiteCodeNo)
		{
			SiteCode oSiteCode = new SiteCode ();
			SqlParameter[] oParm = new SqlParameter[1];
			oParm[0] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			// Looks up by SiteCodeNo alone with no WebItemID, and only the first returned row is
			// used.
			oParm[0].Value  =  SiteCodeNo;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopSiteCodeByNo",oParm);
			if( objTable.Rows.Count ==0)
			{
				throw(new Exception());
			}
				oSiteCode.SiteCodeID  =  (int)objTable.Rows[0]["SiteCodeID"] ;
				oSiteCode.SiteCodeNo  =  (int)objTable.Rows[0]["SiteCodeNo"] ;
				oSiteCode.CodeName  =  objTable.Rows[0]["CodeName"].ToString() ;
				oSiteCode.CodeBody  =  objTable.Rows[0]["CodeBody"].ToString() ;
				oSiteCode.DefaultCode  =  objTable.Rows[0]["DefaultCode"].ToString() ;
				// WebItemID and IsRule are not copied here, so they stay 0 on the returned object.
				oSiteCode.OpenStatus  =  (byte)objTable.Rows[0]["OpenStatus"] ;
			return oSiteCode;
		}

		/// <summary>
		/// 取得一個SiteCode物件
		/// </summary>
		//oSiteCode 所要取得的SiteCode物件 
		public SiteCode  GetSiteCodeByNoID(int SiteCodeNo,int WebItemID)
		{
			SiteCode oSiteCode = new SiteCode ();
			SqlParameter[] oParm = new SqlParameter[2];
			oParm[0] =  new SqlParameter("@SiteCodeNo" , SqlDbType.Int);
			oParm[0].Value  =  SiteCodeNo;
            oParm[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
			oParm[1].Value  =  WebItemID;
			SqlHelper oHelper =  new SqlHelper();
			DataTable objTable = oHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteCodeByNoID",oParm);
			if( objTable.Rows.Count ==0)
			{
				// A missing number and item pair throws a bare Exception, so callers that treat
				// absence as normal must catch it.
				throw(new Exception());
			}
				// Only CodeBody and OpenStatus are filled. Because the object was created empty,
				// SiteCodeID, SiteCodeNo, WebItemID and IsRule stay 0, and CodeName and
				// DefaultCode stay null.
				oSiteCode.CodeBody  =  objTable.Rows[0]["CodeBody"].ToString() ;
				oSiteCode.OpenStatus  =  (byte)objTable.Rows[0]["OpenStatus"] ;
			return oSiteCode;
		}
	}
}
