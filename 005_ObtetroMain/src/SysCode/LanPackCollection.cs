/*
 * Reads and writes language pack records through stored procedures on the connection string named
 * MainBaseConn. Each method builds its own SqlHelper and parameter array per call, and no state is
 * kept between calls. The single-record read maps the first result row onto a new LanPack object,
 * while the list methods return the procedure's DataTable unchanged. Add writes the generated
 * LanPackID back onto the caller's object, so that object can be passed to Update or the ID-based
 * methods afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class LanPackCollection
    {
        public LanPackCollection() { }

        #region Interface

        /// <summary>
        /// Runs sp_GetLanPack for one ID and copies only the first row's columns into a new
        /// LanPack; the ID comes from the argument, not the row. An empty result throws a plain
        /// Exception with no message.
        /// </summary>
        public LanPack LanPack(int LanPackID)
        {
            LanPack oLanPack = new LanPack();
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanPackID",SqlDbType.Int)
			};

            param[0].Value = LanPackID;

            SqlHelper oSql = new SqlHelper();
            // ConnectionStrings returns null for an unknown name, so a missing MainBaseConn entry
            // throws NullReferenceException here before any query runs; the same holds for every
            // method below.
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetLanPack", param);

            if (dt.Rows.Count == 0)
                throw new Exception();

            oLanPack.LanPackID = LanPackID;
            oLanPack.LanName = dt.Rows[0]["LanName"].ToString();
            oLanPack.XmlName = dt.Rows[0]["XmlName"].ToString();
            // These casts unbox rather than convert, so IsUse must arrive as SQL tinyint and
            // ListOrder as int; DBNull or any other numeric type throws InvalidCastException.
            oLanPack.IsUse = (byte)dt.Rows[0]["IsUse"];
            oLanPack.ListOrder = (int)dt.Rows[0]["ListOrder"];

            return oLanPack;
        }

        /// <summary>
        /// Inserts through sp_AddLanPack and expects the procedure to return a row holding the new
        /// LanPackID; an empty result makes Rows[0] throw IndexOutOfRangeException.
        /// </summary>
        public void Add(ref LanPack oLanPack)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@LanName",SqlDbType.VarChar), 
				new SqlParameter("@XmlName",SqlDbType.VarChar), 
				new SqlParameter("@IsUse",SqlDbType.TinyInt), 
                new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = oLanPack.LanName;
            param[1].Value = oLanPack.XmlName;
            param[2].Value = oLanPack.IsUse;
            param[3].Value = oLanPack.ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPack", param);
            // Parsing the ToString form accepts any integer-valued column type, for example a
            // decimal 12 becomes "12" and then 12.
            oLanPack.LanPackID = int.Parse(dt.Rows[0]["LanPackID"].ToString());
        }

        /// <summary>
        /// Sends every field, with LanPackID as the key, to sp_UpdLanPack; the object is not
        /// refreshed from the database afterwards.
        /// </summary>
        public void Update(LanPack oLanPack)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanPackID",SqlDbType.Int),
                new SqlParameter("@LanName",SqlDbType.VarChar), 
				new SqlParameter("@XmlName",SqlDbType.VarChar), 
				new SqlParameter("@IsUse",SqlDbType.TinyInt), 
                new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = oLanPack.LanPackID;
            param[1].Value = oLanPack.LanName;
            param[2].Value = oLanPack.XmlName;
            param[3].Value = oLanPack.IsUse;
            param[4].Value = oLanPack.ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPack", param);
        }

        /// <summary>
        /// Uses ExecuteNonQuery because the delete needs no result set.
        /// </summary>
        public void Delete(int LanPackID)
        {
            SqlParameter[] param = new SqlParameter[] { 
                new SqlParameter("@LanPackID",SqlDbType.Int) 
            };
            param[0].Value = LanPackID;

            SqlHelper oSql = new SqlHelper();
            oSql.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelLanPack", param);

        }

        #endregion 增\改\删\查 语言资源包

        #region 语言资源包列表

        /// <summary>
        /// Returns the whole sp_ListLanPack table; nothing is cached, so each call is a database
        /// round trip.
        /// </summary>
        public DataTable LanPacks()
        {
            DataTable tlLanPack = null;

            SqlHelper oSql = new SqlHelper();
            tlLanPack = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPack");

            return tlLanPack;
        }

        /// <summary>
        /// Changes only the ListOrder of one pack and leaves its other fields as they are.
        /// </summary>
        public void UpdLanPackOrd(int LanPackID, int ListOrder)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanPackID",SqlDbType.Int), 
                new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = LanPackID;
            param[1].Value = ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackOrd", param);
        }

        public DataTable ListLanPackOrd()
        {
            DataTable tlLanPack = null;

            SqlHelper oSql = new SqlHelper();
            tlLanPack = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackOrd");

            return tlLanPack;
        }

        #endregion 语言资源包列表

        #region 语言资源包管理

        /// <summary>
        /// Takes the same four parameters as Add but sends them to sp_AddLanPackMgt and reads
        /// nothing back, so oLanPack.LanPackID keeps whatever value it had before the call.
        /// </summary>
        public void AddLanPackMgt(ref LanPack oLanPack)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanName",SqlDbType.VarChar), 
				new SqlParameter("@XmlName",SqlDbType.VarChar), 
				new SqlParameter("@IsUse",SqlDbType.TinyInt), 
                new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = oLanPack.LanName;
            param[1].Value = oLanPack.XmlName;
            param[2].Value = oLanPack.IsUse;
            param[3].Value = oLanPack.ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPackMgt", param);
        }

        /// <summary>
        /// Mirrors Update, with the same five parameters, against sp_UpdLanPackMgt.
        /// </summary>
        public void UpdLanPackMgt(LanPack oLanPack)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanPackID",SqlDbType.Int),
                new SqlParameter("@LanName",SqlDbType.VarChar), 
				new SqlParameter("@XmlName",SqlDbType.VarChar), 
				new SqlParameter("@IsUse",SqlDbType.TinyInt), 
                new SqlParameter("@ListOrder",SqlDbType.Int) 
			};

            param[0].Value = oLanPack.LanPackID;
            param[1].Value = oLanPack.LanName;
            param[2].Value = oLanPack.XmlName;
            param[3].Value = oLanPack.IsUse;
            param[4].Value = oLanPack.ListOrder;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackMgt", param);
        }

        /// <summary>
        /// Sets only the IsUse flag for one pack; the byte argument matches the TinyInt parameter's
        /// 0 to 255 range.
        /// </summary>
        public void UpdLanPackUse(int LanPackID, byte IsUse)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@LanPackID",SqlDbType.Int), 
                new SqlParameter("@IsUse",SqlDbType.TinyInt) 
			};

            param[0].Value = LanPackID;
            param[1].Value = IsUse;

            SqlHelper oSql = new SqlHelper();
            DataTable dt = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackUse", param);
        }

        #endregion 语言资源包管理

        #region 以下方法为Tools下的工具所用方法
        /// <summary>
        /// Reads sp_ListLanPackUse and returns one cell of its first row, with RowNo used as a
        /// column position: RowNo 0 gives the first column and RowNo 2 the third. An empty result
        /// returns "", and a position past the last column throws IndexOutOfRangeException.
        /// </summary>
        public string GetLanPackUse(byte RowNo)
        {
            DataTable tlLanPack = null;
            SqlParameter[] param = new SqlParameter[] { };

            SqlHelper oSql = new SqlHelper();
            tlLanPack = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackUse", param);

            if (tlLanPack.Rows.Count > 0)
            { return tlLanPack.Rows[0][RowNo].ToString(); }
            else
            { return ""; }
        }

        /// <summary>
        /// Passes XmlName to sp_TopLanPackXML and returns the resulting table as it is.
        /// </summary>
        public DataTable TopLanPackXML(string XmlName)
        {
            DataTable tlLanPack = null;
            SqlParameter[] param = new SqlParameter[] { 
				new SqlParameter("@XmlName",SqlDbType.VarChar) 
			};

            param[0].Value = XmlName;

            SqlHelper oSql = new SqlHelper();
            tlLanPack = oSql.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopLanPackXML", param);

            return tlLanPack;
        }
        #endregion
    }
}
