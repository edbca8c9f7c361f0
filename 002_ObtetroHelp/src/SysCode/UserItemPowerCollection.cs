/*
 * Wraps the stored procedures for records that tie a web item (WebItemID) and a user (UserInfoID)
 * to a power level (UserPowerID). Each method builds its own SqlHelper and parameter array, reads
 * the MainBaseConn connection string on every call and executes one stored procedure, so instances
 * hold no state. UserItemPower maps one row into an object, and Add returns the new ID through its
 * ref argument. PageUserItemPowerByPower returns one page of rows, and PageUserItemPowerByPowerCon
 * returns a single integer from a separate procedure that takes only the power filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.SysCode
{
	/// <summary>
	/// Declares no fields, so one instance can serve any number of calls.
	/// </summary>
	public class UserItemPowerCollection
	{
		#region  构造函数

		public UserItemPowerCollection()
		{
		}

		#endregion

		#region  成员方法
	
		#region GetUserItemPower

		/// <summary>
		/// Loads one record through sp_GetUserItemPower and uses only the first returned row.
		/// </summary>
		public UserItemPower UserItemPower(int UserItemPowerID)
		{
			UserItemPower oUserItemPower = new UserItemPower();

			SqlHelper ot = new Obtetro.Help.HelperCode.SqlHelper();
			SqlParameter[] pPara = new SqlParameter[1];
		
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
			pPara[0].Value = UserItemPowerID;


			DataTable dt = ot.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_GetUserItemPower",
						pPara);
			
			// An unknown ID throws a plain Exception with no message rather than returning null.
			if (dt.Rows.Count == 0)
			{
				throw new Exception();
			}
			
			//获输出参数值
			oUserItemPower.UserItemPowerID = UserItemPowerID;
			// The direct (int) casts throw InvalidCastException if any of the three columns comes
			// back as DBNull.
			oUserItemPower.WebItemID = (int)dt.Rows[0]["WebItemID"];
			oUserItemPower.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
			oUserItemPower.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
			
			return oUserItemPower;
		}

		#endregion

		#region Add
 
		/// <summary>
		/// Only the generated UserItemPowerID is written back into the caller's object; the other
		/// three fields are sent as they are.
		/// </summary>
		public void Add(ref UserItemPower oUserItemPower)
		{
			SqlParameter[] pPara = new SqlParameter[3];
			DataTable dt;

			SqlHelper ht = new SqlHelper();
		
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
			pPara[0].Value = oUserItemPower.WebItemID;
			pPara[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
			pPara[1].Value = oUserItemPower.UserInfoID;
			pPara[2] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			pPara[2].Value = oUserItemPower.UserPowerID;

				
			dt = ht.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_AddUserItemPower",
						pPara);

			// Reads the new ID from the first row's UserItemPowerID column; a missing row throws
			// IndexOutOfRangeException before the object is changed.
			oUserItemPower.UserItemPowerID=int.Parse(dt.Rows[0]["UserItemPowerID"].ToString());

		}
		#endregion
		
		#region Update
		/// <summary>
		/// Sends the record ID plus all three fields; the result table is assigned but never read.
		/// </summary>
		public void Update(UserItemPower oUserItemPower)
		{
			SqlParameter[] pPara = new SqlParameter[4];
			DataTable dt;

			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
			pPara[0].Value = oUserItemPower.UserItemPowerID;
			pPara[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
			pPara[1].Value = oUserItemPower.WebItemID;
			pPara[2] = new SqlParameter("@UserInfoID", SqlDbType.Int);
			pPara[2].Value = oUserItemPower.UserInfoID;
			pPara[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			pPara[3].Value = oUserItemPower.UserPowerID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_UpdUserItemPower",
						pPara);
		}

		#endregion
		
		#region Delete
		/// <summary>
		/// ExecuteNonQuery is used because the call produces no rows to read.
		/// </summary>
		public void Delete(int UserItemPowerID)
		{
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();
		
			//生成命令参数
			pPara[0] = new SqlParameter("@UserItemPowerID", SqlDbType.Int);
			pPara[0].Value = UserItemPowerID;

			ot.ExecuteNonQuery( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
							CommandType.StoredProcedure, 
							"sp_DelUserItemPower",
							pPara);
		}
		#endregion

		#region ListUserItemPower
		
		public DataTable UserItemPowers()
		{
			DataTable dt = null;
		
			SqlHelper ot = new SqlHelper();

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListUserItemPower");

			return dt;
		}

		#endregion


		#region UpdUserItemPower

		public void UpdUserItemPower(int WebItemID, int UserInfoID, int UserPowerID)
		{
			SqlParameter[] pPara = new SqlParameter[3];
			DataTable dt;
			
			SqlHelper ot = new SqlHelper();
			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
			pPara[0].Value = WebItemID;
			pPara[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
			pPara[1].Value = UserInfoID;
			pPara[2] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			pPara[2].Value = UserPowerID;


			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_UpdUserItemPower",
						pPara);

		}
		#endregion


		#region PageUserItemPowerByPower

		/// <summary>
		/// PageSize and PageIndex are forwarded unchanged; whether page numbering starts at 0 or 1
		/// depends on sp_PageUserItemPowerByPower.
		/// </summary>
		public DataTable PageUserItemPowerByPower(int UserPowerID, int PageSize, int PageIndex)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[3];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			pPara[0].Value = UserPowerID;
			pPara[1] = new SqlParameter("@PageSize", SqlDbType.Int);
			pPara[1].Value = PageSize;
			pPara[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
			pPara[2].Value = PageIndex;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_PageUserItemPowerByPower",
						pPara);

			return dt;
		}

		/// <summary>
		/// Runs a separate procedure filtered only by UserPowerID and returns column 0 of row 0
		/// cast to int; an empty result throws IndexOutOfRangeException, and a non-int column type
		/// throws InvalidCastException.
		/// </summary>
		public int PageUserItemPowerByPowerCon(int UserPowerID)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
			pPara[0].Value = UserPowerID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_PageUserItemPowerByPowerCon",
						pPara);

			return (int)dt.Rows[0][0];
		}
		#endregion


		#region ListUserItemPowerByUser

		public DataTable ListUserItemPowerByUser(int UserInfoID)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[1];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
			pPara[0].Value = UserInfoID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListUserItemPowerByUser",
						pPara);

			return dt;
		}

		#endregion
	
	
		#region ListUserItemPowerByUserItem

		/// <summary>
		/// Filters by both item and user, narrowing ListUserItemPowerByUser to the rows for a
		/// single web item.
		/// </summary>
		public DataTable ListUserItemPowerByUserItem(int WebItemID, int UserInfoID)
		{
			DataTable dt = null;
			SqlParameter[] pPara = new SqlParameter[2];
		
			SqlHelper ot = new SqlHelper();

			//生成存储过程输入参数
			pPara[0] = new SqlParameter("@WebItemID", SqlDbType.Int);
			pPara[0].Value = WebItemID;
			pPara[1] = new SqlParameter("@UserInfoID", SqlDbType.Int);
			pPara[1].Value = UserInfoID;

			dt = ot.ExecuteDataTable( System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
						CommandType.StoredProcedure, 
						"sp_ListUserItemPowerByUserItem",
						pPara);

			return dt;
		}

		#endregion
	
		#endregion
	}
}
