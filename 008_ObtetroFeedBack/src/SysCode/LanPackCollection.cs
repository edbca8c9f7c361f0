/*
 * Reads and writes LanPack records through stored procedures on the MainBaseConn connection, using
 * a fresh HelperCode.SqlHelper for each call. Getters copy the first result row into a LanPack
 * object, writers map LanPack fields onto typed parameters, and list methods return the
 * procedure's DataTable unchanged. There are two parallel write paths, Add/Update and
 * AddLanPackMgt/UpdLanPackMgt, which send the same parameters to different procedures.
 * GetLanPackUse reads one cell from the first row of sp_ListLanPackUse and falls back to an empty
 * string when that procedure returns nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.FeedBack.SysCode
{
	/// <summary>
	/// Summary description for LanPackCollection.
	/// </summary>
	public class LanPackCollection
	{
		/// <summary>
		/// No state is held, so any instance serves as well as another.
		/// </summary>
		public LanPackCollection()
		{
		}

		/// <summary>
		/// 根据LanPackID，获取LanPack实例
		/// </summary>
		/// <param name="LanPackID"></param>
		/// <returns></returns>
		public LanPack LanPack( int LanPackID)
		{
			LanPack oLanPack = new LanPack();
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value = LanPackID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetLanPack",spParams);
			// An unknown LanPackID throws a bare Exception with no message.
			if (dt.Rows.Count ==0)
			{
				throw new Exception();
			}
			oLanPack.LanPackID=LanPackID;
			// LanName and XmlName go through ToString, so a null column becomes an empty string.
			// IsUse is unboxed as byte and ListOrder as int, so those columns must be non-null
			// tinyint and int, or an InvalidCastException is thrown.
			oLanPack.LanName=dt.Rows[0]["LanName"].ToString();
			oLanPack.XmlName=dt.Rows[0]["XmlName"].ToString();
			oLanPack.IsUse=(byte)dt.Rows[0]["IsUse"];
			oLanPack.ListOrder=(int)dt.Rows[0]["ListOrder"];
			return oLanPack;
		}

		/// <summary>
		/// 加入LanPack实例
		/// </summary>
		/// <param name="oLanPack"></param>
		public void Add(ref LanPack oLanPack)
		{
			// LanPackID is left out of the insert parameters; the procedure supplies it.
			SqlParameter[] spParams = new SqlParameter[4];
			spParams[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
			spParams[0].Value = oLanPack.LanName;
			spParams[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
			spParams[1].Value = oLanPack.XmlName;
			spParams[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
			spParams[2].Value = oLanPack.IsUse;
			spParams[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[3].Value = oLanPack.ListOrder;			

			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPack",spParams);
			// The generated ID from the first result row is written back into oLanPack. An empty
			// result throws IndexOutOfRangeException at this point.
			oLanPack.LanPackID=int.Parse(dt.Rows[0]["LanPackID"].ToString());
		}

		/// <summary>
		/// 更新LanPack实例
		/// </summary>
		/// <param name="oLanPack"></param>
		public void Update(LanPack oLanPack)
		{
			// Sends every field, with LanPackID selecting the row; the returned table is not used.
			SqlParameter[] spParams = new SqlParameter[5];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value = oLanPack.LanPackID;
			spParams[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
			spParams[1].Value = oLanPack.LanName;
			spParams[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
			spParams[2].Value = oLanPack.XmlName;
			spParams[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
			spParams[3].Value = oLanPack.IsUse;
			spParams[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[4].Value = oLanPack.ListOrder;
			
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPack",spParams);
		}
		/// <summary>
		/// 删除LanPack实例
		/// </summary>
		/// <param name="LanPackID"></param>
		public void Delete(int LanPackID)
		{
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value = LanPackID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Uses ExecuteNonQuery, so the deletion returns nothing to the caller.
			sqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelLanPack",spParams);		
		}
		/// <summary>
		/// 获取实体集
		/// </summary>
		/// <returns></returns>
		public DataTable LanPacks()
		{
			DataTable dt = null;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// No parameters are passed to sp_ListLanPack.
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPack");
			return dt;
		}

		/// <summary>
		/// Sets ListOrder for a single LanPackID per call.
		/// </summary>
		public void UpdLanPackOrd(int LanPackID, int ListOrder)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[2];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value =LanPackID;
			spParams[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[1].Value = ListOrder;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackOrd",spParams);
		}

		/// <summary>
		/// Returns the parameterless sp_ListLanPackOrd result as it comes.
		/// </summary>
		public DataTable ListLanPackOrd()
		{
			DataTable dt = null;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackOrd");
			return dt;
		}
		/// <summary>
		/// Takes the same four parameters as Add but sends them to sp_AddLanPackMgt. No ID is read
		/// back, so oLanPack.LanPackID keeps whatever value it had before the call.
		/// </summary>
		public void AddLanPackMgt(ref LanPack oLanPack)
		{
			SqlParameter[] spParams = new SqlParameter[4];
			spParams[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
			spParams[0].Value = oLanPack.LanName;
			spParams[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
			spParams[1].Value = oLanPack.XmlName;
			spParams[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
			spParams[2].Value = oLanPack.IsUse;
			spParams[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[3].Value = oLanPack.ListOrder;

			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPackMgt",spParams);
		}
		/// <summary>
		/// Mirrors Update parameter for parameter, but targets sp_UpdLanPackMgt.
		/// </summary>
		public void UpdLanPackMgt(LanPack oLanPack)
		{
			SqlParameter[] spParams = new SqlParameter[5];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value = oLanPack.LanPackID;
			spParams[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
			spParams[1].Value = oLanPack.LanName;
			spParams[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
			spParams[2].Value = oLanPack.XmlName;
			spParams[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
			spParams[3].Value = oLanPack.IsUse;
			spParams[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[4].Value = oLanPack.ListOrder;
			
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackMgt",spParams);
		}

		/// <summary>
		/// Changes only the IsUse flag of one LanPackID, passed as TinyInt to match the byte
		/// argument.
		/// </summary>
		public void UpdLanPackUse(int LanPackID,byte IsUse)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[2];
			spParams[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			spParams[0].Value =LanPackID;
			spParams[1] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
			spParams[1].Value = IsUse;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackUse",spParams);
		}


		/// <summary>
		/// RowNo is used as a column ordinal, not a row number: it picks a column of the first row.
		/// For example, RowNo 2 returns the third column's value as text. A value past the last
		/// column throws IndexOutOfRangeException.
		/// </summary>
		public string GetLanPackUse(byte RowNo)
		{
			DataTable dt = null;
			// An empty parameter array is passed, so the procedure gets no arguments.
			SqlParameter[] spParams = new SqlParameter[0];
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackUse",spParams);
			if (dt.Rows.Count>0)
			{
				return dt.Rows[0][RowNo].ToString();
			}
			else
			{
				// An empty result gives an empty string rather than an exception, unlike
				// LanPack().
				return "";
			}
		}
	}
}
