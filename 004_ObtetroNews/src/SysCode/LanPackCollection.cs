/*
 * Maps language pack rows to LanPack objects and back through stored procedures on the
 * MainBaseConn database: a single-record read, insert, update and delete, plus list, ordering,
 * enable-flag and XML-name queries. Every method builds its own SqlParameter array, whose names
 * and SQL types must match the procedure's signature, then creates a new SqlHelper and runs the
 * named procedure. Nothing is cached or shared between calls, so the methods may be called in any
 * order. Only LanPack, Add and GetLanPackUse read values back out of a result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.News.HelperCode;


namespace Obtetro.News.SysCode
{
	/// <summary>
	/// 语言包管理工具,主要有LanPackCollection.cs,TagCollection.cs,
	/// EntityCollection.cs,DataObject.cs等。
	/// LanPackCollection.cs,语言包操作管理表
	///
	/// 描述
	///		LanPackCollection.cs 语言包操作类
	/// 版本
	///		V1.0
    /// </summary>
	public class LanPackCollection
	{

	
		public LanPackCollection()
		{
		}

        
		/// <summary>
		/// 读取语言关键字
		/// </summary>
		/// <param name="LanPackID">语言包编号</param>
		/// <returns></returns>
		public LanPack LanPack(int LanPackID)
		{
			// A fresh object is built, but it is filled only after the lookup proves a row exists.
			LanPack oLanPack = new LanPack();
			SqlParameter[] SparamList = new SqlParameter[1];
			//@LanPackID int
			SparamList[0] = new SqlParameter("@LanPackID",SqlDbType.Int);
			SparamList[0].Value= LanPackID;
			SqlHelper oSqlHelper = new SqlHelper();
			// The connection string is looked up on every call; if MainBaseConn is missing from
			// configuration, the indexer yields null and the property access throws
			// NullReferenceException.
			DataTable odt = oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetLanPack",SparamList);
			// An ID with no row ends in a bare Exception with no message, so callers cannot tell
			// this case from other failures by type.
			if( odt.Rows.Count == 0)
				throw new System.Exception() ;
			
			// Set Properties
			oLanPack.LanPackID = LanPackID;
			// ToString turns a DBNull column into an empty string, so null names come back as ""
			// rather than failing.
			oLanPack.LanName = odt.Rows[0]["LanName"].ToString();
			oLanPack.XmlName = odt.Rows[0]["XmlName"].ToString();
			// These are unboxing casts: the columns must hold exactly a byte (tinyint) and an int,
			// and a DBNull or a differently typed value throws InvalidCastException.
			oLanPack.IsUse = (byte)odt.Rows[0]["IsUse"];
			oLanPack.ListOrder = (int)odt.Rows[0]["ListOrder"];

			return oLanPack;
		}

        /// <summary>
		/// Add a LanPack
		/// </summary>
		/// <param name="oLanPack"></param>
		public void Add(ref LanPack oLanPack)
		{
			// Parameter order does not matter for a stored procedure call, but each name must
			// match the procedure's own parameter name.
			SqlParameter[] SparamList = new SqlParameter[4];
			//@LanName varchar(50)
			SparamList[0] = new SqlParameter("@LanName",SqlDbType.VarChar);
			SparamList[0].Value= oLanPack.LanName;
			//@XmlName varchar(50)
			SparamList[1] = new SqlParameter("@XmlName",SqlDbType.VarChar);
			SparamList[1].Value= oLanPack.XmlName;
			//@IsUse tinyint
			SparamList[2] = new SqlParameter("@IsUse",SqlDbType.TinyInt);
			SparamList[2].Value= oLanPack.IsUse;
			//@ListOrder int
			SparamList[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
			SparamList[3].Value= oLanPack.ListOrder;
			SqlHelper oSqlHelper = new SqlHelper();
			// The new ID is read from the first row's LanPackID column through its text, so any
			// numeric column type works as long as its text is an integer, e.g. a decimal 17
			// prints as "17" and parses to 17; an empty result throws on Rows[0].
			DataTable odt = oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddLanPack",SparamList);

			// Get LanPackID added
			oLanPack.LanPackID = int.Parse(odt.Rows[0]["LanPackID"].ToString());
		}
		/// <summary>
		/// Update a LanPack
		/// </summary>
		/// <param name="oLanPack">LanPack to be update</param>
		public void Update(LanPack oLanPack)
		{
			// All five fields are sent on every call, so a caller changing one field should start
			// from a fully loaded object, such as the one LanPack returns.
			SqlParameter[] SparamList = new SqlParameter[5];

			//@LanPackID int
			SparamList[0] = new SqlParameter("@LanPackID",SqlDbType.Int);
			SparamList[0].Value= oLanPack.LanPackID;
			//@LanName varchar(50)
			SparamList[1] = new SqlParameter("@LanName",SqlDbType.VarChar);
			SparamList[1].Value= oLanPack.LanName;
			//@XmlName varchar(50)
			SparamList[2] = new SqlParameter("@XmlName",SqlDbType.VarChar);
			SparamList[2].Value= oLanPack.XmlName;
			//@IsUse tinyint
			SparamList[3] = new SqlParameter("@IsUse",SqlDbType.TinyInt);
			SparamList[3].Value= oLanPack.IsUse;
			//@ListOrder int
			SparamList[4] = new SqlParameter("@ListOrder",SqlDbType.Int);
			SparamList[4].Value= oLanPack.ListOrder;
			SqlHelper oSqlHelper = new SqlHelper();
			// The returned table is discarded; the call is made only for its effect.
			oSqlHelper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdLanPack",SparamList);
		}

        /// <summary>
        /// Delete a LanPack
        /// </summary>
        /// <param name="LanPackID">LanPack to be delete</param>
        public void Delete(int LanPackID)
		{
			SqlParameter[] SparamList = new SqlParameter[1];
			//@LanPackID int
			SparamList[0] = new SqlParameter("@LanPackID",SqlDbType.Int);
			SparamList[0].Value= LanPackID;

			SqlHelper oSqlHelper = new SqlHelper();
			// Unlike the other writes here, this goes through ExecuteNonQuery and returns nothing
			// to the caller.
			oSqlHelper.ExecuteNonQuery( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelLanPack",SparamList);
	
		}

        /// <summary>
        /// 显示多语言种类
        /// </summary>
        /// <returns></returns>
        public DataTable LanPacks()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // The table from sp_ListLanPack is handed back as is, with whatever columns and order
            // that procedure gives.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, 
                                             CommandType.StoredProcedure,
                                             "sp_ListLanPack");
            return dt;
        }

        /// <summary>
        /// 更新语言关键字排序号
        /// </summary>
        /// <param name="LanPackID">语言关键字编号</param>
        /// <param name="ListOrder">语言关键字排序号</param>
        public void UpdLanPackOrd(int LanPackID, int ListOrder)
        {
            // Only the ID and the new ordering value are sent, so a caller can reorder without
            // loading the whole record, as Update would need.
            SqlParameter[] SparamList = new SqlParameter[2];

            //@LanPackID int
            SparamList[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            SparamList[0].Value = LanPackID;

            //@ListOrder int
            SparamList[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            SparamList[1].Value = ListOrder;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable odt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                                        CommandType.StoredProcedure, 
                                                        "sp_UpdLanPackOrd", SparamList);
        }

        /// <summary>
        /// 显示语言关键字排序
        /// </summary>
        /// <returns></returns>
        public DataTable ListLanPackOrd()
        {
            DataTable dt = null;
            SqlHelper oSqlHelper = new SqlHelper();
            // Returns the rows of sp_ListLanPackOrd untouched; any sort order comes from the
            // procedure, not from this code.
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                             CommandType.StoredProcedure,
                                             "sp_ListLanPackOrd");
            return dt;
        }

        /// <summary>
        /// 增加语言关键字并返回编号
		/// </summary>
		/// <param name="oLanPack"></param>
        public void AddLanPackMgt(ref LanPack oLanPack)
        {
            // Sends the same four fields as Add, but to sp_AddLanPackMgt.
            SqlParameter[] SparamList = new SqlParameter[4];
            //@LanName varchar(50)
            SparamList[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
            SparamList[0].Value = oLanPack.LanName;
            //@XmlName varchar(50)
            SparamList[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            SparamList[1].Value = oLanPack.XmlName;
            //@IsUse tinyint
            SparamList[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            SparamList[2].Value = oLanPack.IsUse;
            //@ListOrder int
            SparamList[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            SparamList[3].Value = oLanPack.ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            // The result table is not read here, so oLanPack.LanPackID keeps the value it had
            // before the call; Add is the method that writes a new ID back.
            DataTable odt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                                        CommandType.StoredProcedure, 
                                                        "sp_AddLanPackMgt", SparamList);
        }

        /// <summary>
        /// 更新语言关键字
		/// </summary>
		/// <param name="oLanPack">LanPack to be update</param>
        public void UpdLanPackMgt(LanPack oLanPack)
        {
            // Sends the same five parameters as Update, but to sp_UpdLanPackMgt.
            SqlParameter[] SparamList = new SqlParameter[5];

            //@LanPackID int
            SparamList[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            SparamList[0].Value = oLanPack.LanPackID;
            //@LanName varchar(50)
            SparamList[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
            SparamList[1].Value = oLanPack.LanName;
            //@XmlName varchar(50)
            SparamList[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            SparamList[2].Value = oLanPack.XmlName;
            //@IsUse tinyint
            SparamList[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            SparamList[3].Value = oLanPack.IsUse;
            //@ListOrder int
            SparamList[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            SparamList[4].Value = oLanPack.ListOrder;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable odt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                                        CommandType.StoredProcedure, 
                                                        "sp_UpdLanPackMgt", SparamList);
        }

        /// <summary>
        /// 更新启用状态
        /// </summary>
        /// <param name="LanPackID">语言关键字编号</param>
        /// <param name="IsUse">是否启用</param>
        public void UpdLanPackUse(int LanPackID, byte IsUse)
        {
            // IsUse travels as a byte to match the tinyint parameter type, with no range check
            // here beyond the 0 to 255 that a byte allows.
            SqlParameter[] SparamList = new SqlParameter[2];

            //@LanPackID int
            SparamList[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            SparamList[0].Value = LanPackID;

            //@IsUse tinyint
            SparamList[1] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            SparamList[1].Value = IsUse;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable odt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                                        CommandType.StoredProcedure, 
                                                        "sp_UpdLanPackUse", SparamList);
        }

        /// <summary>
        /// 根据列索引取值
        /// </summary>
        /// <param name="RowNo">列索引</param>
        /// <returns></returns>
        public string GetLanPackUse(byte RowNo)
        {
            DataTable dt = null;

            // The array is empty, so the procedure is called with no parameters.
            SqlParameter[] SparamList = new SqlParameter[0];

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                             CommandType.StoredProcedure, 
                                             "sp_ListLanPackUse", SparamList);
            // RowNo picks a column, not a row, of the first result row: with RowNo 1, the second
            // column of row 0 is returned as text. An index past the last column throws
            // IndexOutOfRangeException, and a result with no rows gives "".
            if (dt.Rows.Count > 0) return dt.Rows[0][RowNo].ToString();
            else  return "";
        }
        /// <summary>
        /// 根据XML关键字取值
        /// </summary>
        /// <param name="XmlName">XML关键字</param>
        /// <returns></returns>
        public DataTable TopLanPackXML(string XmlName)
        {
            DataTable dt = null;

            SqlParameter[] SparamList = new SqlParameter[1];

            //@XmlName varchar
            SparamList[0] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            SparamList[0].Value = XmlName;

            SqlHelper oSqlHelper = new SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,
                                             CommandType.StoredProcedure, 
                                             "sp_TopLanPackXML", SparamList);
            // The result is returned unchanged and may hold any number of rows, so callers must
            // check Rows.Count.
            return dt;
        }
        
    }

}
