/*
 * Wraps the stored procedures behind HRCream records. It reads one record into an HRCream object,
 * inserts, updates and deletes records, changes one record's ListOrder, removes records by
 * HRPositionID and returns lists as DataTables. Each data method resolves the "MainBaseConn"
 * connection string and creates a fresh SqlHelper, passing its parameters where it has any. Calls
 * therefore share no state and can be made in any order. Add is the one method that writes a value
 * back into its argument.
 */
using System;
using System.Data;
using Obtetro.Hire.HelperCode;
using System.Configuration;
using System.Data.SqlClient;

namespace Obtetro.Hire.App_Code
{
    public class HRCreamCollection
    {
        public HRCreamCollection()
        {
        }

        /// <summary>
        /// 取得职位一般要求
        /// </summary>
        public HRCream HRCream(int HRCreamID)
        {
            // Only row 0 of the result is read, so extra rows are ignored, and HRCreamID is copied
            // from the argument rather than from the row.
            HRCream oHRCream = new HRCream();
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {

                new SqlParameter ("@HRCreamID",SqlDbType.Int)
            };
            parameters1[0].Value = HRCreamID;

            SqlHelper objSpHelp = new SqlHelper();
            // If "MainBaseConn" is missing from configuration, the indexer returns null and
            // reading ConnectionString throws NullReferenceException before any query runs.
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHRCream", parameters1);
            if (oTable.Rows.Count == 0)
            {
                // A missing record surfaces as a plain Exception with no message, so callers
                // cannot tell it apart from other failures by type.
                throw (new Exception());
            }
            oHRCream.HRCreamID = HRCreamID;
            // Each column is unboxed with (int), which needs a boxed Int32; a DBNull or a column
            // of another numeric type throws InvalidCastException.
            oHRCream.HRItemID = (int)oTable.Rows[0]["HRItemID"];
            oHRCream.HRTypeID = (int)oTable.Rows[0]["HRTypeID"];
            oHRCream.HRPositionID = (int)oTable.Rows[0]["HRPositionID"];
            oHRCream.ListOrder = (int)oTable.Rows[0]["ListOrder"];
            return oHRCream;
        }

        /// <summary>
        /// 添加职位一般要求
        /// </summary>
        public void Add(ref  HRCream oHRCream)
        {
            // All four values go in as Int parameters and no HRCreamID is sent; the key is read
            // back from the procedure's result instead.
            SqlParameter[] parameters1 = new SqlParameter[4]	{
                                                                
               new SqlParameter ("@HRItemID",SqlDbType.Int),
               new SqlParameter ("@HRTypeID",SqlDbType.Int),
               new SqlParameter ("@HRPositionID",SqlDbType.Int),
               new SqlParameter ("@ListOrder",SqlDbType.Int)
            };

            parameters1[0].Value = oHRCream.HRItemID;
            parameters1[1].Value = oHRCream.HRTypeID;
            parameters1[2].Value = oHRCream.HRPositionID;
            parameters1[3].Value = oHRCream.ListOrder;
             
            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable=objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHRCream", parameters1);
            // The new key comes from the string form of row 0 and is parsed with int.Parse. No row
            // gives IndexOutOfRangeException, and a DBNull gives an empty string that makes
            // int.Parse throw FormatException. Because the argument is ref, the caller's variable
            // holds the new HRCreamID afterwards.
            oHRCream.HRCreamID = int.Parse(oTable.Rows[0]["HRCreamID"].ToString());
        }

        /// <summary>
        /// 更新职位一般要求
        /// </summary>
        public void Update(HRCream oHRCream)
        {
            // The parameters are Add's four values with HRCreamID placed first as the key. Every
            // property is sent as it stands, so fields never set go in as their defaults.
            SqlParameter[] parameters1 = new SqlParameter[5]	{

               new SqlParameter ("@HRCreamID",SqlDbType.Int),
               new SqlParameter ("@HRItemID",SqlDbType.Int),
               new SqlParameter ("@HRTypeID",SqlDbType.Int),
               new SqlParameter ("@HRPositionID",SqlDbType.Int),
               new SqlParameter ("@ListOrder",SqlDbType.Int)
            };

            parameters1[0].Value = oHRCream.HRCreamID;
            parameters1[1].Value = oHRCream.HRItemID;
            parameters1[2].Value = oHRCream.HRTypeID;
            parameters1[3].Value = oHRCream.HRPositionID;
            parameters1[4].Value = oHRCream.ListOrder;
             
            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRCream", parameters1);
        }

        /// <summary>
        /// 删除职位一般要求
        /// </summary>
        public void Delete(int HRCreamID)
        {
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@HRCreamID",SqlDbType.Int)
            };

            parameters1[0].Value = HRCreamID;

            SqlHelper objSpHelp = new SqlHelper();
            // Uses ExecuteNonQuery because no rows are read back; the only value sent is the key.
            objSpHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHRCream", parameters1);

        }

        /// <summary>
        /// 获取职位一般要求列表
        /// </summary>
        public DataTable HRCreams()
        {
            DataTable oTable = null;
            SqlHelper objSpHelp = new SqlHelper();
            // Calls the overload that takes no parameter array and returns the table exactly as
            // SqlHelper gives it.
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRCream");
            return oTable;

        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="HRCreamID"></param>
        /// <param name="ListOrder"></param>
        public void UpdHRCreamOrd(int HRCreamID, int ListOrder)
        {
            // Changes only ListOrder for the one HRCreamID, so reordering several records takes
            // one call per record.
            SqlParameter[] parameters1 = new SqlParameter[2]	{

                new SqlParameter ("@HRCreamID",SqlDbType.Int),
                new SqlParameter ("@ListOrder",SqlDbType.Int)

            };

            parameters1[0].Value = HRCreamID;
            parameters1[1].Value = ListOrder;
            SqlHelper objSpHelp = new SqlHelper();

            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRCreamOrd", parameters1);

        }

        /// <summary>
        /// 删除职位所有一般要求
        /// </summary>
        /// <param name="HRPositionID"></param>
        public void DelHRCreamByPOS(int HRPositionID)
        {
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@HRPositionID",SqlDbType.Int)
            };

            parameters1[0].Value = HRPositionID;

            SqlHelper objSpHelp = new SqlHelper();
            // The only value sent is HRPositionID; HRCreamID plays no part in choosing what the
            // procedure removes.
            objSpHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHRCreamByPOS", parameters1);
        }

        /// <summary>
        /// 列出职位的一般要求
        /// </summary>
        /// <param name="HRItemID"></param>
        /// <returns></returns>
        public DataTable ListHRCreamByItemMgt(int HRItemID)
        {
            DataTable oTable = null;
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@HRItemID",SqlDbType.Int)
            };

            parameters1[0].Value = HRItemID;

            SqlHelper objSpHelp = new SqlHelper();
            // Takes the same single HRItemID parameter as ListHRCreamByItemOrd. The two methods
            // differ only in the procedure they call, so any change to filtering or sort order
            // belongs in those procedures.
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRCreamByItemMgt", parameters1);
            return oTable;
        }


        /// <summary>
        /// 列出职位的一般要求
        /// </summary>
        /// <param name="HRItemID">HR板块编号</param>
        /// <returns></returns>
        public DataTable ListHRCreamByItemOrd(int HRItemID)
        {
            DataTable oTable = null;
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@HRItemID",SqlDbType.Int)
            };

            parameters1[0].Value = HRItemID;

            SqlHelper objSpHelp = new SqlHelper();
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRCreamByItemOrd", parameters1);
            return oTable;
        }


    }
}
