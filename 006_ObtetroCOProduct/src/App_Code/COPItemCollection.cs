/*
 * Data access for product items, bound to the SQL Server connection string named "MainBaseConn" in
 * configuration. Most methods build a SqlParameter array, create a new SqlHelper and run one named
 * stored procedure, then return the resulting table, a single count, or nothing. Paged lists come
 * in pairs: one method returns a page of rows, and a matching "Con" method returns a count read
 * from the first cell of the first row. Search methods call IsFullText on every call and pick
 * between two procedure families from the result. No state is kept between calls; GetCOPItemImg
 * builds an image URL or disk path from the item id instead of using the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SysCode;

namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Derives from Control only to gain ResolveUrl for GetCOPItemImg; it has no fields, so one
	/// instance can serve any number of calls.
	/// </summary>
	public class COPItemCollection:Control
	{
		public COPItemCollection()
		{
		}
		
		//根据记录的ID获取COPItem的信息
		public COPItem COPItem(int COPItemID)
		{
			// Loads one item by id and copies each column of the first row into a new COPItem.
			COPItem  oCOPItem =new COPItem();
			SqlParameter[] arrParams = new SqlParameter[1];
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dtblCOPItem=	oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetCOPItem",arrParams);
			// An unknown id produces zero rows and a bare Exception with no message, so callers
			// must catch it rather than test for null.
			if(dtblCOPItem.Rows.Count==0)
			{
				throw new Exception();
			}
			else
			{
				// The id comes from the argument, not from the row, so it always matches what the
				// caller asked for.
				oCOPItem.COPItemID=COPItemID;
				// Direct casts unbox the column value, so they need a non-null value of exactly
				// that type; a DBNull or another numeric type throws InvalidCastException. The
				// ToString columns instead turn DBNull into an empty string.
				oCOPItem.COPSortID=(int)dtblCOPItem.Rows[0]["COPSortID"];
				oCOPItem.SortPath=dtblCOPItem.Rows[0]["SortPath"].ToString();
				oCOPItem.PDName=dtblCOPItem.Rows[0]["PDName"].ToString();
				oCOPItem.PDText=dtblCOPItem.Rows[0]["PDText"].ToString();
				oCOPItem.PDIntro=dtblCOPItem.Rows[0]["PDIntro"].ToString();
				oCOPItem.PDDate=(DateTime)dtblCOPItem.Rows[0]["PDDate"];
				oCOPItem.Memo=dtblCOPItem.Rows[0]["Memo"].ToString();


				oCOPItem.FileExt=dtblCOPItem.Rows[0]["FileExt"].ToString();
				oCOPItem.TinyFileExt=dtblCOPItem.Rows[0]["TinyFileExt"].ToString();

				
				// Unboxing to double needs the column to arrive as a SQL float; the same holds for
				// PMPrice.
				oCOPItem.Price=(double)dtblCOPItem.Rows[0]["Price"];
				oCOPItem.PMPrice=(double)dtblCOPItem.Rows[0]["PMPrice"];
				oCOPItem.IsDel=(int)dtblCOPItem.Rows[0]["IsDel"];
				oCOPItem.ListOrder=(int)dtblCOPItem.Rows[0]["ListOrder"];
			
					return oCOPItem;

			}
			
		
	
		}

		
		//	添加一个COPItem
		public  void Add(ref COPItem oCOPItem)
		{

			// Sends every field except COPItemID, which the procedure is expected to return in its
			// result.
			SqlParameter[] arrParams = new SqlParameter[13];	
			arrParams[0]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[0].Value=oCOPItem.COPSortID;
			arrParams[1]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[1].Value=oCOPItem.SortPath;
			arrParams[2]=new SqlParameter("@PDName",SqlDbType.NVarChar);
			arrParams[2].Value=oCOPItem.PDName;
			arrParams[3]=new SqlParameter("@PDText",SqlDbType.NText);
			arrParams[3].Value=oCOPItem.PDText;
			arrParams[4]=new SqlParameter("@PDIntro",SqlDbType.VarChar);
			arrParams[4].Value=oCOPItem.PDIntro;
			arrParams[5]=new SqlParameter("@PDDate",SqlDbType.SmallDateTime);
			arrParams[5].Value=oCOPItem.PDDate;
			arrParams[6]=new SqlParameter("@Memo",SqlDbType.NVarChar);
			arrParams[6].Value=oCOPItem.Memo;
			arrParams[7]=new SqlParameter("@FileExt",SqlDbType.VarChar);
			arrParams[7].Value=oCOPItem.FileExt;
			arrParams[8]=new SqlParameter("@TinyFileExt",SqlDbType.VarChar);
			arrParams[8].Value=oCOPItem.TinyFileExt;
			arrParams[9]=new SqlParameter("@Price",SqlDbType.Float);
			arrParams[9].Value=oCOPItem.Price;
			arrParams[10]=new SqlParameter("@PMPrice",SqlDbType.Float);
			arrParams[10].Value=oCOPItem.PMPrice;
			arrParams[11]=new SqlParameter("@IsDel",SqlDbType.Int);
			arrParams[11].Value=oCOPItem.IsDel;
			arrParams[12]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arrParams[12].Value=oCOPItem.ListOrder;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddCOPItem",arrParams);

		// Reads the new id from the first row and writes it back into the caller's object. Parsing
		// the text accepts any numeric column type whose text has no fraction, for example 42
		// gives "42" and then 42. A procedure that returns no rows makes Rows[0] throw.
		oCOPItem.COPItemID=int.Parse(dt.Rows[0]["COPItemID"].ToString());

			}


		
		//	修改一个COPItem
		public  void Update(COPItem  oCOPItem)
		{
			// Same fields as Add in the same order, with @COPItemID placed first to select the row
			// to change.
			SqlParameter[] arrParams = new SqlParameter[14];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=oCOPItem.COPItemID;
			arrParams[1]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[1].Value=oCOPItem.COPSortID;
			arrParams[2]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[2].Value=oCOPItem.SortPath;
			arrParams[3]=new SqlParameter("@PDName",SqlDbType.NVarChar);
			arrParams[3].Value=oCOPItem.PDName;
			arrParams[4]=new SqlParameter("@PDText",SqlDbType.NText);
			arrParams[4].Value=oCOPItem.PDText;
			arrParams[5]=new SqlParameter("@PDIntro",SqlDbType.VarChar);
			arrParams[5].Value=oCOPItem.PDIntro;
			arrParams[6]=new SqlParameter("@PDDate",SqlDbType.SmallDateTime);
			arrParams[6].Value=oCOPItem.PDDate;
			arrParams[7]=new SqlParameter("@Memo",SqlDbType.NVarChar);
			arrParams[7].Value=oCOPItem.Memo;
			arrParams[8]=new SqlParameter("@FileExt",SqlDbType.VarChar);
			arrParams[8].Value=oCOPItem.FileExt;
			arrParams[9]=new SqlParameter("@TinyFileExt",SqlDbType.VarChar);
			arrParams[9].Value=oCOPItem.TinyFileExt;
			arrParams[10]=new SqlParameter("@Price",SqlDbType.Float);
			arrParams[10].Value=oCOPItem.Price;
			arrParams[11]=new SqlParameter("@PMPrice",SqlDbType.Float);
			arrParams[11].Value=oCOPItem.PMPrice;
			arrParams[12]=new SqlParameter("@IsDel",SqlDbType.Int);
			arrParams[12].Value=oCOPItem.IsDel;
			arrParams[13]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arrParams[13].Value=oCOPItem.ListOrder;


			SqlHelper oSqlHelper = new SqlHelper();
			
			// The returned table is never read; ExecuteDataTable is used here only to run the
			// procedure.
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCOPItem",arrParams);

			}
		
		//	删除一个COPItem
		public  void Delete(int COPItemID)
		{
			// Removes one item by id; unlike the other writers it uses ExecuteNonQuery and reads
			// no result.
			SqlParameter[] arrParams = new SqlParameter[1];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelCOPItem",arrParams);
		
		}
		
		
		//	预删除一个COPItem
		public  void PreDelete(COPItem oCOPItem)
		{
			// Sends only the id and the IsDel value already set on the object, so the caller
			// chooses the flag value before calling.
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=oCOPItem.COPItemID;
			arrParams[1]=new SqlParameter("@IsDel",SqlDbType.Int);
			arrParams[1].Value=oCOPItem.IsDel;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PreDelCOPItem",arrParams);

			}


		//列出所有COPItem
		public  DataTable COPItems()
		{
			// Takes no parameters and returns the whole list the procedure yields.
			DataTable dtblCOPItem=null;	

			SqlHelper oSqlHelper = new SqlHelper();
			
			dtblCOPItem=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListCOPItem");
			return dtblCOPItem ;
		}


	//	UpdCOPItemOrd
		public  void UpdCOPItemOrd(int COPItemID,int ListOrder)
		{
			// Changes only the ListOrder of one item; no other field is sent.
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arrParams[1].Value=ListOrder;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCOPItemOrd",arrParams);

			}



		/// <summary>
		/// Paging is done inside the procedure from PageSize and PageIndex; PageCOPItemByPathCon
		/// with the same SortPath returns the matching total.
		/// </summary>
		public  DataTable PageCOPItemByPath(string SortPath,int PageSize,int PageIndex)
		{
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[3];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			arrParams[1]=new SqlParameter("@PageSize",SqlDbType.Int);
			arrParams[1].Value=PageSize;
			arrParams[2]=new SqlParameter("@PageIndex",SqlDbType.Int);
			arrParams[2].Value=PageIndex;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageCOPItemByPath",arrParams);
			return oDataTable ;
		}


		public  int PageCOPItemByPathCon(string SortPath)
		{
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[1];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageCOPItemByPathCon",arrParams);
			// The first cell of the first row must be a non-null int; an empty result throws
			// IndexOutOfRangeException.
			return (int)oDataTable.Rows[0][0] ;
		}


		/// <summary>
		/// Pages items by sort id rather than by path; PageCOPItemBySortMgtCon returns the matching
		/// count.
		/// </summary>
		public  DataTable PageCOPItemBySortMgt(int COPSortID,int PageSize,int PageIndex)
		{
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[3];	
			arrParams[0]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[0].Value=COPSortID;
			arrParams[1]=new SqlParameter("@PageSize",SqlDbType.Int);
			arrParams[1].Value=PageSize;
			arrParams[2]=new SqlParameter("@PageIndex",SqlDbType.Int);
			arrParams[2].Value=PageIndex;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageCOPItemBySortMgt",arrParams);
			return oDataTable ;
		}


		public  int PageCOPItemBySortMgtCon(int COPSortID)
		{
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[1];	
			arrParams[0]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[0].Value=COPSortID;


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_PageCOPItemBySortMgtCon",arrParams);
			// Same rule as the other counts: the first cell must be an int and at least one row
			// must come back.
			return (int)oDataTable.Rows[0][0] ;
		}

		
		/// <summary>
		/// Sends nine fields. COPSortID, SortPath, FileExt, TinyFileExt and IsDel are not passed,
		/// so the caller cannot change them through this method.
		/// </summary>
		public void UpdCOPItemMgt(COPItem oCOPItem)
		{
			SqlParameter[] arrParams = new SqlParameter[9];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=oCOPItem.COPItemID;
			arrParams[1]=new SqlParameter("@PDName",SqlDbType.NVarChar);
			arrParams[1].Value=oCOPItem.PDName;
			arrParams[2]=new SqlParameter("@PDText",SqlDbType.NText);
			arrParams[2].Value=oCOPItem.PDText;
			arrParams[3]=new SqlParameter("@PDIntro",SqlDbType.VarChar);
			arrParams[3].Value=oCOPItem.PDIntro;
			arrParams[4]=new SqlParameter("@PDDate",SqlDbType.SmallDateTime);
			arrParams[4].Value=oCOPItem.PDDate;
			arrParams[5]=new SqlParameter("@Memo",SqlDbType.NVarChar);
			arrParams[5].Value=oCOPItem.Memo;
			arrParams[6]=new SqlParameter("@Price",SqlDbType.Float);
			arrParams[6].Value=oCOPItem.Price;
			arrParams[7]=new SqlParameter("@PMPrice",SqlDbType.Float);
			arrParams[7].Value=oCOPItem.PMPrice;
			arrParams[8]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arrParams[8].Value=oCOPItem.ListOrder;


			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCOPItemMgt",arrParams);

		}




		/// <summary>
		/// Updates only FileExt for one item; UpdCOPItemTinyImg does the same for TinyFileExt.
		/// </summary>
		public void UpdCOPItemImg(int COPItemID,string FileExt)
		{
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@FileExt",SqlDbType.VarChar);
			arrParams[1].Value=FileExt;


			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCOPItemImg",arrParams);

		}




		//TopCOPItemNew
		public  DataTable TopCOPItemNew(string SortPath)
		{
			// Filters by SortPath alone; no paging values are sent.
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[1];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			

			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopCOPItemNew",arrParams);
			return oDataTable ;
		}


		//TopCOPItemByID
		public  DataTable TopCOPItemByID(int COPItemID,int COPSortID,int TopCon)
		{
			// Passes the item id, sort id and TopCon to the procedure unchanged and returns its
			// rows.
			DataTable  oDataTable=null;
			SqlParameter[] arrParams = new SqlParameter[3];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[1].Value=COPSortID;
			arrParams[2]=new SqlParameter("@TopCon",SqlDbType.Int);
			arrParams[2].Value=TopCon;


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopCOPItemByID",arrParams);
			return oDataTable ;
		}


		//TopCOPItemNewByCon
		public  DataTable TopCOPItemNewByCon(int TopCon,string SortPath)
		{
			// Like TopCOPItemNew, but also passes TopCon; note that TopCon comes before SortPath
			// here.
			DataTable  oDataTable=null;
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@TopCon",SqlDbType.Int);
			arrParams[0].Value=TopCon;
			arrParams[1]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[1].Value=SortPath;

			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopCOPItemNewByCon",arrParams);
			return oDataTable ;
		}


		//UpdCOPItemTinyImg
		public  void UpdCOPItemTinyImg(int COPItemID,string TinyFileExt)
		{
			// The returned table is discarded, as in the other update methods.
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@TinyFileExt",SqlDbType.VarChar);
			arrParams[1].Value=TinyFileExt;


			SqlHelper oSqlHelper = new SqlHelper();
			
			DataTable dt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCOPItemTinyImg",arrParams);
		}

	
		//TopCOPItemPrev
		public  DataTable TopCOPItemPrev(int COPItemID,int COPSortID)
		{
			// TopCOPItemPrev and TopCOPItemNext take the same two arguments and differ only in the
			// procedure they call.
			DataTable  oDataTable=null;
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[1].Value=COPSortID;


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopCOPItemPrev",arrParams);
			return oDataTable ;
		}

	//TopCOPItemNext
		public  DataTable TopCOPItemNext(int COPItemID,int COPSortID)
		{
			DataTable  oDataTable=null;
			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@COPItemID",SqlDbType.Int);
			arrParams[0].Value=COPItemID;
			arrParams[1]=new SqlParameter("@COPSortID",SqlDbType.Int);
			arrParams[1].Value=COPSortID;


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopCOPItemNext",arrParams);
			return oDataTable ;
		}

		
		
		//GetCOPItemImg
		public  string GetCOPItemImg(int COPItemID,string ImgExt,byte ImgMode,byte UriMode)
		{

			// Builds the image location as base folder, then GetFullUri(id, 1000), then the id,
			// then "_s" when ImgMode is not 0, then a dot and ImgExt. For example, id 1234,
			// ImgMode 1 and ext "jpg" end in "1234_s.jpg". Any UriMode other than 0 or 1 returns
			// an empty string.
			IOHelper oIOHelper=new IOHelper();

			String StrPath="";



			switch(UriMode)
			{
					// ResolveUrl produces a URL string for the browser, with no file system
					// access.
					case 0:
						//此路径适合绑定
						if(ImgMode==0)
						{
							// ImgMode 0 selects the full-size name without the "_s" suffix.
							StrPath =ResolveUrl("/COProduct/ItemImg/")+oIOHelper.GetFullUri(COPItemID,1000)+COPItemID+"."+ImgExt;
						}
						else
							{
								StrPath =ResolveUrl("/COProduct/ItemImg/")+oIOHelper.GetFullUri(COPItemID,1000)+COPItemID+"_s."+ImgExt;
						}
					break;

					// MapPath yields a physical path for file operations; it reads
					// HttpContext.Current, so this branch works only during a web request.
					case 1:
						//此路径适合对此进行操作
						if(ImgMode==0)
						{
							StrPath =System.Web.HttpContext.Current.Server.MapPath("/COProduct/ItemImg/")+oIOHelper.GetFullUri(COPItemID,1000)+COPItemID+"."+ImgExt;
						}
						else
							{
							StrPath =System.Web.HttpContext.Current.Server.MapPath("/COProduct/ItemImg/")+oIOHelper.GetFullUri(COPItemID,1000)+COPItemID+"_s."+ImgExt;
						}
						// Converts every forward slash in the combined string, including any added
						// after MapPath, into a backslash so the whole path uses one separator.
						StrPath=StrPath.Replace("/","\\");
					break;
				}

			return StrPath;


		}


		public bool IsFullText()
		{
			// Reads the open state of service 402 from SiteServiceCollection. Only a state of 0
			// gives false; any non-zero byte gives true.
			byte  ServiceState=0;
			int ServiceID=402;
			SiteServiceCollection oSiteServiceCollection=new SiteServiceCollection();
			ServiceState=oSiteServiceCollection.GetServiceOpen(ServiceID);
			if(ServiceState==0)
			{
				return false;
			}
			else
			{
				return true;
			}
		
		}

		

		//COPItem的关键字查询
		public  DataTable PageCOPItemSearch(string SortPath,string SearchKey,int PageSize,int PageIndex)
		{
			// Runs a keyword search over one SortPath and returns a single page of results. It
			// checks IsFullText on each call, so the choice follows the current service state
			// rather than a cached one.
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[4];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			arrParams[1]=new SqlParameter("@SearchKey",SqlDbType.NVarChar);
			arrParams[1].Value=SearchKey;
			arrParams[2]=new SqlParameter("@PageSize",SqlDbType.Int);
			arrParams[2].Value=PageSize;
			arrParams[3]=new SqlParameter("@PageIndex",SqlDbType.Int);
			arrParams[3].Value=PageIndex;
			

			SqlHelper oSqlHelper = new SqlHelper();
			// The initial name equals the full-text branch; the else branch switches to the LIKE
			// procedure, which receives the same four parameters.
			string ProcName="sp_PageCOPItemSearch";
			if(IsFullText())
			{
				ProcName="sp_PageCOPItemSearch";
			}
			else
			{
				ProcName="sp_PageCOPItemLike";
			}

			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,ProcName,arrParams);
			return oDataTable ;
		}


		public  int PageCOPItemSearchCon(string SortPath,string SearchKey)
		{
			// The count for PageCOPItemSearch; it picks its procedure the same way, so the count
			// and the page use matching search logic only if the service state does not change
			// between the two calls.
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			arrParams[1]=new SqlParameter("@SearchKey",SqlDbType.NVarChar);
			arrParams[1].Value=SearchKey;
	


			
			SqlHelper oSqlHelper = new SqlHelper();

			string ProcName="sp_PageCOPItemSearchCon";
			if(IsFullText())
			{
				ProcName="sp_PageCOPItemSearchCon";
			}
			else
			{
				ProcName="sp_PageCOPItemLikeCon";
			}
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,ProcName,arrParams);
			// Same rule as the other counts: at least one row must come back, and its first cell
			// must be an int.
			return (int)oDataTable.Rows[0][0] ;
		}


		//COPItem分类后台管理页面的关键字查询
		public  DataTable PageCOPItemSearchMgt(string SortPath,string SearchKey,int PageSize,int PageIndex)
		{
			// The management-page search; it has the same parameters and full-text choice as
			// PageCOPItemSearch, but uses the Mgt procedures.
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[4];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			arrParams[1]=new SqlParameter("@SearchKey",SqlDbType.NVarChar);
			arrParams[1].Value=SearchKey;
			arrParams[2]=new SqlParameter("@PageSize",SqlDbType.Int);
			arrParams[2].Value=PageSize;
			arrParams[3]=new SqlParameter("@PageIndex",SqlDbType.Int);
			arrParams[3].Value=PageIndex;
			

			SqlHelper oSqlHelper = new SqlHelper();

			string ProcName="sp_PageCOPItemSearchMgt";
			if(IsFullText())
			{
				ProcName="sp_PageCOPItemSearchMgt";
			}
			else
			{
				ProcName="sp_PageCOPItemLikeMgt";
			}

			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,ProcName,arrParams);
			return oDataTable ;
		}


		public  int PageCOPItemSearchMgtCon(string SortPath,string SearchKey)
		{
			// The count that pairs with PageCOPItemSearchMgt, chosen by the same IsFullText test.
			DataTable  oDataTable=null;

			SqlParameter[] arrParams = new SqlParameter[2];	
			arrParams[0]=new SqlParameter("@SortPath",SqlDbType.VarChar);
			arrParams[0].Value=SortPath;
			arrParams[1]=new SqlParameter("@SearchKey",SqlDbType.NVarChar);
			arrParams[1].Value=SearchKey;
	


			
			SqlHelper oSqlHelper = new SqlHelper();
			
			string ProcName="sp_PageCOPItemSearchMgtCon";
			if(IsFullText())
			{
				ProcName="sp_PageCOPItemSearchMgtCon";
			}
			else
			{
				ProcName="sp_PageCOPItemLikeMgtCon";
			}
			
			oDataTable=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,ProcName,arrParams);
			// Same rule as the other counts: at least one row must come back, and its first cell
			// must be an int.
			return (int)oDataTable.Rows[0][0] ;
		}


	}
}
