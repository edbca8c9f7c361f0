/*
 * Maps site file records between SiteFile objects and SQL Server stored procedures called through
 * SqlHelper, reading the connection string from the MainBaseConn entry in every method. Each call
 * builds a fresh SqlParameter array and SqlHelper, so the class keeps no state and its methods can
 * be called in any order. Add writes the generated SiteFileID back into the caller's object, which
 * can then be passed to Update, Delete or the single-record lookup. The paged searches come in
 * pairs: one method returns a page of rows and a matching Con method returns the total as an int.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode {
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; the records live in the
    /// database, not in this object.
    /// </summary>
    public class SiteFileCollection {
        public SiteFileCollection(){
        }


        /// <summary>
        /// Throws a plain Exception rather than returning null when no row matches, so callers must
        /// catch it. ImgName, FileExt and WebItemID are copied from the row, and SiteFileID is set
        /// from the argument.
        /// </summary>
        public SiteFile SiteFile(int SiteFileID) {
            SiteFile oSiteFile = new SiteFile();
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
            param[0].Value = SiteFileID;
            SqlHelper sqlHelp = new SqlHelper();
            // ConfigurationManager.ConnectionStrings returns null for a missing MainBaseConn
            // entry, so a config without it fails here with a NullReferenceException before any
            // SQL runs.
            DataTable objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteFile",param);
            if(objTable.Rows.Count == 0){
            	throw new System.Exception();
            }
            oSiteFile.SiteFileID = SiteFileID;
            oSiteFile.ImgName = objTable.Rows[0]["ImgName"].ToString();
            oSiteFile.FileExt = objTable.Rows[0]["FileExt"].ToString();
            // The cast unboxes directly, so a DBNull or non-Int32 WebItemID column throws
            // InvalidCastException instead of giving a default.
            oSiteFile.WebItemID = (int)objTable.Rows[0]["WebItemID"];
            return oSiteFile;
        }


        /// <summary>
        /// The object's SiteFileID is not sent and is overwritten from the first row the procedure
        /// returns. If that result is empty, Rows[0] throws and the object keeps its old ID.
        /// </summary>
        public void Add(ref SiteFile oSiteFile){
            SqlParameter[] param = new SqlParameter[3];
            
            param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[0].Value = oSiteFile.ImgName;
            param[1] = new SqlParameter("@FileExt",SqlDbType.VarChar);
            param[1].Value = oSiteFile.FileExt;
            param[2] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[2].Value = oSiteFile.WebItemID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable=sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteFile",param);
            // Going through ToString and int.Parse accepts any numeric column whose text is a
            // plain integer, unlike the direct casts used for reads elsewhere in this class.
            oSiteFile.SiteFileID = int.Parse(objTable.Rows[0]["SiteFileID"].ToString());
        }


        /// <summary>
        /// Sends all four fields as they stand on the object and discards the returned table, so
        /// this method does not report whether any row matched.
        /// </summary>
        public void Update(SiteFile oSiteFile) {
            SqlParameter[] param = new SqlParameter[4];
            
            param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
            param[0].Value = oSiteFile.SiteFileID;
            param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[1].Value = oSiteFile.ImgName;
            param[2] = new SqlParameter("@FileExt",SqlDbType.VarChar);
            param[2].Value = oSiteFile.FileExt;
            param[3] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[3].Value = oSiteFile.WebItemID;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable oTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFile",param);
        }


        /// <summary>
        /// Uses ExecuteNonQuery and reads no result, so an ID that matches no row is not reported
        /// by this method.
        /// </summary>
        public void Delete(int SiteFileID) {
            SqlParameter[] param = new SqlParameter[1];
            
            param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
            param[0].Value = SiteFileID;
            SqlHelper sqlHelp = new SqlHelper();
            sqlHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteFile",param);
        }


        /// <summary>
        /// Calls the parameterless ExecuteDataTable overload and returns the table as the procedure
        /// shapes it, with no filter or paging applied here.
        /// </summary>
        public DataTable SiteFiles() {
            DataTable objTable = null;
            SqlHelper sqlHelp = new SqlHelper();
            objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteFile");
            return objTable;
        }


        /// <summary>
        /// All four values go to the procedure unchanged, so sp_PageSiteFileNameSearch alone
        /// decides how zero, negative or out-of-range page values are handled and whether PageIndex
        /// starts at 0 or 1.
        /// </summary>
        public DataTable PageSiteFileNameSearch(string ImgName,int WebItemID,int PageSize,int PageIndex) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[4];
            
            param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[0].Value = ImgName;
            param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[1].Value = WebItemID;
            param[2] = new SqlParameter("@PageSize",SqlDbType.Int);
            param[2].Value = PageSize;
            param[3] = new SqlParameter("@PageIndex",SqlDbType.Int);
            param[3].Value = PageIndex;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearch",param);
            return objTable;
        }


        /// <summary>
        /// Returns the first column of the first row, cast to int, for the same ImgName and
        /// WebItemID filter as PageSiteFileNameSearch. An empty result throws on Rows[0], and a
        /// non-Int32 value throws on the cast.
        /// </summary>
        public int PageSiteFileNameSearchCon(string ImgName,int WebItemID) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[2];

            param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[0].Value = ImgName;
            param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[1].Value = WebItemID;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchCon",param);
            return (int)objTable.Rows[0][0];
        }


        /// <summary>
        /// Passes only SiteFileID and ImgName and leaves FileExt and WebItemID out of the call,
        /// unlike Update, which sends all four.
        /// </summary>
        public void UpdSiteFileMgt(int SiteFileID,string ImgName) {
            SqlParameter[] param = new SqlParameter[2];
            
            param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
            param[0].Value = SiteFileID;
            param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[1].Value = ImgName;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileMgt",param);
        }


        /// <summary>
        /// Like UpdSiteFileMgt but also sends FileExt; WebItemID is still left out.
        /// </summary>
        public void UpdSiteFileExt(int SiteFileID,string ImgName,string FileExt) {
            SqlParameter[] param = new SqlParameter[3];
            
            param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
            param[0].Value = SiteFileID;
            param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[1].Value = ImgName;
            param[2] = new SqlParameter("@FileExt",SqlDbType.VarChar);
            param[2].Value = FileExt;
            SqlHelper sqlHelp = new SqlHelper();
            DataTable objTable = sqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileExt",param);
        }


        /// <summary>
        /// Takes the same four parameters as PageSiteFileNameSearch and passes them through the
        /// same way. Only the procedure name differs, so any difference in the rows comes from
        /// sp_PageSiteFileNameSearchImg.
        /// </summary>
        public DataTable PageSiteFileNameSearchImg(string ImgName,int WebItemID,int PageSize,int PageIndex) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[4];

            param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[0].Value = ImgName;
            param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[1].Value = WebItemID;
            param[2] = new SqlParameter("@PageSize",SqlDbType.Int);
            param[2].Value = PageSize;
            param[3] = new SqlParameter("@PageIndex",SqlDbType.Int);
            param[3].Value = PageIndex;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImg",param);
            return objTable;
        }


        /// <summary>
        /// Count partner of PageSiteFileNameSearchImg, with the same Rows[0][0] cast and the same
        /// failure on an empty or non-Int32 result.
        /// </summary>
        public int PageSiteFileNameSearchImgCon(string ImgName,int WebItemID) {
            DataTable objTable = null;
            SqlParameter[] param = new SqlParameter[2];

            param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
            param[0].Value = ImgName;
            param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            param[1].Value = WebItemID;
            SqlHelper oSqlHelp = new SqlHelper();
            objTable = oSqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImgCon",param);
            return (int)objTable.Rows[0][0];
        }

    }
}
