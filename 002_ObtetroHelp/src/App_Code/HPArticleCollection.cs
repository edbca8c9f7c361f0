/*
 * Runs the help-article stored procedures on the database named by the "MainBaseConn" connection
 * string. Each method builds a SqlParameter array from its arguments or from an HPArticle object,
 * creates a new SqlHelper, and executes one procedure. Results come back in one of three forms: a
 * single HPArticle mapped from the first row, a DataTable passed through unchanged, or an int read
 * from the first cell. The class keeps no state between calls, so instances are interchangeable
 * and the methods can be called in any order. The search methods pick one of two procedures based
 * on a site-service flag read through SiteServiceCollection.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Help.HelperCode;
using System.Data.SqlClient;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.App_Code
{
    /// <summary>
    /// HPArticle集合类。
    /// </summary>
    public class HPArticleCollection
    {
        /// <summary>
        /// The class has no fields, so this constructor sets nothing up.
        /// </summary>
        public HPArticleCollection() { }

        /// <summary>
        /// Maps only the first row returned by sp_GetHPArticle onto a new HPArticle and ignores any
        /// further rows; HPArticleID is copied from the argument rather than read from the row.
        /// </summary>
        public HPArticle HPArticle(int HPArticleID)
        {
            HPArticle pModel = new HPArticle();
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int)
				};
            parameters[0].Value = HPArticleID;
            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHPArticle", parameters);
            // An empty result raises a plain Exception with no message, so a caller that wants to
            // handle a missing id has to catch it.
            if (pDT.Rows.Count == 0)
            {
                throw new Exception();
            }
            pModel.HPArticleID = HPArticleID;
            // The (int) casts unbox the cell directly, so each of these columns must come back as
            // a non-null SQL int; DBNull or another numeric type such as bigint throws
            // InvalidCastException. The ToString reads below turn DBNull into an empty string
            // instead.
            pModel.HPSortID = (int)pDT.Rows[0]["HPSortID"];
            pModel.SortPath = pDT.Rows[0]["SortPath"].ToString();
            pModel.Caption = pDT.Rows[0]["Caption"].ToString();
            pModel.Matter = pDT.Rows[0]["Matter"].ToString();
            pModel.Intro = pDT.Rows[0]["Intro"].ToString();
            pModel.UserInfoID = (int)pDT.Rows[0]["UserInfoID"];
            // Unboxing works only when SendTime arrives as a date/time column with a value; DBNull
            // here throws.
            pModel.SendTime = (DateTime)pDT.Rows[0]["SendTime"];
            pModel.ListOrder = (int)pDT.Rows[0]["ListOrder"];
            pModel.IsDel = (int)pDT.Rows[0]["IsDel"];
            return pModel;
        }

        /// <summary>
        /// HPArticleID is ignored on input, and the id read back from the procedure's result is
        /// stored in oHPArticle, which is passed by ref so the caller's variable sees it.
        /// </summary>
        public void Add(ref HPArticle oHPArticle)
        {
            // The indexes used below depend on this declaration order, so adding or moving a
            // parameter means renumbering every assignment.
            SqlParameter[] parameters ={
					new SqlParameter("@HPSortID", SqlDbType.Int),
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@Caption", SqlDbType.NVarChar),
					new SqlParameter("@Matter", SqlDbType.NText),
					new SqlParameter("@Intro", SqlDbType.NVarChar),
					new SqlParameter("@UserInfoID", SqlDbType.Int),
					new SqlParameter("@SendTime", SqlDbType.SmallDateTime),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
            parameters[0].Value = oHPArticle.HPSortID;
            parameters[1].Value = oHPArticle.SortPath;
            parameters[2].Value = oHPArticle.Caption;
            parameters[3].Value = oHPArticle.Matter;
            parameters[4].Value = oHPArticle.Intro;
            parameters[5].Value = oHPArticle.UserInfoID;
            // SendTime goes out as SmallDateTime, which has a narrower range than .NET DateTime
            // and is stored to the minute; a value outside that range is rejected by the server.
            parameters[6].Value = oHPArticle.SendTime;
            parameters[7].Value = oHPArticle.ListOrder;
            parameters[8].Value = oHPArticle.IsDel;

            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHPArticle", parameters);
            // The new id is parsed from the first row's HPArticleID via ToString and int.Parse, so
            // the procedure must return at least one row with a non-empty value or this line
            // throws.
            oHPArticle.HPArticleID = int.Parse(pDT.Rows[0]["HPArticleID"].ToString());
        }

        /// <summary>
        /// Sends every field of oHPArticle to sp_UpdHPArticle. HPArticleID comes first, so each
        /// index is one higher than in Add. The returned table is not read.
        /// </summary>
        public void Update(HPArticle oHPArticle)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int),
					new SqlParameter("@HPSortID", SqlDbType.Int),
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@Caption", SqlDbType.NVarChar),
					new SqlParameter("@Matter", SqlDbType.NText),
					new SqlParameter("@Intro", SqlDbType.NVarChar),
					new SqlParameter("@UserInfoID", SqlDbType.Int),
					new SqlParameter("@SendTime", SqlDbType.SmallDateTime),
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
            parameters[0].Value = oHPArticle.HPArticleID;
            parameters[1].Value = oHPArticle.HPSortID;
            parameters[2].Value = oHPArticle.SortPath;
            parameters[3].Value = oHPArticle.Caption;
            parameters[4].Value = oHPArticle.Matter;
            parameters[5].Value = oHPArticle.Intro;
            parameters[6].Value = oHPArticle.UserInfoID;
            parameters[7].Value = oHPArticle.SendTime;
            parameters[8].Value = oHPArticle.ListOrder;
            parameters[9].Value = oHPArticle.IsDel;

            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPArticle", parameters);
        }

        /// <summary>
        /// Uses ExecuteNonQuery because nothing is read back. This is the only method here that
        /// does not ask for a DataTable.
        /// </summary>
        public void Delete(int HPArticleID)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int)
				};
            parameters[0].Value = HPArticleID;
            SqlHelper pHelper = new SqlHelper();
            pHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHPArticle", parameters);
        }

        /// <summary>
        /// Sends only HPArticleID and IsDel, so the caller must set IsDel on the object beforehand;
        /// every other field is ignored.
        /// </summary>
        public void PreDelete(HPArticle oHPArticle)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
            parameters[0].Value = oHPArticle.HPArticleID;
            parameters[1].Value = oHPArticle.IsDel;
            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelHPArticle", parameters);
        }

        /// <summary>
        /// Passes no parameters, using the ExecuteDataTable overload that takes no parameter array.
        /// </summary>
        public DataTable HPArticles()
        {
            DataTable pDT = null;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPArticle");
            return pDT;
        }

        /// <summary>
        /// Changes only ListOrder for one article, without loading or resending its other fields.
        /// </summary>
        public void UpdHPArticleOrd(int HPArticleID, int ListOrder)
        {

            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            parameters[0].Value = HPArticleID;
            parameters[1].Value = ListOrder;

            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPArticleOrd", parameters);
        }

        /// <summary>
        /// Returns one page of rows for a SortPath. PageSize and PageIndex are passed through
        /// unchecked, so whether the index starts at 0 or 1 is decided by the procedure.
        /// </summary>
        public DataTable PageHPArticleByPathMgt(string SortPath, int PageSize, int PageIndex)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int)
				};
            parameters[0].Value = SortPath;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleByPathMgt", parameters);
            return pDT;
        }

        /// <summary>
        /// Returns the first cell of the first row as an int. Pair it with PageHPArticleByPathMgt
        /// for the same SortPath. The cell must be a non-null SQL int, and an empty result throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int PageHPArticleByPathMgtCon(string SortPath)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar)
				};
            parameters[0].Value = SortPath;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleByPathMgtCon", parameters);
            return (int)pDT.Rows[0][0];
        }

        /// <summary>
        /// Filters by HPSortID instead of by path, and otherwise works the same way as
        /// PageHPArticleByPathMgt.
        /// </summary>
        public DataTable PageHPArticleBySortMgt(int HPSortID, int PageSize, int PageIndex)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@HPSortID", SqlDbType.Int),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int)
				};
            parameters[0].Value = HPSortID;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleBySortMgt", parameters);
            return pDT;
        }

        /// <summary>
        /// This is the companion to PageHPArticleBySortMgt and is subject to the same first-cell
        /// int rule as PageHPArticleByPathMgtCon.
        /// </summary>
        public int PageHPArticleBySortMgtCon(int HPSortID)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@HPSortID", SqlDbType.Int)
				};
            parameters[0].Value = HPSortID;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleBySortMgtCon", parameters);
            return (int)pDT.Rows[0][0];
        }

        /// <summary>
        /// Sends six fields only; HPSortID, SortPath, SendTime and IsDel are not passed, so changes
        /// to them on oHPArticle are not written by this call.
        /// </summary>
        public void UpdHPArticleMgt(HPArticle oHPArticle)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int),
					new SqlParameter("@Caption", SqlDbType.NVarChar),
					new SqlParameter("@Matter", SqlDbType.NText),
					new SqlParameter("@Intro", SqlDbType.NVarChar),
					new SqlParameter("@UserInfoID", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            parameters[0].Value = oHPArticle.HPArticleID;
            parameters[1].Value = oHPArticle.Caption;
            parameters[2].Value = oHPArticle.Matter;
            parameters[3].Value = oHPArticle.Intro;
            parameters[4].Value = oHPArticle.UserInfoID;
            parameters[5].Value = oHPArticle.ListOrder;

            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPArticleMgt", parameters);
        }

        /// <summary>
        /// Passes an empty parameter array rather than using the overload without one, so the
        /// procedure gets no arguments.
        /// </summary>
        public DataTable TopHPArticleNew()
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
				};
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHPArticleNew", parameters);
            return pDT;
        }

        /// <summary>
        /// Has the same shape as PageHPArticleByPathMgt but calls sp_PageHPArticleByPathOrd.
        /// </summary>
        public DataTable PageHPArticleByPathOrd(string SortPath, int PageSize, int PageIndex)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int)
				};
            parameters[0].Value = SortPath;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleByPathOrd", parameters);
            return pDT;
        }

        /// <summary>
        /// Pair it with PageHPArticleByPathOrd for the same SortPath; the first cell must be a
        /// non-null SQL int.
        /// </summary>
        public int PageHPArticleByPathOrdCon(string SortPath)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar)
				};
            parameters[0].Value = SortPath;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHPArticleByPathOrdCon", parameters);
            return (int)pDT.Rows[0][0];
        }

        /// <summary>
        /// Sends only SortPath and returns the procedure's rows without paging.
        /// </summary>
        public DataTable ListHPArticleBySortOrd(string SortPath)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar)
				};
            parameters[0].Value = SortPath;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPArticleBySortOrd", parameters);
            return pDT;
        }

        /// <summary>
        /// Sends only the id and the new SortPath, leaving the article's other columns out of the
        /// call.
        /// </summary>
        public void UpdHPArticlePath(int HPArticleID, string SortPath)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@HPArticleID", SqlDbType.Int),
					new SqlParameter("@SortPath", SqlDbType.VarChar)
				};
            parameters[0].Value = HPArticleID;
            parameters[1].Value = SortPath;

            SqlHelper pHelper = new SqlHelper();
            DataTable pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHPArticlePath", parameters);
        }

        /// <summary>
        /// Sends ListOrder, HPSortID and TopCon as three separate values, so the caller must supply
        /// all three, and the returned rows depend on how the procedure combines them.
        /// </summary>
        public DataTable TopHPArticleByID(int ListOrder, int HPSortID, int TopCon)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@ListOrder", SqlDbType.Int),
					new SqlParameter("@HPSortID", SqlDbType.Int),
					new SqlParameter("@TopCon", SqlDbType.Int)
				};
            parameters[0].Value = ListOrder;
            parameters[1].Value = HPSortID;
            parameters[2].Value = TopCon;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHPArticleByID", parameters);
            return pDT;
        }

        /// <summary>
        /// Takes the limit as TopCon and sends it along with SortPath.
        /// </summary>
        public DataTable TopHPArticleByPathOrd(string SortPath, int TopCon)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@TopCon", SqlDbType.Int)
				};
            parameters[0].Value = SortPath;
            parameters[1].Value = TopCon;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHPArticleByPathOrd", parameters);
            return pDT;
        }

        public DataTable ListHPArticleByID(int HPSortID)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@HPSortID", SqlDbType.Int)
				};
            parameters[0].Value = HPSortID;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHPArticleByID", parameters);
            return pDT;
        }

        /// <summary>
        /// Note the argument order: TopCon comes before SortPath here, the reverse of
        /// TopHPArticleByPathOrd.
        /// </summary>
        public DataTable TopHPArticleNewByCon(int TopCon, string SortPath)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@TopCon", SqlDbType.Int),
					new SqlParameter("@SortPath", SqlDbType.VarChar)
				};
            parameters[0].Value = TopCon;
            parameters[1].Value = SortPath;
            SqlHelper pHelper = new SqlHelper();
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopHPArticleNewByCon", parameters);
            return pDT;
        }

        /// <summary>
        /// Every call creates a new SiteServiceCollection and looks up the flag again, so each
        /// search pays for one extra lookup. A flag of 0 gives false and any other byte value, for
        /// example 1 or 255, gives true.
        /// </summary>
        public bool IsFullText()
        {
            byte FlagNo = 0;
            int ServiceCode = 10202;//判断全文索引服务
            SiteServiceCollection pServiceCollection = new SiteServiceCollection();
            FlagNo = pServiceCollection.GetServiceOpen(ServiceCode);
            if (FlagNo == 0)
                return false;
            else
                return true;
        }

        public DataTable SearchHPArticleBySort(string SortPath, string SearchKey)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@SearchKey", SqlDbType.NVarChar)
				};
            parameters[0].Value = SortPath;
            parameters[1].Value = SearchKey;
            SqlHelper pHelper = new SqlHelper();

            string StoredProceName = "sp_SearchHPArticleBySort";
            // The flag is read again on every search, so a change to the service setting affects
            // the next call without a restart.
            if (IsFullText())
                StoredProceName = "sp_SearchHPArticleBySort";
            else
                StoredProceName = "sp_LikeHPArticleBySort";
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoredProceName, parameters);
            return pDT;
        }

        /// <summary>
        /// Mirrors SearchHPArticleBySort with the Mgt pair of procedures, and follows the same rule
        /// that both procedures must accept identical parameters.
        /// </summary>
        public DataTable SearchHPArticleBySortMgt(string SortPath, string SearchKey)
        {
            DataTable pDT = null;
            SqlParameter[] parameters ={
					new SqlParameter("@SortPath", SqlDbType.VarChar),
					new SqlParameter("@SearchKey", SqlDbType.NVarChar)
				};
            parameters[0].Value = SortPath;
            parameters[1].Value = SearchKey;
            SqlHelper pHelper = new SqlHelper();

            string StoredProceName = "sp_SearchHPArticleBySortMgt";
            if (IsFullText())
                StoredProceName = "sp_SearchHPArticleBySortMgt";
            else
                StoredProceName = "sp_LikeHPArticleBySortMgt";
            pDT = pHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoredProceName, parameters);
            return pDT;
        }

    }
}
