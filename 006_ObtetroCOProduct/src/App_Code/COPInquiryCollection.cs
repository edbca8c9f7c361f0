/*
 * Wraps the stored procedures for COPInquiry records, which hold a caption, body text, sender
 * contact fields, a post time and a status byte. Besides reading, adding, updating, deleting and
 * listing, it can change only the status, fetch one page of inquiries with a given status, and
 * read a single integer for that status. The class keeps no state; each call reads the
 * MainBaseConn connection string, builds its own parameters and runs its procedure through a new
 * SqlHelper. The paging pair PageCOPInquiryByStatus and PageCOPInquiryByStatusCon take the same
 * Status value, so a caller can query both for one filter.
 */
using System;
using Obtetro.COProduct.HelperCode;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Configuration;

namespace  Obtetro.COProduct.App_Code
{	
	///<summary>
	/// COPInquiryCollection
	/// </summary>

	public class COPInquiryCollection
	{

		#region constructors

		/// <summary>
		/// No fields are set up here; every method is self-contained.
		/// </summary>
		public COPInquiryCollection()
		{
		}
		#endregion


		#region Public Methods

		//Get One
		public COPInquiry COPInquiry(int COPInquiryID)
		{

			COPInquiry oCOPInquiry = new COPInquiry();
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPInquiryID", SqlDbType.Int)};
			parameters[0].Value = COPInquiryID;
			SqlHelper oSqlHelper = new SqlHelper();
			// The single-row lookup runs sp_GetCOPInquiry with the ID as its only parameter.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetCOPInquiry", parameters);
			// An unknown ID raises a bare Exception rather than returning null, so callers must
			// catch it.
			if (oDataTable.Rows.Count==0) {
				throw new Exception();
			}
			
				oCOPInquiry.COPInquiryID = COPInquiryID;
				oCOPInquiry.COPItemID = (int) oDataTable.Rows[0]["COPItemID"];
				// The text fields use ToString, so a DBNull column becomes an empty string instead
				// of throwing.
				oCOPInquiry.Caption = oDataTable.Rows[0]["Caption"].ToString();
				oCOPInquiry.Matter = oDataTable.Rows[0]["Matter"].ToString();
				oCOPInquiry.COName = oDataTable.Rows[0]["COName"].ToString();
				oCOPInquiry.PostName = oDataTable.Rows[0]["PostName"].ToString();
				oCOPInquiry.Email = oDataTable.Rows[0]["Email"].ToString();
				oCOPInquiry.TelePhone = oDataTable.Rows[0]["TelePhone"].ToString();
				oCOPInquiry.Fax = oDataTable.Rows[0]["Fax"].ToString();
				oCOPInquiry.Memo = oDataTable.Rows[0]["Memo"].ToString();
				// The (DateTime) and (byte) casts require a date column and a tinyint column. A
				// DBNull value or a wider integer type throws InvalidCastException.
				oCOPInquiry.PostTime = (DateTime) oDataTable.Rows[0]["PostTime"];
				oCOPInquiry.Status = (byte) oDataTable.Rows[0]["Status"];
			return oCOPInquiry;
		}

		//Add
		public void Add(ref COPInquiry oCOPInquiry)
		{
			// The free-text fields go as NVarChar so that non-ASCII text survives. Email,
			// TelePhone and Fax go as VarChar.
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPItemID", SqlDbType.Int),
						 new SqlParameter("@Caption", SqlDbType.NVarChar),
						 new SqlParameter("@Matter", SqlDbType.NVarChar),
						 new SqlParameter("@COName", SqlDbType.NVarChar),
						 new SqlParameter("@PostName", SqlDbType.NVarChar),
						 new SqlParameter("@Email", SqlDbType.VarChar),
						 new SqlParameter("@TelePhone", SqlDbType.VarChar),
						 new SqlParameter("@Fax", SqlDbType.VarChar),
						 new SqlParameter("@Memo", SqlDbType.NVarChar),
						 new SqlParameter("@PostTime", SqlDbType.SmallDateTime),
						 new SqlParameter("@Status", SqlDbType.TinyInt)};
			parameters[0].Value = oCOPInquiry.COPItemID;
			parameters[1].Value = oCOPInquiry.Caption;
			parameters[2].Value = oCOPInquiry.Matter;
			parameters[3].Value = oCOPInquiry.COName;
			parameters[4].Value = oCOPInquiry.PostName;
			parameters[5].Value = oCOPInquiry.Email;
			parameters[6].Value = oCOPInquiry.TelePhone;
			parameters[7].Value = oCOPInquiry.Fax;
			parameters[8].Value = oCOPInquiry.Memo;
			// SmallDateTime stores values to the minute, so the seconds in PostTime are rounded on
			// save, and dates outside its range are rejected by the database.
			parameters[9].Value = oCOPInquiry.PostTime;
			// A byte always fits TinyInt's range of 0 to 255, so Status needs no range check here.
			parameters[10].Value = oCOPInquiry.Status;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddCOPInquiry", parameters);
			// The new key is read from the first returned row and written into the caller's
			// object. If the procedure returns no row, this throws IndexOutOfRangeException.
			oCOPInquiry.COPInquiryID = Int32.Parse(oDataTable.Rows[0]["COPInquiryID"].ToString());
		}

		//Update
		public void Update(COPInquiry oCOPInquiry)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPInquiryID", SqlDbType.Int),
						 new SqlParameter("@COPItemID", SqlDbType.Int),
						 new SqlParameter("@Caption", SqlDbType.NVarChar),
						 new SqlParameter("@Matter", SqlDbType.NVarChar),
						 new SqlParameter("@COName", SqlDbType.NVarChar),
						 new SqlParameter("@PostName", SqlDbType.NVarChar),
						 new SqlParameter("@Email", SqlDbType.VarChar),
						 new SqlParameter("@TelePhone", SqlDbType.VarChar),
						 new SqlParameter("@Fax", SqlDbType.VarChar),
						 new SqlParameter("@Memo", SqlDbType.NVarChar),
						 new SqlParameter("@PostTime", SqlDbType.SmallDateTime),
						 new SqlParameter("@Status", SqlDbType.TinyInt)};
			parameters[0].Value = oCOPInquiry.COPInquiryID;
			parameters[1].Value = oCOPInquiry.COPItemID;
			parameters[2].Value = oCOPInquiry.Caption;
			parameters[3].Value = oCOPInquiry.Matter;
			parameters[4].Value = oCOPInquiry.COName;
			parameters[5].Value = oCOPInquiry.PostName;
			parameters[6].Value = oCOPInquiry.Email;
			parameters[7].Value = oCOPInquiry.TelePhone;
			parameters[8].Value = oCOPInquiry.Fax;
			parameters[9].Value = oCOPInquiry.Memo;
			parameters[10].Value = oCOPInquiry.PostTime;
			parameters[11].Value = oCOPInquiry.Status;

			SqlHelper oSqlHelper = new SqlHelper();
			// Every field is resent, so any field left unset on the object overwrites the stored
			// value.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPInquiry", parameters);

		}

		//Delete
		public void Delete(int COPInquiryID)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPInquiryID", SqlDbType.Int)};
			parameters[0].Value = COPInquiryID;

			SqlHelper oSqlHelper = new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelCOPInquiry", parameters);

		}

		//List
		public DataTable COPInquirys()
		{
			DataTable oDataTable = null;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListCOPInquiry");
			return oDataTable;
		}

		//UpdCOPInquiryStatus
		public void UpdCOPInquiryStatus(int COPInquiryID,byte Status)
		{
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@COPInquiryID", SqlDbType.Int),
						 new SqlParameter("@Status", SqlDbType.TinyInt)};
			// Only the key and the new status are sent, leaving the other stored fields untouched.
			parameters[0].Value = COPInquiryID;
			parameters[1].Value = Status;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdCOPInquiryStatus", parameters);

		}

		//PageCOPInquiryByStatus
		public DataTable PageCOPInquiryByStatus(byte Status,int PageSize,int PageIndex)
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@Status", SqlDbType.TinyInt),
						 new SqlParameter("@PageSize", SqlDbType.Int),
						 new SqlParameter("@PageIndex", SqlDbType.Int)};
			parameters[0].Value = Status;
			parameters[1].Value = PageSize;
			// PageSize and PageIndex are passed through unchecked; whether the first page is 0 or
			// 1 is decided by sp_PageCOPInquiryByStatus.
			parameters[2].Value = PageIndex;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageCOPInquiryByStatus",parameters);
			return oDataTable;
		}

		//PageCOPInquiryByStatusCon
		public int PageCOPInquiryByStatusCon(byte Status)
		{
			DataTable oDataTable = null;
			SqlParameter[] parameters = new SqlParameter[] {
						 new SqlParameter("@Status", SqlDbType.TinyInt)};
			parameters[0].Value = Status;
			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageCOPInquiryByStatusCon",parameters);
			// The result is the first column of the first row, cast straight to int. An empty
			// result throws IndexOutOfRangeException, and a non-int column throws
			// InvalidCastException.
			return (int)oDataTable.Rows[0][0];
		}
		#endregion
	}
}
