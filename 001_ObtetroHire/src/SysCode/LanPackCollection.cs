/*
 * Manages language pack records (name, XML name, in-use flag, sort order) through stored
 * procedures in the "MainBaseConn" database. Each method fills SqlParameter values from its
 * arguments or from a LanPack object, then runs one procedure on a fresh SqlHelper. No instance
 * state is kept, so calls are independent. Plain and "Mgt" variants of add and update send
 * identical parameters to different procedures. GetLanPackUse reduces a list result to a single
 * string value.
 */
namespace Obtetro.Hire.SysCode
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using Obtetro.Hire.HelperCode;
    
    public class LanPackCollection
    {

        public LanPackCollection()
        {

        }

        /// <summary>
        /// Fetches one pack through sp_GetLanPack and maps the first row; the returned LanPackID is
        /// the argument itself.
        /// </summary>
        public LanPack LanPack(int LanPackID)
        {
            LanPack oLanPack= new LanPack();
            SqlParameter[] pm = new SqlParameter[1];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = LanPackID;
            SqlHelper dbHelper = new SqlHelper();
    
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetLanPack", pm);

            // An unknown id throws a message-less Exception rather than returning null.
            if(dt.Rows.Count == 0)
            {  
                throw new Exception();
            }
            oLanPack.LanPackID = LanPackID;
            oLanPack.LanName = dt.Rows[0]["LanName"].ToString();
            oLanPack.XmlName = dt.Rows[0]["XmlName"].ToString();
            // The unboxing cast to byte succeeds only if the column is SQL tinyint and not null;
            // IsUse is sent back the same way as SqlDbType.TinyInt.
            oLanPack.IsUse = (byte)dt.Rows[0]["IsUse"];
            oLanPack.ListOrder = (int)dt.Rows[0]["ListOrder"];

            return oLanPack;
        }

        /// <summary>
        /// Inserts through sp_AddLanPack without a LanPackID; the id from the first result row is
        /// then stored in the caller's object.
        /// </summary>
        public void Add(ref LanPack oLanPack)
        {
            SqlParameter[] pm = new SqlParameter[4];

            pm[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
            pm[0].Value = oLanPack.LanName;
			pm[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            pm[1].Value = oLanPack.XmlName;
			pm[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            pm[2].Value = oLanPack.IsUse;
            pm[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[3].Value = oLanPack.ListOrder;
            SqlHelper dbHelper = new SqlHelper();

            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPack", pm);
            // The cell is converted to text and parsed, so an int or numeric id gives the same
            // result. A null cell gives an empty string, and parsing it throws.
            oLanPack.LanPackID = Int32.Parse(dt.Rows[0]["LanPackID"].ToString());

        }

        /// <summary>
        /// Sends all five fields to sp_UpdLanPack, keyed by LanPackID; the returned table is
        /// ignored.
        /// </summary>
        public void Update(LanPack oLanPack)
        {
            SqlParameter[] pm = new SqlParameter[5];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = oLanPack.LanPackID;
			pm[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
            pm[1].Value = oLanPack.LanName;
			pm[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            pm[2].Value = oLanPack.XmlName;
			pm[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            pm[3].Value = oLanPack.IsUse;
            pm[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[4].Value = oLanPack.ListOrder;
            SqlHelper dbHelper = new SqlHelper();

            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPack", pm);
   
        }

        /// <summary>
        /// Removal uses ExecuteNonQuery, since no rows are expected back.
        /// </summary>
        public void Delete(int LanPackID)
        {
            SqlParameter[] pm = new SqlParameter[1];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = LanPackID;

            SqlHelper dbHelper = new SqlHelper();
            dbHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelLanPack", pm);
        }

        /// <summary>
        /// Runs sp_ListLanPack without parameters and returns its table as is.
        /// </summary>
        public DataTable LanPacks()
        {
            DataTable dt = null;
            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPack");
            return dt;
        }

        /// <summary>
        /// Updates only the sort position. For example, (2, 5) sends LanPackID 2 and ListOrder 5 to
        /// sp_UpdLanPackOrd.
        /// </summary>
        public void UpdLanPackOrd(int LanPackID, int ListOrder)
        {
            SqlParameter[] pm = new SqlParameter[2];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = LanPackID;
            pm[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[1].Value = ListOrder;

            SqlHelper dbHelper = new SqlHelper();
            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackOrd", pm);
        }

        /// <summary>
        /// Runs a parameterless list procedure separate from sp_ListLanPack; what it orders by
        /// lives in sp_ListLanPackOrd.
        /// </summary>
        public DataTable ListLanPackOrd()
        {
            DataTable dt = null;
            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackOrd");
            return dt;
        }

        /// <summary>
        /// Sends the same four insert parameters as Add, but to sp_AddLanPackMgt. The result table
        /// is not read, so oLanPack is left unchanged.
        /// </summary>
        public void AddLanPackMgt(ref LanPack oLanPack)
        {
            SqlParameter[] pm = new SqlParameter[4];

            pm[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
            pm[0].Value = oLanPack.LanName;
            pm[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            pm[1].Value = oLanPack.XmlName;
            pm[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            pm[2].Value = oLanPack.IsUse;
            pm[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[3].Value = oLanPack.ListOrder;
            SqlHelper dbHelper = new SqlHelper();

            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPackMgt", pm);

        }

        /// <summary>
        /// Sends the same five parameters as Update, but to sp_UpdLanPackMgt.
        /// </summary>
        public void UpdLanPackMgt(LanPack oLanPack)
        {
            SqlParameter[] pm = new SqlParameter[5];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = oLanPack.LanPackID;
            pm[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
            pm[1].Value = oLanPack.LanName;
            pm[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            pm[2].Value = oLanPack.XmlName;
            pm[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            pm[3].Value = oLanPack.IsUse;
            pm[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            pm[4].Value = oLanPack.ListOrder;
            SqlHelper dbHelper = new SqlHelper();

            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackMgt", pm);
   
        }

        /// <summary>
        /// Changes only the in-use flag of one pack; IsUse is sent as a byte because the parameter
        /// is TinyInt.
        /// </summary>
        public void UpdLanPackUse(int LanPackID,byte IsUse)
        {
            SqlParameter[] pm = new SqlParameter[2];

            pm[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            pm[0].Value = LanPackID;
            pm[1] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            pm[1].Value = IsUse;

            SqlHelper dbHelper = new SqlHelper();

            DataTable dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackUse", pm);
        }

        /// <summary>
        /// RowNo is used as a column index into the first row of sp_ListLanPackUse, not as a row
        /// index. For example, RowNo 1 returns the text of the second column of row 0. An index
        /// past the last column throws IndexOutOfRangeException.
        /// </summary>
        public string GetLanPackUse(byte RowNo)
        {
            DataTable dt = null;
            // An empty parameter array is passed because the procedure takes no arguments.
            SqlParameter[] pm = new SqlParameter[0];

            SqlHelper dbHelper = new SqlHelper();
            dt = dbHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackUse",pm);
            // An empty result gives "" instead of throwing, so callers must treat an empty string
            // as "nothing found".
            if (dt.Rows.Count > 0)
            { return dt.Rows[0][RowNo].ToString();}
            else
            { return "";}
        }


        

    }
}
