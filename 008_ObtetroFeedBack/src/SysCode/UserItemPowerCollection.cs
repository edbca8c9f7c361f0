/*
 * Manages UserItemPower rows, which link a WebItemID and a UserInfoID to a UserPowerID, through
 * stored procedures on the "MainBaseConn" connection string. Each method builds a parameter array,
 * creates its own SqlHelper and makes one call, so no state carries between calls. UserItemPower
 * returns a filled object, and Add writes the generated key back into the caller's object. The
 * remaining methods return raw DataTables, a single count, or nothing. PageUserItemPowerByPower
 * and PageUserItemPowerByPowerCon take the same UserPowerID, so a page of rows and the matching
 * total come from the same filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace Obtetro.FeedBack.SysCode
{
	public class UserItemPowerCollection
	{
		public UserItemPowerCollection()
		{
		}

		/// <summary>
		/// Loads one record from the first row of sp_GetUserItemPower. Zero rows raise a bare
		/// Exception with no message.
		/// </summary>
		public UserItemPower UserItemPower(int UserItemPowerID)
		{
			UserItemPower oUserItemPower = new UserItemPower();

			SqlParameter[] oParams = new SqlParameter[1]
			{
				new SqlParameter("@UserItemPowerID", SqlDbType.Int)
			};

			oParams[0].Value = UserItemPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();

			DataTable objRs = null;

			objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetUserItemPower", oParams);

			if (objRs.Rows.Count == 0)
			{
				throw new Exception();
			}
			else
			{
                oUserItemPower.UserItemPowerID = UserItemPowerID;
                // Each direct (int) unboxing throws InvalidCastException if the column is NULL or
                // is not a SQL int.
                oUserItemPower.WebItemID = (int)objRs.Rows[0]["WebItemID"];
                oUserItemPower.UserInfoID = (int)objRs.Rows[0]["UserInfoID"];
                oUserItemPower.UserPowerID = (int)objRs.Rows[0]["UserPowerID"];
			}

			return oUserItemPower;
		}

		/// <summary>
		/// Inserts the three link values and sets UserItemPowerID from the first returned row. If
		/// no row comes back, the Rows[0] indexer throws.
		/// </summary>
		public void Add(ref UserItemPower oUserItemPower)
		{

			SqlParameter[] oParams=new SqlParameter[3]
			{
				new SqlParameter("@WebItemID", SqlDbType.Int), 
				new SqlParameter("@UserInfoID", SqlDbType.Int), 
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};

			oParams[0].Value = oUserItemPower.WebItemID;

			oParams[1].Value = oUserItemPower.UserInfoID;

			oParams[2].Value = oUserItemPower.UserPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddUserItemPower", oParams);

			oUserItemPower.UserItemPowerID = int.Parse(objRs.Rows[0]["UserItemPowerID"].ToString());
		}

		/// <summary>
		/// Identifies the row by UserItemPowerID and sends all three link values.
		/// </summary>
		public void Update(UserItemPower oUserItemPower)
		{

			SqlParameter[] oParams=new SqlParameter[4]
			{
			new SqlParameter("@UserItemPowerID", SqlDbType.Int), 
				new SqlParameter("@WebItemID", SqlDbType.Int), 
				new SqlParameter("@UserInfoID", SqlDbType.Int), 
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};

			oParams[0].Value = oUserItemPower.UserItemPowerID;

			oParams[1].Value = oUserItemPower.WebItemID;

			oParams[2].Value = oUserItemPower.UserInfoID;

			oParams[3].Value = oUserItemPower.UserPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower", oParams);
		}

		public void Delete(int UserItemPowerID)
		{

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@UserItemPowerID", SqlDbType.Int)
			};

			oParams[0].Value = UserItemPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			// Runs through ExecuteNonQuery, so no result is read.
			SqlHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelUserItemPower", oParams);
		}

		public DataTable UserItemPowers()
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPower");

			return objRs;
		}

		public void UpdUserItemPower(int WebItemID, int UserInfoID, int UserPowerID)
		{

			SqlParameter[] oParams=new SqlParameter[3]
			{
				new SqlParameter("@WebItemID", SqlDbType.Int), 
				new SqlParameter("@UserInfoID", SqlDbType.Int), 
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};

			oParams[0].Value = WebItemID;

			oParams[1].Value = UserInfoID;

			oParams[2].Value = UserPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdUserItemPower", oParams);
		}

		/// <summary>
		/// PageSize and PageIndex go to the procedure unchanged; the procedure picks the rows.
		/// </summary>
		public DataTable PageUserItemPowerByPower(int UserPowerID, int PageSize, int PageIndex)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[3]
			{
				new SqlParameter("@UserPowerID", SqlDbType.Int), 
				new SqlParameter("@PageSize", SqlDbType.Int), 
				new SqlParameter("@PageIndex", SqlDbType.Int)
			};

			oParams[0].Value = UserPowerID;

			oParams[1].Value = PageSize;

			oParams[2].Value = PageIndex;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPower", oParams);

			return objRs;
		}

		public int PageUserItemPowerByPowerCon(int UserPowerID)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};

			oParams[0].Value = UserPowerID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageUserItemPowerByPowerCon", oParams);

			// Returns the first cell of the first row. It throws if no row comes back or if the
			// value is NULL or not a SQL int.
			return (int)objRs.Rows[0][0];
		}

		public DataTable ListUserItemPowerByUser(int UserInfoID)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@UserInfoID", SqlDbType.Int)
			};

			oParams[0].Value = UserInfoID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUser", oParams);

			return objRs;
		}


        /// <summary>
        /// Filters by both the item and the user, whereas ListUserItemPowerByUser filters by the
        /// user alone.
        /// </summary>
        public DataTable ListUserItemPowerByUserItem(int WebItemID, int UserInfoID)
        {
            DataTable objRs = null;

            SqlParameter[] oParams = new SqlParameter[2]
			{
				new SqlParameter("@WebItemID", SqlDbType.Int), 
				new SqlParameter("@UserInfoID", SqlDbType.Int)
			};

            oParams[0].Value = WebItemID;

            oParams[1].Value = UserInfoID;

            Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserItemPowerByUserItem", oParams);

            return objRs;
		}
		
	}
}
