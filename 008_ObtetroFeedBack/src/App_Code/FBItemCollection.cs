/*
 * Reads and writes feedback items through stored procedures on the database named by the
 * MainBaseConn connection string, with one SqlHelper call per method. FBItem loads one row into an
 * FBItem object. Add and Update send its six data fields as typed parameters, and Update also
 * sends the ID. PreDelete and UpdFBItemOrd send just the ID and one value, and the list methods
 * return the procedure's DataTable unchanged. No state is kept between calls, because each method
 * builds its own parameter array and SqlHelper, so calls may come in any order.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.App_Code
{
	public class FBItemCollection
	{
	public FBItemCollection()
	{
	}
	
	/// <summary>
	/// 根据唯一ID返回内容管理主项目的内容
	/// </summary>
	/// <param name="FBItemID">FBItemID，int类型，请相应转换类型</param>
	public FBItem FBItem(int FBItemID)
	{
		FBItem oFBItem = new FBItem();
		//创建参数
		SqlParameter[] sqlParameters = new SqlParameter[1];
		sqlParameters[0]=new SqlParameter("@FBItemID",SqlDbType.Int);
		sqlParameters[0].Value = FBItemID;

		SqlHelper oSqlHelper=new SqlHelper();
		//取得数据库内容
		DataTable oDataTable= oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFBItem",sqlParameters);
		// An unknown ID gives an empty table and a bare Exception with no message, so callers that
		// may look up a removed ID must catch it. Only row 0 is read below, and any further rows
		// are ignored.
		if (oDataTable.Rows.Count==0) throw new System.Exception();
		//导入属性
		oFBItem.FBItemID = FBItemID;
		// Text columns go through ToString, so a NULL in them yields DBNull's string form instead
		// of throwing.
		oFBItem.ItemName = oDataTable.Rows[0]["ItemName"].ToString();
		oFBItem.ItemInfo = oDataTable.Rows[0]["ItemInfo"].ToString();
		// These are unboxing casts. Status must come back as exactly tinyint (byte), and ListOrder
		// and IsDel as int. A NULL or any other numeric type throws InvalidCastException.
		oFBItem.Status = (byte)(oDataTable.Rows[0]["Status"]);
		oFBItem.ListOrder = (int)(oDataTable.Rows[0]["ListOrder"]);
		oFBItem.IsDel = (int)(oDataTable.Rows[0]["IsDel"]);
		oFBItem.FBObject = oDataTable.Rows[0]["FBObject"].ToString();
		//返回结构
		return oFBItem ;
	}

	/// <summary>
	/// 添加一个内容管理主项目
	/// </summary>
	/// <param name="oFBItem">用以添加的完整结构（结构内ItemName不能为空），oFBItem.FBItemID为返回新ID</param>
	public void Add(ref FBItem oFBItem)
	{
		// Parameters are bound to sp_AddFBItem by name, not by array position. ItemName and
		// ItemInfo are NVarChar, but FBObject is VarChar, so it is sent as non-Unicode text.
		SqlParameter[] sqlParameters = new SqlParameter [6];
			sqlParameters[0]=new SqlParameter("@ItemName",SqlDbType.NVarChar);
			sqlParameters[0].Value=oFBItem.ItemName;
			sqlParameters[1]=new SqlParameter("@ItemInfo",SqlDbType.NVarChar);
			sqlParameters[1].Value=oFBItem.ItemInfo;
			sqlParameters[2]=new SqlParameter("@Status",SqlDbType.TinyInt);
			sqlParameters[2].Value=oFBItem.Status;
			sqlParameters[3]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[3].Value=oFBItem.ListOrder;
			sqlParameters[4]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[4].Value=oFBItem.IsDel;
			sqlParameters[5]=new SqlParameter("@FBObject",SqlDbType.VarChar);
			sqlParameters[5].Value=oFBItem.FBObject;

		SqlHelper oSqlHelper=new SqlHelper();
//执行并返回新ID
				    DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_AddFBItem",sqlParameters);
			// sp_AddFBItem must return a row with an FBItemID column. Its string form is parsed
			// and written back into oFBItem, which is how the caller learns the new ID. No row
			// makes Rows[0] throw, and a non-numeric value makes int.Parse throw FormatException.
			oFBItem.FBItemID = int.Parse(oDataTable.Rows[0]["FBItemID"].ToString());
	}


	/// <summary>
	/// 更新一个内容管理主项目，ID必须不为空
	/// </summary>
	/// <param name="oFBItem">用以更新的完整结构（结构内oFBItem.FBItemID,oFBItem.ItemName不能为空）</param>
	public void Update(FBItem oFBItem)
	{
		// Same fields as Add plus @FBItemID to pick the row. Every field is always sent, so a
		// caller changing one value should start from an object loaded by FBItem to keep the rest.
		SqlParameter[] sqlParameters = new SqlParameter [7];
			sqlParameters[0]=new SqlParameter("@FBItemID",SqlDbType.Int);
			sqlParameters[0].Value=oFBItem.FBItemID;
			sqlParameters[1]=new SqlParameter("@ItemName",SqlDbType.NVarChar);
			sqlParameters[1].Value=oFBItem.ItemName;
			sqlParameters[2]=new SqlParameter("@ItemInfo",SqlDbType.NVarChar);
			sqlParameters[2].Value=oFBItem.ItemInfo;
			sqlParameters[3]=new SqlParameter("@Status",SqlDbType.TinyInt);
			sqlParameters[3].Value=oFBItem.Status;
			sqlParameters[4]=new SqlParameter("@ListOrder",SqlDbType.Int);
			sqlParameters[4].Value=oFBItem.ListOrder;
			sqlParameters[5]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[5].Value=oFBItem.IsDel;
			sqlParameters[6]=new SqlParameter("@FBObject",SqlDbType.VarChar);
			sqlParameters[6].Value=oFBItem.FBObject;

		SqlHelper oSqlHelper=new SqlHelper();
			   DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdFBItem",sqlParameters);
	}


	/// <summary>
	/// 删除一个内容管理主项目
	/// </summary>
	/// <param name="FBItemID">FBItemID，int类型，请相应转换类型</param>
	public void Delete(int FBItemID)
	{
		SqlParameter[] sqlParameters = new SqlParameter[1];
		sqlParameters[0]=new SqlParameter("@FBItemID",SqlDbType.Int);
		sqlParameters[0].Value = FBItemID;

		SqlHelper oSqlHelper=new SqlHelper();
		
		// Runs sp_DelFBItem through ExecuteNonQuery with only the ID. PreDelete differs in also
		// passing an IsDel value chosen by the caller.
		oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_DelFBItem",sqlParameters);
	}
	

	/// <summary>
	/// 为删除一个内容管理主项目
	/// </summary>
	/// <param name="oFBItem" >内容管理主项目，oFBItem.FBItemID、oFBItem.IsDel不能为空</param>
	public void PreDelete(FBItem oFBItem)
	{
		// Only FBItemID and IsDel are taken from oFBItem, so the caller sets IsDel to the wanted
		// flag beforehand; the other fields are ignored.
		SqlParameter[] sqlParameters = new SqlParameter [2];
			sqlParameters[0]=new SqlParameter("@FBItemID",SqlDbType.Int);
			sqlParameters[0].Value=oFBItem.FBItemID;
			sqlParameters[1]=new SqlParameter("@IsDel",SqlDbType.Int);
			sqlParameters[1].Value=oFBItem.IsDel;

		SqlHelper oSqlHelper=new SqlHelper();
			   DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_PreDelFBItem",sqlParameters);
	}
	
	/// <summary>
	/// 罗列的内容管理主项目集
	/// </summary>
	public DataTable FBItems()
	{
		DataTable oDataTable = null;
		
		SqlHelper oSqlHelper=new SqlHelper();
		// Uses the SqlHelper overload without a parameter array, so sp_ListFBItem is called with
		// no arguments.
		oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListFBItem");

		return oDataTable;
	}	
			
	/// <summary>
	/// 更新排序值
	/// </summary>
	/// <param name="FBItemID">FBItemID，int类型，请相应转换类型</param>
	/// <param name="ListOrder">ListOrder，int类型，请相应转换类型</param>
	public void UpdFBItemOrd(int FBItemID,int ListOrder)
	{
		// Changes one item's ListOrder by ID, so reordering needs no full FBItem. Call it once for
		// each item whose position moves.
		SqlParameter[] sqlParameters = new SqlParameter [2];
		sqlParameters[0]=new SqlParameter("@FBItemID",SqlDbType.Int);
		sqlParameters[0].Value=FBItemID;
		sqlParameters[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
		sqlParameters[1].Value=ListOrder;

		SqlHelper oSqlHelper=new SqlHelper();
		   DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_UpdFBItemOrd",sqlParameters);
	}
			
	/// <summary>
	/// 管理用罗列
	/// </summary>
	public DataTable ListFBItemMgt()
	{
		DataTable oDataTable = null;
		
		SqlHelper oSqlHelper=new SqlHelper();
		oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListFBItemMgt");

		return oDataTable;
	}	
				
	/// <summary>
	/// 排序用罗列
	/// </summary>
	public DataTable ListFBItemOrd()
	{
		DataTable oDataTable = null;
		// An empty array is passed here, while FBItems and ListFBItemMgt use the overload that
		// takes no array at all.
		SqlParameter[] sqlParameters = new SqlParameter[0];

		SqlHelper oSqlHelper=new SqlHelper();
		oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure,"sp_ListFBItemOrd",sqlParameters);

		return oDataTable;
	}	
}
}
