/*
 * Reads and writes LanPack records through stored procedures on the database named by the
 * MainBaseConn connection string. Each method builds its own SqlParameter array, creates a new
 * SqlHelper and looks up the connection string on every call, so this class keeps no state and
 * needs no call order. Single-record reads map the first result row onto a LanPack object, list
 * reads return the DataTable as the procedure produced it, and writes pass LanPack fields straight
 * to the matching procedure. Add is the only insert here that writes the new ID back into the
 * caller's object.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using Obtetro.AppPack.HelperCode;


namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// 语言包明细表
	/// </summary>
	public class LanPackCollection
	{
		public LanPackCollection()
		{
		}

		/// <summary>
		/// 获取语言包明细数据
		/// </summary>
		/// <param name="LanPackID"></param>
		/// <returns></returns>
		public LanPack LanPack(int LanPackID)
		{

			//实例化配置表数据类
			LanPack oLanPack = new LanPack();
			// The parameter name and SqlDbType must match what sp_GetLanPack declares, and the ID
			// is sent as a typed Int rather than being joined into the command text.
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value = LanPackID;
			SqlHelper oSqlHelper = new SqlHelper();
			DataTable dtPara = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetLanPack",parameter);

			// An unknown ID gives an empty table and ends here with a bare Exception that carries
			// no message, so callers cannot tell this case from other failures by its type.
			if (dtPara.Rows.Count == 0)
			{
				throw new System.Exception();
			}

			oLanPack.LanPackID=LanPackID;
			oLanPack.LanName=dtPara.Rows[0]["LanName"].ToString();
			oLanPack.XmlName=dtPara.Rows[0]["XmlName"].ToString();
			// These are unboxing casts, so IsUse must come back as tinyint (byte) and ListOrder as
			// int; any other column type, or a DBNull value, throws InvalidCastException.
			oLanPack.IsUse=(byte)dtPara.Rows[0]["IsUse"];
			oLanPack.ListOrder=(int)dtPara.Rows[0]["ListOrder"];
			
			return (oLanPack);
		}

		/// <summary>
		/// 增加一个语言包
		/// </summary>
		/// <param name="oLanPack"></param>
		public void Add(ref LanPack oLanPack)
		{
			SqlParameter[] parameter=new SqlParameter[4];
			parameter[0]=new SqlParameter("@LanName", SqlDbType.VarChar);
			parameter[0].Value=oLanPack.LanName;
			parameter[1]=new SqlParameter("@XmlName", SqlDbType.VarChar);
			parameter[1].Value=oLanPack.XmlName;
			parameter[2]=new SqlParameter("@IsUse", SqlDbType.TinyInt);
			parameter[2].Value=oLanPack.IsUse;
			parameter[3]=new SqlParameter("@ListOrder", SqlDbType.Int);
			parameter[3].Value=oLanPack.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddLanPack",parameter);
			// The new ID is read from the first row of the procedure's result and written into the
			// caller's object, so sp_AddLanPack must return a LanPackID column. An empty result
			// throws IndexOutOfRangeException here, and a non-numeric value makes int.Parse throw
			// FormatException.
			oLanPack.LanPackID= int.Parse(dt.Rows[0]["LanPackID"].ToString());
		}

		/// <summary>
		/// 更新一个语言包
		/// </summary>
		/// <param name="oLanPack"></param>
		public void Update(LanPack oLanPack)
		{
			SqlParameter[] parameter=new SqlParameter[5];
			parameter[0]=new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value=oLanPack.LanPackID;
			parameter[1]=new SqlParameter("@LanName", SqlDbType.VarChar);
			parameter[1].Value=oLanPack.LanName;
			parameter[2]=new SqlParameter("@XmlName", SqlDbType.VarChar);
			parameter[2].Value=oLanPack.XmlName;
			parameter[3]=new SqlParameter("@IsUse", SqlDbType.TinyInt);
			parameter[3].Value=oLanPack.IsUse;
			parameter[4]=new SqlParameter("@ListOrder", SqlDbType.Int);
			parameter[4].Value=oLanPack.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdLanPack",parameter);	
		}

		/// <summary>
		/// 删除一个语言包
		/// </summary>
		/// <param name="LanPackID"></param>
		public void Delete(int LanPackID)
		{
			SqlParameter[] parameter=new SqlParameter[1];
			parameter[0]=new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value=LanPackID;
			SqlHelper oSqlHelper=new SqlHelper();
			// ExecuteNonQuery is used because no rows are read back from the delete.
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelLanPack",parameter);	
		}

		
		/// <summary>
		/// 读取语言包列表
		/// </summary>
		/// <returns></returns>			
		public DataTable LanPacks()
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;

			//实例化SqlHelper
			SqlHelper oSqlHelper=new SqlHelper();
			
			// This call passes no parameter array, so sp_ListLanPack must take no required
			// parameters. The procedure alone decides the rows, the columns and their order.
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPack");

			return oDT;
		}

		/// <summary>
		/// 更新语言包排序
		/// </summary>
		public void UpdLanPackOrd(int LanPackID, int ListOrder)
		{
			// Sends only the ID and the new order, so a pack can be reordered without resending
			// its other fields.
			SqlParameter[] parameter=new SqlParameter[2];
			parameter[0]=new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value=LanPackID;
			parameter[1]=new SqlParameter("@ListOrder", SqlDbType.Int);
			parameter[1].Value=ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdLanPackOrd",parameter);	
		}

		/// <summary>
		/// 获取生效语言包的列表
		/// </summary>
		/// <returns></returns>					
		public DataTable ListLanPackOrd()
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;

			//实例化SqlHelper
			SqlHelper oSqlHelper=new SqlHelper();
			
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackOrd");

			return oDT;
		}

		/// <summary>
		/// 管理员增加一个语言包
		/// </summary>
		/// <param name="oLanPack"></param>
		public void AddLanPackMgt(ref LanPack oLanPack)
		{
			// Sends the same four fields as Add, but to sp_AddLanPackMgt. It reads nothing back,
			// so oLanPack.LanPackID keeps whatever value the caller set.
			SqlParameter[] parameter=new SqlParameter[4];
			parameter[0]=new SqlParameter("@LanName", SqlDbType.VarChar);
			parameter[0].Value=oLanPack.LanName;
			parameter[1]=new SqlParameter("@XmlName", SqlDbType.VarChar);
			parameter[1].Value=oLanPack.XmlName;
			parameter[2]=new SqlParameter("@IsUse", SqlDbType.TinyInt);
			parameter[2].Value=oLanPack.IsUse;
			parameter[3]=new SqlParameter("@ListOrder", SqlDbType.Int);
			parameter[3].Value=oLanPack.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddLanPackMgt",parameter);
		}

		/// <summary>
		/// 管理员更新一个语言包
		/// </summary>
		/// <param name="oLanPack"></param>
		public void UpdLanPackMgt(LanPack oLanPack)
		{
			SqlParameter[] parameter=new SqlParameter[5];
			parameter[0]=new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value=oLanPack.LanPackID;
			parameter[1]=new SqlParameter("@LanName", SqlDbType.VarChar);
			parameter[1].Value=oLanPack.LanName;
			parameter[2]=new SqlParameter("@XmlName", SqlDbType.VarChar);
			parameter[2].Value=oLanPack.XmlName;
			parameter[3]=new SqlParameter("@IsUse", SqlDbType.TinyInt);
			parameter[3].Value=oLanPack.IsUse;
			parameter[4]=new SqlParameter("@ListOrder", SqlDbType.Int);
			parameter[4].Value=oLanPack.ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdLanPackMgt",parameter);	
		}

		/// <summary>
		/// 更新一个语言包的生效
		/// </summary>
		/// <param name="LanPackID"></param>
		/// <param name="IsUse"></param>
		public void UpdLanPackUse(int LanPackID, byte IsUse)
		{
			// Sends only the ID and the IsUse byte, so the IsUse value can change without touching
			// the other fields.
			SqlParameter[] parameter=new SqlParameter[2];
			parameter[0]=new SqlParameter("@LanPackID", SqlDbType.Int);
			parameter[0].Value=LanPackID;
			parameter[1]=new SqlParameter("@IsUse", SqlDbType.TinyInt);
			parameter[1].Value=IsUse;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable dt=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdLanPackUse",parameter);	
		}

		/// <summary>
		/// 读取生效语言包第一行的指定列
		/// </summary>
		/// <returns></returns>			
		public string GetLanPackUse(byte RowNo)
		{
			//实例化返回DataTable
			DataTable	oDT				=	null;
			//参数
			SqlParameter[] parameter = new SqlParameter[0];
			//实例化SqlHelper
			SqlHelper oSqlHelper=new SqlHelper();
			
			// An empty parameter array is passed, so sp_ListLanPackUse is called with no
			// arguments.
			oDT = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackUse", parameter);

			if(oDT.Rows.Count > 0)
			{
				// RowNo is used as a column index into the first row, not as a row number: 0
				// returns the first column, 1 the second, and so on. An index past the last column
				// throws IndexOutOfRangeException, and a DBNull value becomes an empty string
				// through ToString.
				return oDT.Rows[0][RowNo].ToString();
			}
			else
			{
				// A result with no rows yields an empty string rather than an exception, unlike
				// the single-record LanPack lookup.
				return "";
			}			
		}
	}
}
