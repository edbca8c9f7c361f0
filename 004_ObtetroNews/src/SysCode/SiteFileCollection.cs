/*
 * Reads and writes site file records in SQL Server, calling one named stored procedure per method
 * through SqlHelper on the MainBaseConn connection string. The class keeps no state, and each call
 * builds its own parameter array and helper. Single records travel in and out as SiteFile objects,
 * while lists, paged searches and counts come back as DataTables or ints. Add writes the new key
 * back into the caller's object, and Update reads the key from the object, so an object needs a
 * SiteFileID from Add or from the single-record getter before it is updated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
	public class SiteFileCollection
	{
		public SiteFileCollection()
		{
		}

		//获取SiteFile
		public SiteFile SiteFile(int SiteFileID)
		{
			// Only the first returned row is read. An empty result throws a bare Exception with no
			// message instead of returning null, so a missing id has to be caught rather than
			// tested for.
			SiteFile oSiteFile =new SiteFile() ;

			SqlParameter[] parasInput=new SqlParameter[1] ;
            parasInput[0]=new SqlParameter("@SiteFileID",SqlDbType.Int) ;
            parasInput[0].Value= SiteFileID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteFile" ,parasInput) ;

			if(dtResult.Rows.Count ==0)
				throw new Exception() ;

			oSiteFile.SiteFileID = SiteFileID;
			// ToString turns a DBNull name or extension into an empty string, but a DBNull
			// WebItemID makes the cast throw. SiteFileID is set from the argument.
			oSiteFile.ImgName = dtResult.Rows[0]["ImgName"].ToString() ;
            oSiteFile.FileExt = dtResult.Rows[0]["FileExt"].ToString() ;
            oSiteFile.WebItemID = (int) dtResult.Rows[0]["WebItemID"] ;

			return oSiteFile;
		}
		
		//增加SiteFile
		public void Add(ref SiteFile oSiteFile)
		{
			// ImgName is sent as Unicode NVarChar, while FileExt is sent as non-Unicode VarChar.
			SqlParameter[] parasInput=new SqlParameter[3] ;

            parasInput[0]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[0].Value= oSiteFile.ImgName ;

            parasInput[1]=new SqlParameter("@FileExt",SqlDbType.VarChar) ;
			parasInput[1].Value= oSiteFile.FileExt ;

            parasInput[2]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[2].Value= oSiteFile.WebItemID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteFile" ,parasInput) ;

            // The new key is read from the first returned row and written into the caller's object
            // through the ref parameter. A row value of 17 becomes the string "17" and parses to
            // 17. An empty result throws on Rows[0], and a DBNull key turns into an empty string
            // that int.Parse rejects with FormatException.
            oSiteFile.SiteFileID =int.Parse( dtResult.Rows[0]["SiteFileID"].ToString()) ;
		}
		

		//更新SiteFile
		public void Update(SiteFile oSiteFile)
		{
			// Passes all four fields with the key first, so the object's other fields go along
			// with whatever values they currently hold.
			SqlParameter[] parasInput=new SqlParameter[4] ;

            parasInput[0]=new SqlParameter( "@SiteFileID",SqlDbType.Int) ;
			parasInput[0].Value= oSiteFile.SiteFileID ;

            parasInput[1]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[1].Value= oSiteFile.ImgName ;

		    parasInput[2]=new SqlParameter("@FileExt"  ,SqlDbType.VarChar) ;
			parasInput[2].Value= oSiteFile.FileExt ;

            parasInput[3]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[3].Value= oSiteFile.WebItemID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFile" ,parasInput) ;
		}
		//删除SiteFile
		public void Delete(int SiteFileID)
		{
			SqlParameter[] parasInput=new SqlParameter[1] ;

			parasInput[0]=new SqlParameter( "@SiteFileID",SqlDbType.Int) ;
			parasInput[0].Value= SiteFileID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			// Uses ExecuteNonQuery, unlike the other writes in this class, so no result table is
			// built.
			objSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteFile" ,parasInput) ;
		}
		
		//列表SiteFile
		public DataTable SiteFiles()
		{
			DataTable dtReturn=null ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			// Called without a parameter array, so the procedure gets no filter values.
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteFile") ;

			return dtReturn;
		}

        /// <summary>
		/// 按ID分页筛选出单个信息（根据条目名称）
		/// </summary>
		public DataTable PageSiteFileNameSearch(string ImgName,int WebItemID,int PageSize,int PageIndex) 
		{
			// Passes the name filter, WebItemID and the page pair straight through without checks.
			// How PageIndex is counted, and what a zero or negative PageSize does, is left to the
			// procedure.
			DataTable dtReturn=null ;

			SqlParameter[] parasInput=new SqlParameter[4] ;

			parasInput[0]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[0].Value= ImgName ;

			parasInput[1]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[1].Value= WebItemID ;

			parasInput[2]=new SqlParameter("@PageSize"  ,SqlDbType.Int) ;
			parasInput[2].Value= PageSize ;

			parasInput[3]=new SqlParameter("@PageIndex"  ,SqlDbType.Int) ;
			parasInput[3].Value= PageIndex ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearch",parasInput) ;

			return dtReturn;
		}

		//计算符合条件的记录总数
		public int PageSiteFileNameSearchCon(string ImgName,int WebItemID) 
		{
			// Takes the same ImgName and WebItemID filters as PageSiteFileNameSearch, but without
			// the paging pair, and returns a single number.
			DataTable dtReturn=null ;
            
			SqlParameter[] parasInput=new SqlParameter[2] ;

			parasInput[0]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[0].Value= ImgName ;

			parasInput[1]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[1].Value= WebItemID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchCon",parasInput) ;

			// The first cell of the first row is unboxed straight to int. An empty result throws
			// on Rows[0], and a DBNull or a count of another type, such as bigint, throws
			// InvalidCastException.
			return (int)dtReturn.Rows[0][0] ;
		}

		//修改文件使用情况
		public void UpdSiteFileMgt(int SiteFileID,string ImgName)
		{
			// Identifies the record by key and passes only a name, so unlike Update it needs no
			// SiteFile object.
			SqlParameter[] parasInput=new SqlParameter[2] ;

			parasInput[0]=new SqlParameter("@SiteFileID",SqlDbType.Int) ;
			parasInput[0].Value= SiteFileID ;

			parasInput[1]=new SqlParameter("@ImgName",SqlDbType.NVarChar) ;
			parasInput[1].Value= ImgName ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileMgt" ,parasInput) ;
		}

		//更新SiteFile文件扩展名
		public void UpdSiteFileExt(int SiteFileID,string ImgName,string FileExt)
		{
			// Takes the key, name and extension as separate arguments, so a caller can change them
			// without loading a SiteFile first.
			SqlParameter[] parasInput=new SqlParameter[3] ;

			parasInput[0]=new SqlParameter( "@SiteFileID",SqlDbType.Int) ;
			parasInput[0].Value= SiteFileID ;

			parasInput[1]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[1].Value= ImgName ;

			parasInput[2]=new SqlParameter("@FileExt"  ,SqlDbType.VarChar) ;
			parasInput[2].Value= FileExt ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteFileExt" ,parasInput) ;
		}

		//分图片格式
		public DataTable PageSiteFileNameSearchImg(string ImgName,int WebItemID,int PageSize,int PageIndex) 
		{
			// Same inputs and unchecked paging as PageSiteFileNameSearch; only the procedure name
			// differs.
			DataTable dtReturn=null ;

			SqlParameter[] parasInput=new SqlParameter[4] ;

			parasInput[0]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[0].Value= ImgName ;

			parasInput[1]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[1].Value= WebItemID ;

			parasInput[2]=new SqlParameter("@PageSize"  ,SqlDbType.Int) ;
			parasInput[2].Value= PageSize ;

			parasInput[3]=new SqlParameter("@PageIndex"  ,SqlDbType.Int) ;
			parasInput[3].Value= PageIndex ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImg",parasInput) ;

			return dtReturn;
		}
		//计算符合条件的记录总数
		public int PageSiteFileNameSearchImgCon(string ImgName,int WebItemID) 
		{
			// Counterpart count for PageSiteFileNameSearchImg, with the same first-cell int
			// unboxing and the same throws on an empty or non-int result.
			DataTable dtReturn=null ;
            
			SqlParameter[] parasInput=new SqlParameter[2] ;

			parasInput[0]=new SqlParameter("@ImgName"  ,SqlDbType.NVarChar) ;
			parasInput[0].Value= ImgName ;

			parasInput[1]=new SqlParameter("@WebItemID"  ,SqlDbType.Int) ;
			parasInput[1].Value= WebItemID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageSiteFileNameSearchImgCon",parasInput) ;

			return (int)dtReturn.Rows[0][0] ;
		}


	}
}
