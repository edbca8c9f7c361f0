/*
 * Stores and queries SiteFile records (image name, file extension and owning WebItemID) through
 * stored procedures on the "MainBaseConn" connection string. Each method builds its own parameter
 * array, creates a fresh SqlHelper and makes one database call, so calls share no state. SiteFile
 * returns a filled object, Add writes back the new key, and the Upd methods each send a different
 * subset of fields. The search methods come in pairs: one returns a page of rows as a DataTable,
 * and its Con partner takes the same filter without the paging arguments and returns a single
 * integer from the first cell.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace Obtetro.FeedBack.SysCode
{
	public class SiteFileCollection
	{
		public SiteFileCollection()
		{
		}

		/// <summary>
		/// Loads one record by ID from the first row of sp_GetSiteFile. Zero rows raise a bare
		/// Exception with no message.
		/// </summary>
		public SiteFile SiteFile(int SiteFileID)
		{
			SiteFile oSiteFile = new SiteFile();

			SqlParameter[] oParams = new SqlParameter[1]
			{
				new SqlParameter("@SiteFileID", SqlDbType.Int)
			};

			oParams[0].Value = SiteFileID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();

			DataTable objRs = null;

			objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteFile", oParams);

			if (objRs.Rows.Count == 0)
			{
				throw new Exception();
			}
			else
			{
                // The ID comes from the argument, not from the row.
                oSiteFile.SiteFileID = SiteFileID;
                oSiteFile.ImgName = objRs.Rows[0]["ImgName"].ToString();

                oSiteFile.FileExt = objRs.Rows[0]["FileExt"].ToString();

                // The unboxing needs WebItemID to be a non-NULL SQL int; otherwise it throws
                // InvalidCastException.
                oSiteFile.WebItemID = (int)objRs.Rows[0]["WebItemID"];
            }

			return oSiteFile;
		}

		/// <summary>
		/// Inserts the name, extension and WebItemID. Any SiteFileID already on the object is not
		/// sent.
		/// </summary>
		public void Add(ref SiteFile oSiteFile)
		{

			SqlParameter[] oParams=new SqlParameter[3]
			{
				new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@FileExt", SqlDbType.VarChar), 
				new SqlParameter("@WebItemID", SqlDbType.Int)
			};

			oParams[0].Value = oSiteFile.ImgName;

			oParams[1].Value = oSiteFile.FileExt;

			oParams[2].Value = oSiteFile.WebItemID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteFile", oParams);

			// Reads the new key from the first returned row, which throws if the procedure returns
			// no rows.
			oSiteFile.SiteFileID = int.Parse(objRs.Rows[0]["SiteFileID"].ToString());
		}

		/// <summary>
		/// Overwrites all three data fields from the object. Compare UpdSiteFileMgt and
		/// UpdSiteFileExt, which send fewer fields.
		/// </summary>
		public void Update(SiteFile oSiteFile)
		{

			SqlParameter[] oParams=new SqlParameter[4]
			{
			new SqlParameter("@SiteFileID", SqlDbType.Int), 
				new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@FileExt", SqlDbType.VarChar), 
				new SqlParameter("@WebItemID", SqlDbType.Int)
			};

			oParams[0].Value = oSiteFile.SiteFileID;

			oParams[1].Value = oSiteFile.ImgName;

			oParams[2].Value = oSiteFile.FileExt;

			oParams[3].Value = oSiteFile.WebItemID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFile", oParams);
		}

		public void Delete(int SiteFileID)
		{

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@SiteFileID", SqlDbType.Int)
			};

			oParams[0].Value = SiteFileID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			// No result is read back from this call.
			SqlHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteFile", oParams);
		}

		public DataTable SiteFiles()
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteFile");

			return objRs;
		}

        /// <summary>
        /// PageSize and PageIndex are passed through unchanged, so the procedure does the page
        /// arithmetic. Callers combine the result with PageSiteFileNameSearchCon; for example, a
        /// count of 45 with PageSize 20 means 3 pages.
        /// </summary>
        public DataTable PageSiteFileNameSearch(String ImgName, int WebItemID, int PageSize, int PageIndex)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[4]
			{
                new SqlParameter("@ImgName", SqlDbType.NVarChar), 
                new SqlParameter("@WebItemID", SqlDbType.Int), 
                new SqlParameter("@PageSize", SqlDbType.Int), 
				new SqlParameter("@PageIndex", SqlDbType.Int)
			};

            oParams[0].Value = ImgName;

            oParams[1].Value = WebItemID;

            oParams[2].Value = PageSize;

			oParams[3].Value = PageIndex;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearch", oParams);

			return objRs;
		}

        /// <summary>
        /// Takes the same ImgName and WebItemID filter as PageSiteFileNameSearch but no paging
        /// values, so the result does not depend on the page shown.
        /// </summary>
        public int PageSiteFileNameSearchCon(String ImgName, int WebItemID)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[2]
			{
                new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@WebItemID", SqlDbType.Int)
			};

            oParams[0].Value = ImgName;

			oParams[1].Value = WebItemID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchCon", oParams);

			// Returns the first cell of the first row. It throws if there are no rows, or if the
			// value is NULL or not a SQL int.
			return (int)objRs.Rows[0][0];
		}


        /// <summary>
        /// Sends only the ID and ImgName; FileExt and WebItemID are not passed.
        /// </summary>
        public void UpdSiteFileMgt(int SiteFileID, String ImgName)
        {
            SqlParameter[] oParams = new SqlParameter[2]
			{
				new SqlParameter("@SiteFileID", SqlDbType.Int), 
				new SqlParameter("@ImgName", SqlDbType.NVarChar)
			};

            oParams[0].Value = SiteFileID;

            oParams[1].Value = ImgName;

            Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            DataTable objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFileMgt", oParams);
        }

        /// <summary>
        /// Sends ID, name and extension together, but not WebItemID.
        /// </summary>
        public void UpdSiteFileExt(int SiteFileID, string ImgName, string FileExt)
        {
            SqlParameter[] oParams = new SqlParameter[3]
			{
				new SqlParameter("@SiteFileID", SqlDbType.Int), 
				new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@FileExt", SqlDbType.VarChar)
			};

            oParams[0].Value = SiteFileID;

            oParams[1].Value = ImgName;

            oParams[2].Value = FileExt;

            Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            DataTable objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteFileExt", oParams);
        }



        /// <summary>
        /// Takes the same parameters as PageSiteFileNameSearch and differs only in the procedure it
        /// runs.
        /// </summary>
        public DataTable PageSiteFileNameSearchImg(String ImgName, int WebItemID, int PageSize, int PageIndex)
        {
            DataTable objRs = null;

            SqlParameter[] oParams = new SqlParameter[4]
			{
                new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@WebItemID", SqlDbType.Int), 
				new SqlParameter("@PageSize", SqlDbType.Int), 
				new SqlParameter("@PageIndex", SqlDbType.Int)
			};

            oParams[0].Value = ImgName;

            oParams[1].Value = WebItemID;

            oParams[2].Value = PageSize;

            oParams[3].Value = PageIndex;

            Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImg", oParams);

            return objRs;
        }

        public int PageSiteFileNameSearchImgCon(String ImgName, int WebItemID)
        {
            DataTable objRs = null;

            SqlParameter[] oParams = new SqlParameter[2]
			{
				new SqlParameter("@ImgName", SqlDbType.NVarChar), 
				new SqlParameter("@WebItemID", SqlDbType.Int)
			};

            oParams[0].Value = ImgName;

            oParams[1].Value = WebItemID;

            Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
            objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageSiteFileNameSearchImgCon", oParams);

            // Same single-cell read as PageSiteFileNameSearchCon, with the same failure cases.
            return (int)objRs.Rows[0][0];
        }

	}
}
