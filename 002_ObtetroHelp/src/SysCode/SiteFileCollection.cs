/*
 * Wraps each read and write of site file records in one stored procedure call on the MainBaseConn
 * connection string, made through a new SqlHelper created inside each method, and keeps no state
 * between calls. The single-record lookup maps the first result row onto a SiteFile, Add writes
 * the generated SiteFileID back into the caller's object, and the list and search methods return
 * the DataTable unchanged. Each paged search has a companion method ending in Con that takes the
 * same two filters and returns a single int, so a page and its count agree only when both calls
 * get the same ImgName and WebItemID.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.Help.SysCode
{

	public class SiteFileCollection
	{
		public SiteFileCollection()
		{
		}

		/// <summary>
		/// Throws a bare Exception when no row matches, unlike
		/// UserPowerToolCollection.UserPowerTool. SiteFileID is copied onto the result from the argument.
		/// </summary>
		public SiteFile SiteFile(int SiteFileID)
		{
			SiteFile oSiteFile = new SiteFile();

			SqlParameter[] param = new SqlParameter[1];
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int );
			param[0].Value = SiteFileID;

			SqlHelper oSqlHelper = new SqlHelper();
			// Only the first row is read; any further rows sp_GetSiteFile returns are ignored.
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteFile",param);

			if ( oDataTable.Rows.Count == 0 )
				throw new Exception();

			// ToString lets a NULL ImgName or FileExt through without error, while the (int) cast
			// on WebItemID throws InvalidCastException for a NULL or any column type other than
			// int.
			oSiteFile.ImgName = oDataTable.Rows[0]["ImgName"].ToString();
			oSiteFile.FileExt = oDataTable.Rows[0]["FileExt"].ToString();
			oSiteFile.WebItemID = (int)oDataTable.Rows[0]["WebItemID"];
			oSiteFile.SiteFileID = SiteFileID;

			return oSiteFile;
		}

		/// <summary>
		/// Expects sp_AddSiteFile to return a row with a SiteFileID column; that value is parsed
		/// from its string form and written into the passed object, and an empty result throws on
		/// Rows[0].
		/// </summary>
		public void Add(ref SiteFile oSiteFile)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] =new SqlParameter("@ImgName",SqlDbType.NVarChar );
			param[0].Value = oSiteFile.ImgName;
			param[1] =new SqlParameter("@FileExt",SqlDbType.VarChar );
			param[1].Value = oSiteFile.FileExt;
			param[2] =new SqlParameter("@WebItemID",SqlDbType.Int );
			param[2].Value = oSiteFile.WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteFile",param);

			oSiteFile.SiteFileID = Int32.Parse(oDataTable.Rows[0]["SiteFileID"].ToString());

		}	

		/// <summary>
		/// Sends all four fields, including unchanged ones, and ignores whatever table
		/// sp_UpdSiteFile returns; UpdSiteFileMgt and UpdSiteFileExt send fewer fields.
		/// </summary>
		public void Update(SiteFile oSiteFile)
		{
			SqlParameter[] param = new SqlParameter[4];
			param[0] =new SqlParameter("@SiteFileID",SqlDbType.Int );
			param[0].Value = oSiteFile.SiteFileID;
			param[1] =new SqlParameter("@ImgName",SqlDbType.NVarChar );
			param[1].Value = oSiteFile.ImgName;
			param[2] =new SqlParameter("@FileExt",SqlDbType.VarChar );
			param[2].Value = oSiteFile.FileExt;
			param[3] =new SqlParameter("@WebItemID",SqlDbType.Int );
			param[3].Value = oSiteFile.WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFile",param);

		}	

		public void Delete(int SiteFileID)
		{
			SqlParameter[] param = new SqlParameter[1];
			param[0] =new SqlParameter("@SiteFileID",SqlDbType.Int );
			param[0].Value = SiteFileID;

			SqlHelper oSqlHelper = new SqlHelper();
			// ExecuteNonQuery is used because nothing is read back from the delete.
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteFile",param);
		}

		/// <summary>
		/// Returns the procedure's table as is, with no filter or paging applied here.
		/// </summary>
		public DataTable SiteFiles()
		{
			DataTable oDataTable = null;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteFile");
			return oDataTable;
		}

		/// <summary>
		/// ImgName and WebItemID go to the procedure as filters and PageSize and PageIndex as
		/// paging values; how they are applied, including which number the first page has, is
		/// decided by sp_PageSiteFileNameSearch. A C# null ImgName leaves the parameter without a
		/// value rather than sending SQL NULL, which only DBNull.Value does.
		/// </summary>
		public DataTable PageSiteFileNameSearch( string ImgName , int WebItemID , int PageSize , int PageIndex )
		{
			DataTable oDataTable = null;

			SqlParameter[] param = new SqlParameter[4];
			param[0] = new SqlParameter("@ImgName" , SqlDbType.NVarChar );
			param[0].Value =ImgName;
			param[1] = new SqlParameter("@WebItemID" , SqlDbType.Int );
			param[1].Value =WebItemID;
			param[2] = new SqlParameter("@PageSize",SqlDbType.Int );
			param[2].Value = PageSize;
			param[3] = new SqlParameter("@PageIndex",SqlDbType.Int );
			param[3].Value = PageIndex;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearch",param);
			return oDataTable;
		}		

		public int PageSiteFileNameSearchCon( string ImgName , int WebItemID)
		{
			DataTable oDataTable = null;

			SqlParameter[] param = new SqlParameter[2];
			param[0] = new SqlParameter("@ImgName" , SqlDbType.NVarChar );
			param[0].Value =ImgName;
			param[1] = new SqlParameter("@WebItemID" , SqlDbType.Int );
			param[1].Value =WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchCon",param);
			// Reads the first cell of the first row; an empty result throws on Rows[0], and a
			// value that is not an int, such as a bigint count, throws on the cast.
			return (int)oDataTable.Rows[0][0];
		}

		/// <summary>
		/// Changes only the name for the given SiteFileID; the returned table is discarded.
		/// </summary>
		public void UpdSiteFileMgt(int SiteFileID, string ImgName)
		{
			SqlParameter[] param = new SqlParameter[2];
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int );
			param[0].Value = SiteFileID;
			param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar );
			param[1].Value = ImgName;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileMgt",param);

		}

		/// <summary>
		/// Like UpdSiteFileMgt but also sends FileExt, while WebItemID is left out of the call.
		/// </summary>
		public void UpdSiteFileExt(int SiteFileID, string ImgName, string FileExt)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int );
			param[0].Value = SiteFileID;
			param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar );
			param[1].Value = ImgName;
			param[2] = new SqlParameter("@FileExt",SqlDbType.VarChar );
			param[2].Value = FileExt;

			SqlHelper oSqlHelper = new SqlHelper();
			DataTable oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileExt",param);

		}

		/// <summary>
		/// Same parameters and return shape as PageSiteFileNameSearch but runs the Img procedure;
		/// PageSiteFileNameSearchImgCon gives the matching count for the same filters.
		/// </summary>
		public DataTable PageSiteFileNameSearchImg( string ImgName , int WebItemID , int PageSize , int PageIndex )
		{
			DataTable oDataTable = null;

			SqlParameter[] param = new SqlParameter[4];
			param[0] = new SqlParameter("@ImgName" , SqlDbType.NVarChar );
			param[0].Value =ImgName;
			param[1] = new SqlParameter("@WebItemID" , SqlDbType.Int );
			param[1].Value =WebItemID;
			param[2] = new SqlParameter("@PageSize",SqlDbType.Int );
			param[2].Value = PageSize;
			param[3] = new SqlParameter("@PageIndex",SqlDbType.Int );
			param[3].Value = PageIndex;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImg",param);
			return oDataTable;
		}		

		public int PageSiteFileNameSearchImgCon( string ImgName , int WebItemID)
		{
			DataTable oDataTable = null;

			SqlParameter[] param = new SqlParameter[2];
			param[0] = new SqlParameter("@ImgName" , SqlDbType.NVarChar );
			param[0].Value =ImgName;
			param[1] = new SqlParameter("@WebItemID" , SqlDbType.Int );
			param[1].Value =WebItemID;

			SqlHelper oSqlHelper = new SqlHelper();
			oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImgCon",param);
			// Same first-cell int read as PageSiteFileNameSearchCon, with the same failures on an
			// empty or non-int result.
			return (int)oDataTable.Rows[0][0];
		}

	}
}
