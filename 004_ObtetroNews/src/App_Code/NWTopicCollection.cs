/*
 * Provides data access for news topic records. Each public method packs its arguments into
 * SqlParameter objects, creates a new SqlHelper and runs one named stored procedure against the
 * "MainBaseConn" connection string, then returns a DataTable, a single count, or nothing. Single
 * records travel as NWTopic objects, mapped field by field to and from columns of the same names.
 * The class keeps no fields, so calls are independent and need no set-up order; each paged list
 * method has a companion "Con" method that takes the same filter and returns the total row count.
 * The search methods choose between two families of procedures at call time through IsFullText,
 * and GetNWTopicImg builds image paths from a topic ID without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using Obtetro.News.HelperCode;



namespace Obtetro.News.App_Code
{
    /// <summary>
    /// Derives from System.Web.UI.Control, whose inherited ResolveUrl builds the URL form of image
    /// paths in GetNWTopicImg; no fields are declared, so nothing carries over from one call to the
    /// next.
    /// </summary>
    public class NWTopicCollection : System.Web.UI.Control
    {
        /// <summary>
        /// Empty constructor: nothing needs initialising because every method creates its own
        /// SqlHelper and parameter array.
        /// </summary>
        public NWTopicCollection()
        {
        }

        /// <summary>
        /// 显示单条信息
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <returns></returns>
        public NWTopic NWTopic(int NWTopicID)
        {
            // NWTopicID is not among the fields read back from the row; it is set from the
            // argument.
            NWTopic oNWTopic = new NWTopic();
            // The ID goes in as the single int parameter of sp_GetNWTopic, and only the first
            // returned row is mapped; any further rows are ignored.
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[1];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            DataTable oDataTable = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetNWTopic", sqlParams);
            // An ID with no matching row ends here with a bare Exception carrying no message, so
            // callers that probe for existence must catch Exception; without this check the
            // Rows[0] access below would throw IndexOutOfRangeException instead.
            if (oDataTable.Rows.Count == 0)
            {
                throw new Exception();
            }
            oNWTopic.NWTopicID = NWTopicID;
            // Direct unboxing casts such as (int) succeed only when the column arrives as exactly
            // that CLR type; a DBNull or another numeric type such as bigint or smallint throws
            // InvalidCastException, so NWSortID, UserInfoID, BrowseCon, ListOrder and IsDel must
            // come back as non-null SQL int.
            oNWTopic.NWSortID = (int)(oDataTable.Rows[0]["NWSortID"]);
            // String columns go through ToString(), so a DBNull value here becomes an empty string
            // instead of throwing, unlike the cast columns.
            oNWTopic.SortPath = oDataTable.Rows[0]["SortPath"].ToString();
            oNWTopic.Caption = oDataTable.Rows[0]["Caption"].ToString();
            oNWTopic.VCaption = oDataTable.Rows[0]["VCaption"].ToString();
            oNWTopic.Intro = oDataTable.Rows[0]["Intro"].ToString();
            oNWTopic.Matter = oDataTable.Rows[0]["Matter"].ToString();
            oNWTopic.VMatter = oDataTable.Rows[0]["VMatter"].ToString();
            oNWTopic.UserInfoID = (int)(oDataTable.Rows[0]["UserInfoID"]);
            // PostTime must be non-null and arrive as DateTime; SQL smalldatetime and datetime
            // columns both map to that type.
            oNWTopic.PostTime = (DateTime)(oDataTable.Rows[0]["PostTime"]);
            oNWTopic.ImgExt = oDataTable.Rows[0]["ImgExt"].ToString();
            oNWTopic.Author = oDataTable.Rows[0]["Author"].ToString();
            oNWTopic.ComeFrom = oDataTable.Rows[0]["ComeFrom"].ToString();
            // Status must come back as SQL tinyint, the column type that unboxes to byte; Add and
            // Update send it as TinyInt to match.
            oNWTopic.Status = (byte)(oDataTable.Rows[0]["Status"]);
            oNWTopic.TAG = oDataTable.Rows[0]["TAG"].ToString();
            oNWTopic.BrowseCon = (int)(oDataTable.Rows[0]["BrowseCon"]);
            oNWTopic.GoUrl = oDataTable.Rows[0]["GoUrl"].ToString();
            oNWTopic.ListOrder = (int)(oDataTable.Rows[0]["ListOrder"]);
            oNWTopic.IsDel = (int)(oDataTable.Rows[0]["IsDel"]);
            return oNWTopic;
        }

        #region NWTopic administrate
        /// <summary>
        /// 新增信息
        /// </summary>
        /// <param name="oNWTopic"></param>
        /// <returns></returns>
        public void Add(ref NWTopic oNWTopic)
        {
            // Add sends all eighteen writable fields of NWTopic, everything except NWTopicID,
            // which is read back afterwards. The length 18 equals the highest index filled plus
            // one; adding a field means raising this size, or the new assignment throws
            // IndexOutOfRangeException.
            SqlParameter[] sqlParams = new SqlParameter[18];
            sqlParams[0] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[0].Value = oNWTopic.NWSortID;
            // SortPath, ImgExt, ComeFrom and GoUrl are declared VarChar, so they travel as
            // non-Unicode text, while the caption, intro, author and tag fields use NVarChar.
            sqlParams[1] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[1].Value = oNWTopic.SortPath;
            sqlParams[2] = new SqlParameter("@Caption", SqlDbType.NVarChar);
            sqlParams[2].Value = oNWTopic.Caption;
            sqlParams[3] = new SqlParameter("@VCaption", SqlDbType.NVarChar);
            sqlParams[3].Value = oNWTopic.VCaption;
            sqlParams[4] = new SqlParameter("@Intro", SqlDbType.NVarChar);
            sqlParams[4].Value = oNWTopic.Intro;
            // Matter is the only NText parameter; its companion VMatter is sent as NVarChar.
            sqlParams[5] = new SqlParameter("@Matter", SqlDbType.NText);
            sqlParams[5].Value = oNWTopic.Matter;
            sqlParams[6] = new SqlParameter("@VMatter", SqlDbType.NVarChar);
            sqlParams[6].Value = oNWTopic.VMatter;
            sqlParams[7] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sqlParams[7].Value = oNWTopic.UserInfoID;
            // SmallDateTime keeps whole minutes and has a narrower range than .NET DateTime; a
            // default-initialised PostTime lies outside that range and the call fails, so set
            // PostTime before calling.
            sqlParams[8] = new SqlParameter("@PostTime", SqlDbType.SmallDateTime);
            sqlParams[8].Value = oNWTopic.PostTime;
            sqlParams[9] = new SqlParameter("@ImgExt", SqlDbType.VarChar);
            sqlParams[9].Value = oNWTopic.ImgExt;
            sqlParams[10] = new SqlParameter("@Author", SqlDbType.NVarChar);
            sqlParams[10].Value = oNWTopic.Author;
            sqlParams[11] = new SqlParameter("@ComeFrom", SqlDbType.VarChar);
            sqlParams[11].Value = oNWTopic.ComeFrom;
            sqlParams[12] = new SqlParameter("@Status", SqlDbType.TinyInt);
            sqlParams[12].Value = oNWTopic.Status;
            sqlParams[13] = new SqlParameter("@TAG", SqlDbType.NVarChar);
            sqlParams[13].Value = oNWTopic.TAG;
            sqlParams[14] = new SqlParameter("@BrowseCon", SqlDbType.Int);
            sqlParams[14].Value = oNWTopic.BrowseCon;
            sqlParams[15] = new SqlParameter("@GoUrl", SqlDbType.VarChar);
            sqlParams[15].Value = oNWTopic.GoUrl;
            sqlParams[16] = new SqlParameter("@ListOrder", SqlDbType.Int);
            sqlParams[16].Value = oNWTopic.ListOrder;
            sqlParams[17] = new SqlParameter("@IsDel", SqlDbType.Int);
            sqlParams[17].Value = oNWTopic.IsDel;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // The insert runs through ExecuteDataTable rather than ExecuteNonQuery because the
            // procedure's result set carries the new key.
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddNWTopic", sqlParams);
            // The new key is read from column NWTopicID of the first result row and written back
            // into the caller's object; a returned value of 57 leaves oNWTopic.NWTopicID equal to
            // 57. Going through ToString and Int32.Parse accepts any column type whose text is an
            // integer, such as int or a scale-0 decimal; an empty result throws at Rows[0], and a
            // null key gives Parse an empty string and throws FormatException.
            oNWTopic.NWTopicID = Int32.Parse(oDataTable.Rows[0]["NWTopicID"].ToString());
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="oNWTopic"></param>
        /// <returns></returns>
        public void Update(NWTopic oNWTopic)
        {
            // Update sends the NWTopicID key plus the same eighteen fields as Add, each shifted
            // one slot, so all nineteen indexes must be filled; compare UpdNWTopicMgt, which
            // leaves some fields out.
            SqlParameter[] sqlParams = new SqlParameter[19];
            // NWTopicID selects the row to change and is not altered by this method.
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = oNWTopic.NWTopicID;
            sqlParams[1] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[1].Value = oNWTopic.NWSortID;
            sqlParams[2] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[2].Value = oNWTopic.SortPath;
            sqlParams[3] = new SqlParameter("@Caption", SqlDbType.NVarChar);
            sqlParams[3].Value = oNWTopic.Caption;
            sqlParams[4] = new SqlParameter("@VCaption", SqlDbType.NVarChar);
            sqlParams[4].Value = oNWTopic.VCaption;
            sqlParams[5] = new SqlParameter("@Intro", SqlDbType.NVarChar);
            sqlParams[5].Value = oNWTopic.Intro;
            sqlParams[6] = new SqlParameter("@Matter", SqlDbType.NText);
            sqlParams[6].Value = oNWTopic.Matter;
            sqlParams[7] = new SqlParameter("@VMatter", SqlDbType.NVarChar);
            sqlParams[7].Value = oNWTopic.VMatter;
            sqlParams[8] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sqlParams[8].Value = oNWTopic.UserInfoID;
            sqlParams[9] = new SqlParameter("@PostTime", SqlDbType.SmallDateTime);
            sqlParams[9].Value = oNWTopic.PostTime;
            sqlParams[10] = new SqlParameter("@ImgExt", SqlDbType.VarChar);
            sqlParams[10].Value = oNWTopic.ImgExt;
            sqlParams[11] = new SqlParameter("@Author", SqlDbType.NVarChar);
            sqlParams[11].Value = oNWTopic.Author;
            sqlParams[12] = new SqlParameter("@ComeFrom", SqlDbType.VarChar);
            sqlParams[12].Value = oNWTopic.ComeFrom;
            sqlParams[13] = new SqlParameter("@Status", SqlDbType.TinyInt);
            sqlParams[13].Value = oNWTopic.Status;
            sqlParams[14] = new SqlParameter("@TAG", SqlDbType.NVarChar);
            sqlParams[14].Value = oNWTopic.TAG;
            sqlParams[15] = new SqlParameter("@BrowseCon", SqlDbType.Int);
            sqlParams[15].Value = oNWTopic.BrowseCon;
            sqlParams[16] = new SqlParameter("@GoUrl", SqlDbType.VarChar);
            sqlParams[16].Value = oNWTopic.GoUrl;
            sqlParams[17] = new SqlParameter("@ListOrder", SqlDbType.Int);
            sqlParams[17].Value = oNWTopic.ListOrder;
            sqlParams[18] = new SqlParameter("@IsDel", SqlDbType.Int);
            sqlParams[18].Value = oNWTopic.IsDel;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // Nothing is read back from the result, so the caller's object stays exactly as it was
            // passed in.
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWTopic", sqlParams);
        }
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="NWTopicID"></param>
        public void Delete(int NWTopicID)
        {
            // Delete needs only the key and runs sp_DelNWTopic through ExecuteNonQuery; the method
            // returns nothing, so callers get no indication of whether a row matched.
            SqlParameter[] sqlParams = new SqlParameter[1];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            sqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelNWTopic", sqlParams);
        }
        /// <summary>
        /// 伪删除信息
        /// </summary>
        /// <param name="oNWTopic"></param>
        /// <returns></returns>
        public void PreDelete(NWTopic oNWTopic)
        {
            // Only NWTopicID and IsDel are read from the object. The IsDel value the caller
            // already set is forwarded as-is, so the flag must be changed on the NWTopic before
            // this call; the method itself does not flip it.
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = oNWTopic.NWTopicID;
            sqlParams[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            sqlParams[1].Value = oNWTopic.IsDel;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelNWTopic", sqlParams);
        }
        /// <summary>
        /// 显示所有信息
        /// </summary>
        /// <returns></returns>
        public DataTable NWTopics()
        {
            DataTable oDataTable = null;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // This uses the ExecuteDataTable overload without a parameter array because
            // sp_ListNWTopic takes no arguments; the table is returned as produced.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListNWTopic");
            return oDataTable;
        }
        
        /// <summary>
        /// 显示信息排序
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="ListOrder"></param>
        public void UpdNWTopicOrd(int NWTopicID, int ListOrder)
        {
            // Writes a single ListOrder value for one topic without loading or sending the rest of
            // the record; the call (12, 3) sets topic 12's ListOrder to 3.
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            sqlParams[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            sqlParams[1].Value = ListOrder;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWTopicOrd", sqlParams);
        }
        #endregion

        /// <summary>
        /// 显示信息清单(用于管理)
        /// </summary>
        /// <returns></returns>
        public DataTable PageNWTopicBySortMgt(int NWSortID, int PageSize, int PageIndex)
        {
            // Paging is left to the procedure: PageSize and PageIndex are passed through unchanged
            // with no range check here, so whether PageIndex counts from 0 or 1 is decided by
            // sp_PageNWTopicBySortMgt.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[3];
            sqlParams[0] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[0].Value = NWSortID;
            sqlParams[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            sqlParams[1].Value = PageSize;
            sqlParams[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sqlParams[2].Value = PageIndex;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // Pair the returned page with PageNWTopicBySortMgtCon called with the same NWSortID,
            // so the total matches the rows being paged.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageNWTopicBySortMgt", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示信息清单合计数
        /// </summary>
        /// <param name="NWSortID"></param>
        /// <returns></returns>
        public int PageNWTopicBySortMgtCon(int NWSortID)
        {
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[1];
            sqlParams[0] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[0].Value = NWSortID;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // The total is the first column of the first row, unboxed straight to int. The
            // procedure must return at least one row with a non-null int in that cell, or Rows[0]
            // or the cast throws.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageNWTopicBySortMgtCon", sqlParams);
            //返回清单数据记录数
            return (int)(oDataTable.Rows[0][0]);
        }
        /// <summary>
        /// 更新信息图片附件扩展名
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="ImgExt"></param>
        /// <returns></returns>
        public void UpdNWTopicImg(int NWTopicID, string ImgExt)
        {
            // Changes only ImgExt for one topic. It is the counterpart of GetNWTopicImg, which
            // needs the same extension to rebuild the file path.
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            sqlParams[1] = new SqlParameter("@ImgExt", SqlDbType.VarChar);
            sqlParams[1].Value = ImgExt;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWTopicImg", sqlParams);
        }
        /// <summary>
        ///  更新信息(信息管理用)
        /// </summary>
        /// <param name="oNWTopic"></param>
        /// <returns></returns>
        public void UpdNWTopicMgt(NWTopic oNWTopic)
        {
            // Sends sixteen values: the key and every field Update sends except ImgExt, BrowseCon
            // and IsDel, so an edit made through here does not pass those three; the image
            // extension has its own method, UpdNWTopicImg.
            SqlParameter[] sqlParams = new SqlParameter[16];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = oNWTopic.NWTopicID;
            sqlParams[1] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[1].Value = oNWTopic.NWSortID;
            sqlParams[2] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[2].Value = oNWTopic.SortPath;
            sqlParams[3] = new SqlParameter("@Caption", SqlDbType.NVarChar);
            sqlParams[3].Value = oNWTopic.Caption;
            sqlParams[4] = new SqlParameter("@VCaption", SqlDbType.NVarChar);
            sqlParams[4].Value = oNWTopic.VCaption;
            sqlParams[5] = new SqlParameter("@Intro", SqlDbType.NVarChar);
            sqlParams[5].Value = oNWTopic.Intro;
            sqlParams[6] = new SqlParameter("@Matter", SqlDbType.NText);
            sqlParams[6].Value = oNWTopic.Matter;
            sqlParams[7] = new SqlParameter("@VMatter", SqlDbType.NVarChar);
            sqlParams[7].Value = oNWTopic.VMatter;
            sqlParams[8] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sqlParams[8].Value = oNWTopic.UserInfoID;
            sqlParams[9] = new SqlParameter("@PostTime", SqlDbType.SmallDateTime);
            sqlParams[9].Value = oNWTopic.PostTime;
            // Index 10 holds Author here, not ImgExt as in Update, and every index below shifts
            // accordingly, so copy lines between the two methods with care.
            sqlParams[10] = new SqlParameter("@Author", SqlDbType.NVarChar);
            sqlParams[10].Value = oNWTopic.Author;
            sqlParams[11] = new SqlParameter("@ComeFrom", SqlDbType.VarChar);
            sqlParams[11].Value = oNWTopic.ComeFrom;
            sqlParams[12] = new SqlParameter("@Status", SqlDbType.TinyInt);
            sqlParams[12].Value = oNWTopic.Status;
            sqlParams[13] = new SqlParameter("@TAG", SqlDbType.NVarChar);
            sqlParams[13].Value = oNWTopic.TAG;
            // GoUrl follows TAG directly because BrowseCon is not sent.
            sqlParams[14] = new SqlParameter("@GoUrl", SqlDbType.VarChar);
            sqlParams[14].Value = oNWTopic.GoUrl;
            sqlParams[15] = new SqlParameter("@ListOrder", SqlDbType.Int);
            sqlParams[15].Value = oNWTopic.ListOrder;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            DataTable oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdNWTopicMgt", sqlParams);
        }

        /// <summary>
        /// 显示最近发布信息
        /// </summary>
        /// <returns></returns>
        public DataTable TopNWTopicNew()
        {
            DataTable oDataTable = null;
            // A zero-length parameter array is passed because sp_TopNWTopicNew takes no arguments;
            // unlike TopNWTopicNewByCon, no count is supplied from here.
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[0];

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWTopicNew", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示信息清单(栏目排序)    
        /// </summary>
        /// <returns></returns>
        public DataTable PageNWTopicByPathOrd(string SortPath, int PageSize, int PageIndex)
        {
            // Same paging contract as PageNWTopicBySortMgt, but the filter is the SortPath string
            // rather than a numeric sort ID; PageNWTopicByPathOrdCon gives the matching total.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[3];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;
            sqlParams[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            sqlParams[1].Value = PageSize;
            sqlParams[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sqlParams[2].Value = PageIndex;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageNWTopicByPathOrd", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示信息清单(栏目排序)合计数
        /// </summary>
        /// <param name="SortPath"></param>
        /// <returns></returns>
        public int PageNWTopicByPathOrdCon(string SortPath)
        {
            // Count companion of PageNWTopicByPathOrd; pass the same SortPath so the total matches
            // the paged rows.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[1];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            // The same first-cell rule applies: at least one row with a non-null int in its first
            // column, or the return below throws.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageNWTopicByPathOrdCon", sqlParams);
            //返回清单数据记录数
            return (int)(oDataTable.Rows[0][0]);
        }
        /// <summary>
        /// 读取上一条信息
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="NWSortID"></param>
        public DataTable TopNWTopicPrev(int NWTopicID, int NWSortID)
        {
            // Sends the current topic ID and its sort ID; the neighbour is chosen inside
            // sp_TopNWTopicPrev, and the table is returned as-is for the caller to read.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[2];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            sqlParams[1] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[1].Value = NWSortID;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWTopicPrev", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 读取下一条信息
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="NWSortID"></param>
        public DataTable TopNWTopicNext(int NWTopicID, int NWSortID)
        {
            // Mirror of TopNWTopicPrev, with the same two parameters in the same order, calling
            // sp_TopNWTopicNext.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[2];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            sqlParams[1] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[1].Value = NWSortID;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWTopicNext", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示栏目最近发布信息
        /// </summary>
        /// <param name="TopCon"></param>
        /// <param name="SortPath"></param>
        public DataTable TopNWTopicNewByCon(int TopCon, string SortPath)
        {
            // TopCon and SortPath go to the procedure unchecked; any value, including zero or a
            // negative number, is passed through.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[2];
            sqlParams[0] = new SqlParameter("@TopCon", SqlDbType.Int);
            sqlParams[0].Value = TopCon;
            sqlParams[1] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[1].Value = SortPath;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWTopicNewByCon", sqlParams);
            return oDataTable;
        }

        /// <summary>
        /// 读取相似信息
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="NWSortID"></param>
        /// <returns></returns>
        public DataTable TopNWTopicAbout(int NWTopicID, int NWSortID,int TopCon)
        {
            // The current topic, its sort ID and TopCon are passed unchanged to
            // sp_TopNWTopicAbout, with no range checks here.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[3];
            sqlParams[0] = new SqlParameter("@NWTopicID", SqlDbType.Int);
            sqlParams[0].Value = NWTopicID;
            sqlParams[1] = new SqlParameter("@NWSortID", SqlDbType.Int);
            sqlParams[1].Value = NWSortID;
            sqlParams[2] = new SqlParameter("@TopCon", SqlDbType.Int);
            sqlParams[2].Value = TopCon;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopNWTopicAbout", sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 获得信息附件
        /// </summary>
        /// <param name="NWTopicID"></param>
        /// <param name="ImgExt"></param>
        /// <param name="UriMode">0＝URL(MVC)；1＝物理路径(FileStream)</param>
        /// <returns></returns>
        public string GetNWTopicImg(int NWTopicID, string ImgExt, byte UriMode)
        {
            // The path is built from the ID and extension alone; nothing is read from the database
            // and the file is not checked for existence.
            IOHelper oIOHelper = new IOHelper();
            string Path = "";
            // UriMode 0 yields a URL and 1 a physical path; any other value falls through both
            // cases and the method returns Path as initialised.
            switch (UriMode)
            {
                case 0:
                    // The URL is the base folder, then the segment GetFullUri returns for this ID
                    // with 1000 as its second argument, then the file name ID + "." + ImgExt. For
                    // ID 42 and ImgExt "jpg" the name part is "42.jpg", so ImgExt is expected
                    // without a leading dot.
                    Path = ResolveUrl("/News/NewsImg/") + oIOHelper.GetFullUri((NWTopicID), 1000) + NWTopicID + "." + ImgExt;
                    break;
                case 1:
                    // MapPath turns the same base folder into a physical directory through
                    // HttpContext.Current, so this branch works only inside a request; with no
                    // current context it throws NullReferenceException.
                    Path = System.Web.HttpContext.Current.Server.MapPath("/News/NewsImg/") + oIOHelper.GetFullUri((NWTopicID), 1000) + NWTopicID + "." + ImgExt;
                    // Replacing every "/" with "\" gives the whole string, including the appended
                    // GetFullUri segment, Windows separators for file APIs such as FileStream.
                    Path = Path.Replace("/", "\\");
                    break;
            }
            return Path;
        }

        /// <summary>
        /// 开启全文不为0，关闭全文为0
        /// </summary>
        /// <returns></returns>
        public bool IsFullText()
        {
            Byte Sta = 0;
            int ServiceID = 302;
            Obtetro.News.SysCode.SiteServiceCollection oSiteServiceCollection = new Obtetro.News.SysCode.SiteServiceCollection();
            // The flag is read afresh on each call through a new SiteServiceCollection for service
            // ID 302; nothing is cached in this class.
            Sta = oSiteServiceCollection.GetServiceOpen(ServiceID);
            //1=开启；0=关闭
            if (Sta == 0)
            {
                // Only a status of exactly 0 disables full-text search; any other byte, such as 2,
                // falls to the true branch.
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 显示信息清单(搜索管理)
        /// </summary>
        /// <returns></returns>
        public DataTable PageNWTopicSearch(string SortPath, string SearchKey, int PageSize, int PageIndex)
        {
            // The four parameters are identical in both modes, so sp_PageNWTopicSearch and
            // sp_PageNWTopicLike must both accept @SortPath, @SearchKey, @PageSize and @PageIndex.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[4];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;
            sqlParams[1] = new SqlParameter("@SearchKey", SqlDbType.NVarChar);
            sqlParams[1].Value = SearchKey;
            sqlParams[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            sqlParams[2].Value = PageSize;
            sqlParams[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sqlParams[3].Value = PageIndex;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            string StoreName = "sp_PageNWTopicSearch";
            // The procedure is chosen per call from the site setting. PageNWTopicSearchCon makes
            // the same choice, so a page and its total agree as long as the setting does not
            // change between the two calls.
            if (IsFullText())
            {
                StoreName = "sp_PageNWTopicSearch";
            }
            else
            {
                StoreName = "sp_PageNWTopicLike";
            }
            // SearchKey travels as a parameter value and is never spliced into the procedure name
            // or command text.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoreName, sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示信息清单(搜索管理)合计数
        /// </summary>
        /// <param name="SortPath"></param>
        /// <param name="SearchKey"></param>
        /// <returns></returns>
        public int PageNWTopicSearchCon(string SortPath, string SearchKey)
        {
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[2];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;
            sqlParams[1] = new SqlParameter("@SearchKey", SqlDbType.NVarChar);
            sqlParams[1].Value = SearchKey;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            string StoreName = "sp_PageNWTopicSearchCon";
            if (IsFullText())
            {
                StoreName = "sp_PageNWTopicSearchCon";
            }
            else
            {
                // With full-text off the count comes from sp_PageNWTopicLikeCon, mirroring the
                // list method's switch to sp_PageNWTopicLike.
                StoreName = "sp_PageNWTopicLikeCon";
            }
            // The result must hold at least one row with a non-null int first cell, or the cast on
            // the return line throws.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoreName, sqlParams);
            //返回清单数据记录数
            return (int)(oDataTable.Rows[0][0]);
        }

        /// <summary>
        /// 显示信息清单(管理)
        /// </summary>
        /// <returns></returns>
        public DataTable PageNWTopicSearchMgt(string SortPath, string SearchKey, int PageSize, int PageIndex)
        {
            // Same pattern as PageNWTopicSearch, using the Mgt procedures: sp_PageNWTopicSearchMgt
            // with full-text on, sp_PageNWTopicLikeMgt with it off.
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[4];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;
            sqlParams[1] = new SqlParameter("@SearchKey", SqlDbType.NVarChar);
            sqlParams[1].Value = SearchKey;
            sqlParams[2] = new SqlParameter("@PageSize", SqlDbType.Int);
            sqlParams[2].Value = PageSize;
            sqlParams[3] = new SqlParameter("@PageIndex", SqlDbType.Int);
            sqlParams[3].Value = PageIndex;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            string StoreName = "sp_PageNWTopicSearchMgt";
            if (IsFullText())
            {
                StoreName = "sp_PageNWTopicSearchMgt";
            }
            else
            {
                StoreName = "sp_PageNWTopicLikeMgt";
            }
            // Pair this page with PageNWTopicSearchMgtCon given the same SortPath and SearchKey,
            // so both use the same mode and filter.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoreName, sqlParams);
            return oDataTable;
        }
        /// <summary>
        /// 显示信息清单(管理)合计数
        /// </summary>
        /// <param name="SortPath"></param>
        /// <param name="SearchKey"></param>
        /// <returns></returns>
        public int PageNWTopicSearchMgtCon(string SortPath, string SearchKey)
        {
            DataTable oDataTable = null;
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[2];
            sqlParams[0] = new SqlParameter("@SortPath", SqlDbType.VarChar);
            sqlParams[0].Value = SortPath;
            sqlParams[1] = new SqlParameter("@SearchKey", SqlDbType.NVarChar);
            sqlParams[1].Value = SearchKey;

            Obtetro.News.HelperCode.SqlHelper sqlHelper = new Obtetro.News.HelperCode.SqlHelper();
            string StoreName = "sp_PageNWTopicSearchMgtCon";
            if (IsFullText())
            {
                StoreName = "sp_PageNWTopicSearchMgtCon";
            }
            else
            {
                // With full-text off the count comes from sp_PageNWTopicLikeMgtCon, matching the
                // list method's choice of sp_PageNWTopicLikeMgt.
                StoreName = "sp_PageNWTopicLikeMgtCon";
            }
            // The first cell of the first row must be a non-null int, or the return below throws.
            oDataTable = sqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, StoreName, sqlParams);
            //返回清单数据记录数
            return (int)(oDataTable.Rows[0][0]);
        }
    }
}
