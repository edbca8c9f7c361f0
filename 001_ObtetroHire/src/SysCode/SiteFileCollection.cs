/*
 * Stores and queries SiteFile records through stored procedures on the MainBaseConn connection,
 * with each method building its own SqlHelper and parameters and nothing kept between calls.
 * SiteFile(id) and Add move single records between SiteFile objects and rows, and Add writes the
 * generated key back through its ref argument. Two paged searches, PageSiteFileNameSearch and
 * PageSiteFileNameSearchImg, each have a count method that takes the same ImgName and WebItemID
 * filter, so a caller pairs a page of rows with the total for that filter. UpdSiteFileMgt and
 * UpdSiteFileExt change a subset of columns by key, without the full object that Update needs.
 */
namespace Obtetro.Hire.SysCode
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Configuration;
    using Obtetro.Hire.HelperCode;


    /// <summary>
    /// SiteFileCollection 的摘要说明
    /// </summary>
    public class SiteFileCollection
    {
		public SiteFileCollection()
		{
		}
		
		/// <summary>
		/// 根据主键返回SiteFile对象
		/// </summary>
		/// <param name="SiteFileID">主键</returns>
        public SiteFile SiteFile(int SiteFileID)
        {
            // Only ImgName, FileExt and WebItemID are copied. SiteFileID is not read back from the
            // row; it is set from the requested key.
            SiteFile oSiteFile = new SiteFile();
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@SiteFileID", SqlDbType.Int)};
            parameters[0].Value = SiteFileID;
            SqlHelper help = new SqlHelper();
            // If MainBaseConn is missing from configuration, reading ConnectionString on the null
            // entry throws NullReferenceException before the procedure is called.
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteFile", parameters);
            // An unknown key produces a zero-row table, which becomes a bare Exception, so callers
            // must catch it rather than test for null.
            if (dtResult.Rows.Count == 0) 
	        {
                throw new Exception();
	        }
            oSiteFile.ImgName = dtResult.Rows[0]["ImgName"].ToString();
            oSiteFile.FileExt = dtResult.Rows[0]["FileExt"].ToString();
            // WebItemID is unboxed directly, so the column must be SQL int; a NULL throws
            // InvalidCastException, whereas ImgName and FileExt become empty strings through
            // ToString.
            oSiteFile.WebItemID = (int)dtResult.Rows[0]["WebItemID"];
            oSiteFile.SiteFileID = SiteFileID;
            return oSiteFile;
        }
    
		/// <summary>
		/// 增加SiteFile对象
		/// </summary>
		/// <param name="oSiteFile">SiteFile对象</returns>
        public void Add(ref SiteFile oSiteFile)
        {
            // ImgName goes as NVarChar and FileExt as VarChar, neither with a Size, so each length
            // follows the value sent. SiteFileID is omitted because it is read back afterwards.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@FileExt", SqlDbType.VarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int)};
            // A null ImgName or FileExt leaves that parameter unsupplied rather than sent as
            // DBNull, so the procedure needs a default for it or the call fails.
            parameters[0].Value = oSiteFile.ImgName;
            parameters[1].Value = oSiteFile.FileExt;
            parameters[2].Value = oSiteFile.WebItemID;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteFile", parameters);
            // The first result row's SiteFileID is parsed from text; for example, a returned 31
            // becomes 31 on the caller's object through the ref argument. With no row returned,
            // Rows[0] throws IndexOutOfRangeException.
            oSiteFile.SiteFileID = int.Parse(dtResult.Rows[0]["SiteFileID"].ToString());
        }
		
		/// <summary>
		/// 更新SiteFile对象
		/// </summary>
		/// <param name="oSiteFile">SiteFile对象</returns>
        public void Update(SiteFile oSiteFile)
        {
            // Update needs the key plus all three columns, so an object loaded through
            // SiteFile(id) keeps the fields that are not being edited.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@SiteFileID", SqlDbType.Int),
			new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@FileExt", SqlDbType.VarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int)};
            parameters[0].Value = oSiteFile.SiteFileID;
            parameters[1].Value = oSiteFile.ImgName;
            parameters[2].Value = oSiteFile.FileExt;
            parameters[3].Value = oSiteFile.WebItemID;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFile", parameters);
        }
		
		/// <summary>
		/// 删除SiteFile对象
		/// </summary>
		/// <param name="SiteFileID">主键</returns>
        public void Delete(int SiteFileID)
        {
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@SiteFileID", SqlDbType.Int)};
            parameters[0].Value = SiteFileID;
            SqlHelper help = new SqlHelper();
            // Deletes by key through ExecuteNonQuery; nothing is returned to check.
            help.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteFile", parameters);
        }
        
		/// <summary>
		/// 列出所有SiteFile对象
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable SiteFiles()
        {
            DataTable dtResult = null;
            SqlHelper help = new SqlHelper();
            // Returns every row the procedure lists, through the SqlHelper overload that takes no
            // parameters.
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteFile");
            return dtResult;
        }
        
		/// <summary>
		/// 分页搜索图片
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable PageSiteFileNameSearch(string ImgName, int WebItemID, int PageSize, int PageIndex)
        {
            DataTable dtResult = null;
            // PageSize and PageIndex are passed straight through, so whether the first page is 0
            // or 1, and how the rows are ordered, is decided by the procedure.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int),
			new SqlParameter("@PageSize", SqlDbType.Int),
			new SqlParameter("@PageIndex", SqlDbType.Int)};
            // The caller's ImgName goes in unaltered; a null leaves @ImgName unsupplied rather
            // than DBNull.
            parameters[0].Value = ImgName;
            parameters[1].Value = WebItemID;
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearch", parameters);
            return dtResult;
        }
        
		/// <summary>
		/// 分页搜索图片统计函数
		/// </summary>
		/// <returns>记录总数
        public int PageSiteFileNameSearchCon(string ImgName, int WebItemID)
        {
            DataTable dtResult = null;
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int)};
            parameters[0].Value = ImgName;
            parameters[1].Value = WebItemID;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchCon", parameters);
            // The total is taken from the first column of the first row with an int unbox; for
            // example, a single row holding 45 returns 45. A zero-row result throws
            // IndexOutOfRangeException, and a count typed bigint throws InvalidCastException.
            return (int)dtResult.Rows[0][0];
        }
        
		/// <summary>
		/// 管理员更新图片管理
		/// </summary>
		/// <returns>无返回值
        public void UpdSiteFileMgt(int SiteFileID, string ImgName)
        {
            // Sends only the key and the new name, so FileExt and WebItemID are not passed.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@SiteFileID", SqlDbType.Int),
			new SqlParameter("@ImgName", SqlDbType.NVarChar)};
            parameters[0].Value = SiteFileID;
            parameters[1].Value = ImgName;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFileMgt", parameters);
        }
        
		/// <summary>
		/// 更新附件主要信息
		/// </summary>
		/// <returns>无返回值
        public void UpdSiteFileExt(int SiteFileID, string ImgName, string FileExt)
        {
            // Name and extension are sent together with the key, while WebItemID is not passed.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@SiteFileID", SqlDbType.Int),
			new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@FileExt", SqlDbType.VarChar)};
            parameters[0].Value = SiteFileID;
            parameters[1].Value = ImgName;
            parameters[2].Value = FileExt;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFileExt", parameters);
        }
        
		/// <summary>
		/// 分页搜索图片
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable PageSiteFileNameSearchImg(string ImgName, int WebItemID, int PageSize, int PageIndex)
        {
            DataTable dtResult = null;
            // Takes the same four parameters and types as PageSiteFileNameSearch; only the
            // procedure name differs, so the two searches differ only in SQL.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int),
			new SqlParameter("@PageSize", SqlDbType.Int),
			new SqlParameter("@PageIndex", SqlDbType.Int)};
            parameters[0].Value = ImgName;
            parameters[1].Value = WebItemID;
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImg", parameters);
            return dtResult;
        }
        
		/// <summary>
		/// 分页搜索图片统计函数
		/// </summary>
		/// <returns>记录总数
        public int PageSiteFileNameSearchImgCon(string ImgName, int WebItemID)
        {
            DataTable dtResult = null;
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ImgName", SqlDbType.NVarChar),
			new SqlParameter("@WebItemID", SqlDbType.Int)};
            parameters[0].Value = ImgName;
            parameters[1].Value = WebItemID;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImgCon", parameters);
            // Counterpart count for PageSiteFileNameSearchImg, read the same way, so the same
            // single-row and int-column requirements apply.
            return (int)dtResult.Rows[0][0];
        }
    }
}
