/*
 * Maps site-file records to and from the database through stored procedures, with each call
 * building its parameters, reading the "MainBaseConn" connection string and running one procedure
 * on a new SqlHelper. Besides single get, add, full update, delete and list, it offers partial
 * updates and two filtered, paged searches. Each search comes with a companion count method that
 * takes the same name and WebItemID filter, so a page of rows and the total behind it can be
 * fetched separately. No state is held between calls.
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
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
 

namespace Obtetro.Main.SysCode 
{
    public class SiteFileCollection
    { 
		public SiteFileCollection()
		{  
		}  

		/// <summary>
		/// 取得一个单个实体
		/// </summary>
		public SiteFile SiteFile(int SiteFileID)
		{
			SiteFile oSiteFile = new SiteFile();

			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
			param[0].Value = SiteFileID;

			SqlHelper SqlHelperObj = new SqlHelper();
			// Each call looks up "MainBaseConn" by name; a missing entry gives a null and a
			// NullReferenceException on ConnectionString.
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_GetSiteFile",param );
			// A missing id throws a bare Exception before any field is read.
			if(myDataTable.Rows.Count==0)
			{
				throw new Exception();
			}  
			oSiteFile.SiteFileID = SiteFileID;
			// ToString turns a database null into an empty string instead of failing, so ImgName
			// and FileExt tolerate nulls, while the (int) unbox of WebItemID needs a non-null int
			// column.
			oSiteFile.ImgName = myDataTable.Rows[0]["ImgName"].ToString();
			oSiteFile.FileExt = myDataTable.Rows[0]["FileExt"].ToString();
			oSiteFile.WebItemID = (int)myDataTable.Rows[0]["WebItemID"];
			return oSiteFile;
		}

		/// <summary>
		/// 增加一个新纪录SQL存储过程
		/// </summary>
		public void Add(ref SiteFile oSiteFile)
		{ 
			SqlParameter[] param = new SqlParameter[3]; 
			// ImgName goes as NVarChar, so non-ASCII names keep their characters, while FileExt
			// goes as VarChar.
			param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[0].Value = oSiteFile.ImgName;
			param[1] = new SqlParameter("@FileExt",SqlDbType.VarChar);
			param[1].Value = oSiteFile.FileExt;
			param[2] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[2].Value = oSiteFile.WebItemID;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_AddSiteFile",param );
			// The generated id is written back into the caller's object from the first returned
			// row; int.Parse throws if that cell is null or not a whole number.
			oSiteFile.SiteFileID = int.Parse(myDataTable.Rows[0]["SiteFileID"].ToString());
		}

		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void Update(SiteFile oSiteFile)
		{ 
			// All four fields are sent, so every column this call passes is overwritten with the
			// object's current values, even unchanged ones.
			SqlParameter[] param = new SqlParameter[4]; 
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
			param[0].Value = oSiteFile.SiteFileID;
			param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[1].Value = oSiteFile.ImgName;
			param[2] = new SqlParameter("@FileExt",SqlDbType.VarChar);
			param[2].Value = oSiteFile.FileExt;
			param[3] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[3].Value = oSiteFile.WebItemID;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteFile",param );
		}

		/// <summary>
		/// 删除一个新纪录SQL存储过程
		/// </summary>
		public void Delete(int SiteFileID)
		{ 
			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
			param[0].Value = SiteFileID;
			SqlHelper SqlHelperObj = new SqlHelper();
			// Non-query call: nothing is read back, so whether a row was actually removed is not
			// reported to the caller.
			SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_DelSiteFile",param );
		}

		/// <summary>
		/// 取得无参的集合，常用于Form的列表展示
		/// </summary>
		public DataTable SiteFiles()
		{ 
			DataTable myDataTable = null;

			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListSiteFile");    

			return myDataTable;
		}


		/// <summary>
		///分页展示
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable PageSiteFileNameSearch(string ImgName,int WebItemID,int PageSize, int PageIndex)
		{
			DataTable myDataTable = null;  
			SqlParameter[] param = new SqlParameter[4]; 
			param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[0].Value = ImgName;
			param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[1].Value = WebItemID;
			param[2] = new SqlParameter("@PageSize",SqlDbType.Int);
			param[2].Value = PageSize;
			param[3] = new SqlParameter("@PageIndex",SqlDbType.Int);
			param[3].Value = PageIndex;
			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PageSiteFileNameSearch",param );

			return myDataTable;
		}
		/// <summary>
		/// Returns the first cell of the first row as the match count; an empty result throws
		/// IndexOutOfRangeException, and the cell must unbox as int, so a bigint or null count
		/// throws InvalidCastException.
		/// </summary>
		public int PageSiteFileNameSearchCon(string ImgName,int WebItemID)
		{
			DataTable myDataTable = null;  
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[0].Value = ImgName;
			param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[1].Value = WebItemID;
			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PageSiteFileNameSearchCon",param );

			return (int)myDataTable.Rows[0][0];
		}

		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteFileMgt(int SiteFileID,string ImgName)
		{ 
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
			param[0].Value = SiteFileID;
			param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[1].Value = ImgName;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteFileMgt",param );
		}
		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteFileExt(int SiteFileID,string ImgName, string FileExt)
		{ 
			SqlParameter[] param = new SqlParameter[3]; 
			param[0] = new SqlParameter("@SiteFileID",SqlDbType.Int);
			param[0].Value = SiteFileID;
			param[1] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[1].Value = ImgName;
			param[2] = new SqlParameter("@FileExt",SqlDbType.VarChar);
			param[2].Value = FileExt;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteFileExt",param );
		}

		/// <summary>
		///分页展示
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable PageSiteFileNameSearchImg(string ImgName,int WebItemID,int PageSize, int PageIndex)
		{
			DataTable myDataTable = null;  
			SqlParameter[] param = new SqlParameter[4]; 
			param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[0].Value = ImgName;
			param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[1].Value = WebItemID;
			param[2] = new SqlParameter("@PageSize",SqlDbType.Int);
			param[2].Value = PageSize;
			param[3] = new SqlParameter("@PageIndex",SqlDbType.Int);
			param[3].Value = PageIndex;
			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImg",param );

			return myDataTable;
		}
		public int PageSiteFileNameSearchImgCon(string ImgName,int WebItemID)
		{
			DataTable myDataTable = null;  
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@ImgName",SqlDbType.NVarChar);
			param[0].Value = ImgName;
			param[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
			param[1].Value = WebItemID;
			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImgCon",param );

			// Same rule as the other count: the first cell of the first row must exist and be an
			// int.
			return (int)myDataTable.Rows[0][0];
		}
    }
}
