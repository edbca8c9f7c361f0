/*
 * Wraps the SiteCode stored procedures. It loads one record by SiteCodeID; inserts, updates and
 * deletes records; lists them all or by WebItemID; changes CodeBody or OpenStatus for a SiteCodeNo
 * and WebItemID pair; and fetches a record by SiteCodeNo alone or by that pair. Each data method
 * reads the "MainBaseConn" connection string and creates a new SqlHelper, so calls share no state
 * and need no set order. The single-record readers copy different subsets of columns into the
 * SiteCode they return, so which fields are filled depends on the method used.
 */
using System;
using System.Data;
using Obtetro.Hire.HelperCode;
using System.Configuration;
using System.Data.SqlClient;

namespace Obtetro.Hire.SysCode
{
    public class SiteCodeCollection
    {
        public SiteCodeCollection()
        {
        }

        /// <summary>
        /// 取得扩展代码
        /// </summary>
        public SiteCode SiteCode(int SiteCodeID)
        {
            // Reads only row 0, and SiteCodeID is copied from the argument. A missing
            // "MainBaseConn" entry throws NullReferenceException when ConnectionString is read.
            SiteCode oSiteCode = new SiteCode();
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {

                new SqlParameter ("@SiteCodeID",SqlDbType.Int)
            };
            parameters1[0].Value = SiteCodeID;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteCode", parameters1);
            if (oTable.Rows.Count == 0)
            {
                // Zero rows is reported as a bare Exception with no message.
                throw (new Exception());
            }
            oSiteCode.SiteCodeID = SiteCodeID;
            oSiteCode.SiteCodeNo = (int)oTable.Rows[0]["SiteCodeNo"];
            // String columns go through ToString, so a DBNull becomes an empty string. The (int)
            // and (Byte) unboxing casts throw InvalidCastException on DBNull or on any other
            // stored type.
            oSiteCode.CodeName = oTable.Rows[0]["CodeName"].ToString();
            oSiteCode.CodeBody = oTable.Rows[0]["CodeBody"].ToString();
            oSiteCode.DefaultCode = oTable.Rows[0]["DefaultCode"].ToString();
            oSiteCode.OpenStatus = (Byte)oTable.Rows[0]["OpenStatus"];
            oSiteCode.WebItemID = (int)oTable.Rows[0]["WebItemID"];
            oSiteCode.IsRule = (Byte)oTable.Rows[0]["IsRule"];
            return oSiteCode;
        }

        /// <summary>
        /// 添加扩展代码
        /// </summary>
        /// <param name="oSiteCode"></param>
        public void Add(ref  SiteCode oSiteCode)
        {
            // Seven values go in and no SiteCodeID is sent, because the key comes back in the
            // procedure's result. No Size is set on the text parameters, so SqlClient infers it
            // from each value.
            SqlParameter[] parameters1 = new SqlParameter[7]	{
                                                                
               new SqlParameter ("@SiteCodeNo",SqlDbType.Int),
               new SqlParameter ("@CodeName",SqlDbType.NVarChar),
               new SqlParameter ("@CodeBody",SqlDbType.VarChar),
               new SqlParameter ("@DefaultCode",SqlDbType.VarChar),
               new SqlParameter ("@OpenStatus",SqlDbType.TinyInt),
               new SqlParameter ("@WebItemID",SqlDbType.Int),
               new SqlParameter ("@IsRule",SqlDbType.TinyInt)
            };

            parameters1[0].Value = oSiteCode.SiteCodeNo;
            parameters1[1].Value = oSiteCode.CodeName;
            parameters1[2].Value = oSiteCode.CodeBody;
            parameters1[3].Value = oSiteCode.DefaultCode;
            parameters1[4].Value = oSiteCode.OpenStatus;
            parameters1[5].Value = oSiteCode.WebItemID;
            parameters1[6].Value = oSiteCode.IsRule;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteCode", parameters1);
            // The key is parsed from the string form of row 0: no row gives
            // IndexOutOfRangeException and a DBNull gives FormatException. Through ref, the
            // caller's variable holds the new SiteCodeID afterwards.
            oSiteCode.SiteCodeID = int.Parse(oTable.Rows[0]["SiteCodeID"].ToString());
        }

        /// <summary>
        /// 更新扩展代码
        /// </summary>
        /// <param name="oSiteCode"></param>
        public void Update(SiteCode oSiteCode)
        {
            // SiteCodeID comes first and identifies the record. All seven other values are sent as
            // they stand, so properties left at 0 or null are sent too.
            SqlParameter[] parameters1 = new SqlParameter[8]	{

               new SqlParameter ("@SiteCodeID",SqlDbType.Int),
               new SqlParameter ("@SiteCodeNo",SqlDbType.Int),
               new SqlParameter ("@CodeName",SqlDbType.NVarChar),
               new SqlParameter ("@CodeBody",SqlDbType.VarChar),
               new SqlParameter ("@DefaultCode",SqlDbType.VarChar),
               new SqlParameter ("@OpenStatus",SqlDbType.TinyInt),
               new SqlParameter ("@WebItemID",SqlDbType.Int),
               new SqlParameter ("@IsRule",SqlDbType.TinyInt)
            };

            parameters1[0].Value = oSiteCode.SiteCodeID;
            parameters1[1].Value = oSiteCode.SiteCodeNo;
            parameters1[2].Value = oSiteCode.CodeName;
            parameters1[3].Value = oSiteCode.CodeBody;
            parameters1[4].Value = oSiteCode.DefaultCode;
            parameters1[5].Value = oSiteCode.OpenStatus;
            parameters1[6].Value = oSiteCode.WebItemID;
            parameters1[7].Value = oSiteCode.IsRule;
            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCode", parameters1);
        }

        /// <summary>
        /// 删除扩展代码
        /// </summary>
        /// <param name="SiteCodeID"></param>
        public void Delete(int SiteCodeID)
        {
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@SiteCodeID",SqlDbType.Int)
            };

            parameters1[0].Value = SiteCodeID;

            SqlHelper objSpHelp = new SqlHelper();
            // Uses ExecuteNonQuery with the key as the only parameter; nothing is passed back to
            // the caller.
            objSpHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteCode", parameters1);
        }

        /// <summary>
        /// 获取所有扩展代码
        /// </summary>
        /// <returns></returns>
        public DataTable SiteCodes()
        {
            DataTable oTable = null;
            SqlHelper objSpHelp = new SqlHelper();
            // Returns SqlHelper's table as it is, using the overload with no parameters.
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteCode");
            return oTable;
        }


        /// <summary>
        /// 取得扩展代码表
        /// </summary>
        public DataTable ListSiteCodeByNo(int WebItemID)
        {

            DataTable oTable = null;
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@WebItemID",SqlDbType.Int)
            };
            // Despite "ByNo" in the method and procedure names, the only value sent is WebItemID;
            // no SiteCodeNo is passed.
            parameters1[0].Value = WebItemID;

            SqlHelper objSpHelp = new SqlHelper();
            oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteCodeByNo", parameters1);
            return oTable;

        }


        /// <summary>
        /// 更新扩展代码
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <param name="CodeBody"></param>
        /// <param name="WebItemID"></param>
        public void UpdSiteCodeBody(int SiteCodeNo, string CodeBody, int WebItemID)
        {
            SqlParameter[] parameters1 = new SqlParameter[3]	{

                new SqlParameter ("@SiteCodeNo",SqlDbType.Int),
                new SqlParameter ("@CodeBody",SqlDbType.VarChar),
                new SqlParameter ("@WebItemID",SqlDbType.Int)
            };

            // Targets the record by SiteCodeNo and WebItemID together rather than by SiteCodeID,
            // and sends only CodeBody, so other columns take no part in this call.
            parameters1[0].Value = SiteCodeNo;
            parameters1[1].Value = CodeBody;
            parameters1[2].Value = WebItemID;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCodeBody", parameters1);
        }

        /// <summary>
        /// 更新扩展代码状态
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <param name="OpenStatus"></param>
        /// <param name="WebItemID"></param>
        public void UpdSiteCodeStatus(int SiteCodeNo, byte OpenStatus, int WebItemID)
        {
            SqlParameter[] parameters1 = new SqlParameter[3]	{

                new SqlParameter ("@SiteCodeNo",SqlDbType.Int),
                new SqlParameter ("@OpenStatus",SqlDbType.TinyInt),
                new SqlParameter ("@WebItemID",SqlDbType.Int)
            };

            // Uses the same pair of lookup values as UpdSiteCodeBody but sends only OpenStatus, as
            // TinyInt; the byte argument already keeps it within 0 to 255.
            parameters1[0].Value = SiteCodeNo;
            parameters1[1].Value = OpenStatus;
            parameters1[2].Value = WebItemID;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteCodeStatus", parameters1);
        }

        /// <summary>
        /// 取得最新扩展代码
        /// </summary>
        public SiteCode TopSiteCodeByNo(int SiteCodeNo)
        {
            SiteCode oSiteCode = new SiteCode();
            SqlParameter[] parameters1 = new SqlParameter[1]
		    {
                new SqlParameter ("@SiteCodeNo",SqlDbType.Int)
            };
            // Only SiteCodeNo is sent; if several rows come back, only row 0 is used.
            parameters1[0].Value = SiteCodeNo;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopSiteCodeByNo", parameters1);
            if (oTable.Rows.Count == 0)
            {
                // Raises the same bare Exception as SiteCode(int) when no row is returned.
                throw (new Exception());
            }
            // SiteCodeID is read from the row here, unlike SiteCode(int), which copies its
            // argument. WebItemID and IsRule are not read and stay 0 on the returned object.
            oSiteCode.SiteCodeID = (int)oTable.Rows[0]["SiteCodeID"];
            oSiteCode.SiteCodeNo = (int)oTable.Rows[0]["SiteCodeNo"];
            oSiteCode.CodeName = oTable.Rows[0]["CodeName"].ToString();
            oSiteCode.CodeBody = oTable.Rows[0]["CodeBody"].ToString();
            oSiteCode.DefaultCode = oTable.Rows[0]["DefaultCode"].ToString();
            oSiteCode.OpenStatus = (Byte)oTable.Rows[0]["OpenStatus"];

            return oSiteCode;
        }


        /// <summary>
        /// 取得扩展代码
        /// </summary>
        public SiteCode GetSiteCodeByNoID(int SiteCodeNo, int WebItemID)
        {

            SiteCode oSiteCode = new SiteCode();
            SqlParameter[] parameters1 = new SqlParameter[2]
		    {
                new SqlParameter ("@SiteCodeNo",SqlDbType.Int),
                new SqlParameter ("@WebItemID",SqlDbType.Int)
            };

            parameters1[0].Value = SiteCodeNo;
            parameters1[1].Value = WebItemID;

            SqlHelper objSpHelp = new SqlHelper();
            DataTable oTable = objSpHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteCodeByNoID", parameters1);
            if (oTable.Rows.Count == 0)
            {
                // Raises a bare Exception when no row matches the pair.
                throw (new Exception());
            }
            // Only CodeBody and OpenStatus are filled. For a call with SiteCodeNo 5 and WebItemID
            // 2, the result still has SiteCodeID 0, SiteCodeNo 0 and WebItemID 0, with CodeName
            // and DefaultCode null, so callers must use their own arguments for those values.
            oSiteCode.CodeBody = oTable.Rows[0]["CodeBody"].ToString();
            oSiteCode.OpenStatus = (Byte)oTable.Rows[0]["OpenStatus"];

            return oSiteCode;
        }



    }
}
