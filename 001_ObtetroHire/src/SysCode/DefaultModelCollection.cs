/*
 * Reads and writes rows behind stored procedures for records keyed by DefaultModelID, copying
 * values between a DefaultModel object and SqlParameter arrays or DataTable rows. Each public
 * method builds its own parameter array, creates a new SqlHelper, looks up the "MainBaseConn"
 * connection string and runs one named procedure, so no state is kept between calls. The class
 * holds no fields and needs no call order, apart from Add having to run before any method can use
 * the id it returns. The full-record methods (DefaultModel, Add, Update) touch every column, while
 * the Upd... methods send only a DefaultModelID or another key plus a chosen subset of values.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace Obtetro.Hire.SysCode
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls and each call opens its own
    /// helper and connection string lookup.
    /// </summary>
    public class DefaultModelCollection
    {
		public DefaultModelCollection()
		{

		}

		/// <summary>
		/// Loads one record by id and maps the first returned row onto a new DefaultModel; any
		/// further rows are ignored.
		/// </summary>
		public DefaultModel DefaultModel(int DefaultModelID)
		{
			DefaultModel oDefaultModel = new DefaultModel();

            // The parameter name must match the procedure's declared parameter, because stored
            // procedure parameters are bound by name, not by position.
            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int)
				};
            param[0].Value = DefaultModelID;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            // The connection string is read on every call; if "MainBaseConn" is absent from
            // configuration the indexer returns null and reading ConnectionString throws
            // NullReferenceException before the procedure runs.
            DataTable tabOne = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetDefaultModel", param);
        	
        	// An id with no matching row surfaces as a bare Exception with no message, so callers
        	// can't tell it apart by type from other failures and have to catch Exception.
        	if (tabOne.Rows.Count == 0) {
			    throw new Exception();
			} 		
        	
			// The id is taken from the argument rather than from the row, so the returned object
			// carries exactly the id that was asked for.
			oDefaultModel.DefaultModelID = DefaultModelID;
			// The (int) and (byte) casts unbox, so each column's runtime type has to match
			// exactly: an int column gives Int32 and a tinyint column gives Byte, while a DBNull
			// value or a smallint column throws InvalidCastException.
			oDefaultModel.ModelPageID = (int)tabOne.Rows[0]["ModelPageID"];
			// ToString on a DBNull value yields an empty string, so null text columns become ""
			// here instead of null, unlike the numeric columns above and below, which throw on
			// null.
			oDefaultModel.ModelName = tabOne.Rows[0]["ModelName"].ToString();
			// ModelPlace is read as byte because the procedure column is tinyint; the same value
			// is sent back as SqlDbType.TinyInt in Add, Update and the list filters.
			oDefaultModel.ModelPlace = (byte)tabOne.Rows[0]["ModelPlace"];
			oDefaultModel.ModelWidth = tabOne.Rows[0]["ModelWidth"].ToString();
			oDefaultModel.ModelHeight = tabOne.Rows[0]["ModelHeight"].ToString();
			oDefaultModel.ClassType = tabOne.Rows[0]["ClassType"].ToString();
			oDefaultModel.WebItemID = (int)tabOne.Rows[0]["WebItemID"];
			oDefaultModel.TableID = (int)tabOne.Rows[0]["TableID"];
			oDefaultModel.TableName = tabOne.Rows[0]["TableName"].ToString();
			oDefaultModel.BindCon = (int)tabOne.Rows[0]["BindCon"];
			oDefaultModel.BindMode = (byte)tabOne.Rows[0]["BindMode"];
			oDefaultModel.BindTCut = (int)tabOne.Rows[0]["BindTCut"];
			oDefaultModel.BindCCut = (int)tabOne.Rows[0]["BindCCut"];
			oDefaultModel.TableColumn = tabOne.Rows[0]["TableColumn"].ToString();
			oDefaultModel.ShowType = (byte)tabOne.Rows[0]["ShowType"];
			oDefaultModel.StyleCode = tabOne.Rows[0]["StyleCode"].ToString();
			oDefaultModel.Style = (byte)tabOne.Rows[0]["Style"];
			oDefaultModel.StyleString = tabOne.Rows[0]["StyleString"].ToString();
			oDefaultModel.CustomText = tabOne.Rows[0]["CustomText"].ToString();
			oDefaultModel.ModelMode = (byte)tabOne.Rows[0]["ModelMode"];
			oDefaultModel.ImgLink = tabOne.Rows[0]["ImgLink"].ToString();
			oDefaultModel.ImgExt = tabOne.Rows[0]["ImgExt"].ToString();
			oDefaultModel.IsMore = (byte)tabOne.Rows[0]["IsMore"];
			oDefaultModel.MoreUrl = tabOne.Rows[0]["MoreUrl"].ToString();
			// IsDel is read as int, not byte, matching the SqlDbType.Int used for it in Add,
			// Update and PreDelete.
			oDefaultModel.IsDel = (int)tabOne.Rows[0]["IsDel"];
			oDefaultModel.ListOrder = (int)tabOne.Rows[0]["ListOrder"];
			oDefaultModel.IsTitle = (byte)tabOne.Rows[0]["IsTitle"];
			oDefaultModel.BindImg = tabOne.Rows[0]["BindImg"].ToString();
			oDefaultModel.BindTitle = tabOne.Rows[0]["BindTitle"].ToString();
			oDefaultModel.BindContent = tabOne.Rows[0]["BindContent"].ToString();
			oDefaultModel.BindLink = tabOne.Rows[0]["BindLink"].ToString();
			oDefaultModel.BindImgWidth = tabOne.Rows[0]["BindImgWidth"].ToString();
			oDefaultModel.BindUIWidth = tabOne.Rows[0]["BindUIWidth"].ToString();
			oDefaultModel.BindDate = (byte)tabOne.Rows[0]["BindDate"];

			return oDefaultModel; 
		}

		/// <summary>
		/// Inserts a new record from every field except DefaultModelID, then stores the id returned
		/// by the procedure back into the passed object.
		/// </summary>
		public void Add(ref DefaultModel oDefaultModel)
		{
			
			// The array holds 34 parameters in column order, and the index assignments below
			// depend on that order: inserting a parameter mid-list shifts every later index and
			// silently sends values under the wrong names.
			SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@ModelPageID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@WebItemID", SqlDbType.Int),
				new SqlParameter("@TableID", SqlDbType.Int),
				new SqlParameter("@TableName", SqlDbType.VarChar),
				new SqlParameter("@BindCon", SqlDbType.Int),
				new SqlParameter("@BindMode", SqlDbType.TinyInt),
				new SqlParameter("@BindTCut", SqlDbType.Int),
				new SqlParameter("@BindCCut", SqlDbType.Int),
				new SqlParameter("@TableColumn", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@StyleCode", SqlDbType.VarChar),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@CustomText", SqlDbType.NVarChar),
				new SqlParameter("@ModelMode", SqlDbType.TinyInt),
				new SqlParameter("@ImgLink", SqlDbType.VarChar),
				new SqlParameter("@ImgExt", SqlDbType.VarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@IsDel", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt),
				new SqlParameter("@BindImg", SqlDbType.VarChar),
				new SqlParameter("@BindTitle", SqlDbType.NVarChar),
				new SqlParameter("@BindContent", SqlDbType.NVarChar),
				new SqlParameter("@BindLink", SqlDbType.VarChar),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@BindUIWidth", SqlDbType.VarChar),
				new SqlParameter("@BindDate", SqlDbType.TinyInt)
				};
			// param[i] pairs with the i-th entry above; here index 0 is ModelPageID because Add
			// sends no DefaultModelID, whereas in Update every field sits one index higher.
			param[0].Value = oDefaultModel.ModelPageID;
			// String fields assigned as null leave the parameter Value null, which SqlClient
			// treats differently from DBNull.Value; callers should set text fields, even to "",
			// before adding.
			param[1].Value = oDefaultModel.ModelName;
			param[2].Value = oDefaultModel.ModelPlace;
			param[3].Value = oDefaultModel.ModelWidth;
			param[4].Value = oDefaultModel.ModelHeight;
			param[5].Value = oDefaultModel.ClassType;
			param[6].Value = oDefaultModel.WebItemID;
			param[7].Value = oDefaultModel.TableID;
			param[8].Value = oDefaultModel.TableName;
			param[9].Value = oDefaultModel.BindCon;
			param[10].Value = oDefaultModel.BindMode;
			param[11].Value = oDefaultModel.BindTCut;
			param[12].Value = oDefaultModel.BindCCut;
			param[13].Value = oDefaultModel.TableColumn;
			param[14].Value = oDefaultModel.ShowType;
			param[15].Value = oDefaultModel.StyleCode;
			param[16].Value = oDefaultModel.Style;
			param[17].Value = oDefaultModel.StyleString;
			param[18].Value = oDefaultModel.CustomText;
			param[19].Value = oDefaultModel.ModelMode;
			param[20].Value = oDefaultModel.ImgLink;
			param[21].Value = oDefaultModel.ImgExt;
			param[22].Value = oDefaultModel.IsMore;
			param[23].Value = oDefaultModel.MoreUrl;
			param[24].Value = oDefaultModel.IsDel;
			param[25].Value = oDefaultModel.ListOrder;
			param[26].Value = oDefaultModel.IsTitle;
			param[27].Value = oDefaultModel.BindImg;
			param[28].Value = oDefaultModel.BindTitle;
			param[29].Value = oDefaultModel.BindContent;
			param[30].Value = oDefaultModel.BindLink;
			param[31].Value = oDefaultModel.BindImgWidth;
			param[32].Value = oDefaultModel.BindUIWidth;
			param[33].Value = oDefaultModel.BindDate;
			
            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            // The insert procedure is run through ExecuteDataTable instead of a non-query call
            // because it returns the new key as a result row.
            DataTable newKey = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddDefaultModel", param);

			// Takes the key from the first row's DefaultModelID column via its text form, so any
			// column type whose text is a whole number works, for example 42 becomes "42" and then
			// 42; an empty result throws IndexOutOfRangeException at Rows[0].
			oDefaultModel.DefaultModelID = int.Parse(newKey.Rows[0]["DefaultModelID"].ToString());
		}

		/// <summary>
		/// Rewrites every column of an existing record from the object, using DefaultModelID to
		/// select the row; the returned table is not inspected, so an id with no row produces no
		/// error here.
		/// </summary>
		public void Update(DefaultModel oDefaultModel)
		{
			
			// Same 34 value parameters as Add plus @DefaultModelID in front, giving 35 entries;
			// keep this list and the one in Add in step when a column is added.
			SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ModelPageID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@WebItemID", SqlDbType.Int),
				new SqlParameter("@TableID", SqlDbType.Int),
				new SqlParameter("@TableName", SqlDbType.VarChar),
				new SqlParameter("@BindCon", SqlDbType.Int),
				new SqlParameter("@BindMode", SqlDbType.TinyInt),
				new SqlParameter("@BindTCut", SqlDbType.Int),
				new SqlParameter("@BindCCut", SqlDbType.Int),
				new SqlParameter("@TableColumn", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@StyleCode", SqlDbType.VarChar),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@CustomText", SqlDbType.NVarChar),
				new SqlParameter("@ModelMode", SqlDbType.TinyInt),
				new SqlParameter("@ImgLink", SqlDbType.VarChar),
				new SqlParameter("@ImgExt", SqlDbType.VarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@IsDel", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt),
				new SqlParameter("@BindImg", SqlDbType.VarChar),
				new SqlParameter("@BindTitle", SqlDbType.NVarChar),
				new SqlParameter("@BindContent", SqlDbType.NVarChar),
				new SqlParameter("@BindLink", SqlDbType.VarChar),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@BindUIWidth", SqlDbType.VarChar),
				new SqlParameter("@BindDate", SqlDbType.TinyInt)
				};
			// DefaultModelID is index 0, so every other field's index is its Add index plus one,
			// for example ModelName is param[1] in Add and param[2] here.
			param[0].Value = oDefaultModel.DefaultModelID;
			param[1].Value = oDefaultModel.ModelPageID;
			param[2].Value = oDefaultModel.ModelName;
			param[3].Value = oDefaultModel.ModelPlace;
			param[4].Value = oDefaultModel.ModelWidth;
			param[5].Value = oDefaultModel.ModelHeight;
			param[6].Value = oDefaultModel.ClassType;
			param[7].Value = oDefaultModel.WebItemID;
			param[8].Value = oDefaultModel.TableID;
			param[9].Value = oDefaultModel.TableName;
			param[10].Value = oDefaultModel.BindCon;
			param[11].Value = oDefaultModel.BindMode;
			param[12].Value = oDefaultModel.BindTCut;
			param[13].Value = oDefaultModel.BindCCut;
			param[14].Value = oDefaultModel.TableColumn;
			param[15].Value = oDefaultModel.ShowType;
			param[16].Value = oDefaultModel.StyleCode;
			param[17].Value = oDefaultModel.Style;
			param[18].Value = oDefaultModel.StyleString;
			param[19].Value = oDefaultModel.CustomText;
			param[20].Value = oDefaultModel.ModelMode;
			param[21].Value = oDefaultModel.ImgLink;
			param[22].Value = oDefaultModel.ImgExt;
			param[23].Value = oDefaultModel.IsMore;
			param[24].Value = oDefaultModel.MoreUrl;
			param[25].Value = oDefaultModel.IsDel;
			param[26].Value = oDefaultModel.ListOrder;
			param[27].Value = oDefaultModel.IsTitle;
			param[28].Value = oDefaultModel.BindImg;
			param[29].Value = oDefaultModel.BindTitle;
			param[30].Value = oDefaultModel.BindContent;
			param[31].Value = oDefaultModel.BindLink;
			param[32].Value = oDefaultModel.BindImgWidth;
			param[33].Value = oDefaultModel.BindUIWidth;
			param[34].Value = oDefaultModel.BindDate;
			
            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModel", param);
		}

		/// <summary>
		/// Removes a record by id with a non-query call, so nothing reports whether a row existed.
		/// </summary>
		public void Delete(int DefaultModelID)
		{

			SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int)
				};
			param[0].Value = DefaultModelID;


            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            helper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelDefaultModel", param);
		}

		/// <summary>
		/// Sends only the object's id and IsDel, so the caller sets IsDel on the object to the
		/// wanted value before calling; no other field is read.
		/// </summary>
		public void PreDelete(DefaultModel oDefaultModel)
		{
			
			SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@IsDel", SqlDbType.Int)
				};
			param[0].Value = oDefaultModel.DefaultModelID;
			param[1].Value = oDefaultModel.IsDel;
			
            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelDefaultModel", param);

		}
	
		/// <summary>
		/// Returns the full list produced by the procedure, with no filter parameters; the null
		/// initial value is always replaced by the helper's result.
		/// </summary>
		public DataTable DefaultModels()
		{
			DataTable ret = null;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListDefaultModel");
        	
			return ret;
		}

        /// <summary>
        /// Writes one ListOrder value for one id; reordering several records takes one call per
        /// record, each in its own procedure call with no shared transaction here.
        /// </summary>
        public void UpdDefaultModelOrd(int DefaultModelID, int ListOrder)
        {

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            param[0].Value = DefaultModelID;
            param[1].Value = ListOrder;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelOrd", param);
        }

        /// <summary>
        /// Filters by both ModelPlace and ModelPageID; ModelPlace is typed byte so the tinyint
        /// parameter can't be given a value above 255.
        /// </summary>
        public DataTable ListDefaultModelMgt(byte ModelPlace, int ModelPageID)
        {
            DataTable ret = null;

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelPageID", SqlDbType.Int)
				};
            param[0].Value = ModelPlace;
            param[1].Value = ModelPageID;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListDefaultModelMgt", param);

            return ret;
        }

        /// <summary>
        /// Takes the same two filters as ListDefaultModelMgt but calls a different procedure, so
        /// the two can return different column sets or orderings for the same input.
        /// </summary>
        public DataTable ListDefaultModelOrd(byte ModelPlace, int ModelPageID)
        {
            DataTable ret = null;

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
                new SqlParameter("@ModelPageID", SqlDbType.Int)
				};
            param[0].Value = ModelPlace;
            param[1].Value = ModelPageID;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListDefaultModelOrd", param);

            return ret;
        }

        /// <summary>
        /// Changes only ImgExt for one id, the same field that the full Update and Add send, so a
        /// later Update with a stale object would overwrite the value set here.
        /// </summary>
        public void UpdDefaultModelImgExt(int DefaultModelID, string ImgExt)
        {

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ImgExt", SqlDbType.VarChar)
				};
            param[0].Value = DefaultModelID;
            param[1].Value = ImgExt;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelImgExt", param);
        }

        /// <summary>
        /// Unfiltered counterpart of ListDefaultModelMgt: no place or page parameters are sent.
        /// </summary>
        public DataTable ListDefaultModelMgtAll()
        {
            DataTable ret = null;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListDefaultModelMgtAll");

            return ret;
        }

        /// <summary>
        /// Partial update that sends DefaultModelID and 13 layout and display fields, including
        /// CustomText but not ImgLink or any binding field; what happens to unsent columns is up to
        /// the procedure.
        /// </summary>
        public void UpdDefaultModelMgt1(DefaultModel oDefaultModel)
        {

            // This list has 14 entries and differs from UpdDefaultModelMgt2 only at index 9
            // (CustomText here, ImgLink there), so a shared-looking edit must be checked against
            // each list separately.
            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@CustomText", SqlDbType.NVarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt)
				};

            // Indices follow the array above: 0 is the key, 1 to 9 run from ModelName to
            // CustomText, and 10 to 13 are IsMore, MoreUrl, ListOrder and IsTitle.
            param[0].Value = oDefaultModel.DefaultModelID;
			param[1].Value = oDefaultModel.ModelName;
			param[2].Value = oDefaultModel.ModelPlace;
			param[3].Value = oDefaultModel.ModelWidth;
			param[4].Value = oDefaultModel.ModelHeight;
			param[5].Value = oDefaultModel.ClassType;
			param[6].Value = oDefaultModel.ShowType;
			param[7].Value = oDefaultModel.Style;
			param[8].Value = oDefaultModel.StyleString;
			param[9].Value = oDefaultModel.CustomText;
			param[10].Value = oDefaultModel.IsMore;
			param[11].Value = oDefaultModel.MoreUrl;
			param[12].Value = oDefaultModel.ListOrder;
			param[13].Value = oDefaultModel.IsTitle;
			


            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelMgt1", param);
        }

        /// <summary>
        /// Partial update like UpdDefaultModelMgt1, but index 9 carries ImgLink instead of
        /// CustomText.
        /// </summary>
        public void UpdDefaultModelMgt2(DefaultModel oDefaultModel)
        {

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@ImgLink", SqlDbType.VarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt)
				};
            // Mapping matches UpdDefaultModelMgt1 except that param[9] reads ImgLink; a swapped
            // index here would send an image link under another name without any error.
            param[0].Value = oDefaultModel.DefaultModelID;
            param[1].Value = oDefaultModel.ModelName;
            param[2].Value = oDefaultModel.ModelPlace;
            param[3].Value = oDefaultModel.ModelWidth;
            param[4].Value = oDefaultModel.ModelHeight;
            param[5].Value = oDefaultModel.ClassType;
            param[6].Value = oDefaultModel.ShowType;
            param[7].Value = oDefaultModel.Style;
            param[8].Value = oDefaultModel.StyleString;
            param[9].Value = oDefaultModel.ImgLink;
            param[10].Value = oDefaultModel.IsMore;
			param[11].Value = oDefaultModel.MoreUrl;
			param[12].Value = oDefaultModel.ListOrder;
            param[13].Value = oDefaultModel.IsTitle;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelMgt2", param);
        }

        /// <summary>
        /// Narrowest of the layout updates: 13 parameters, with neither CustomText nor ImgLink, so
        /// indices 9 to 12 are IsMore, MoreUrl, ListOrder and IsTitle, each one lower than in
        /// UpdDefaultModelMgt1.
        /// </summary>
        public void UpdDefaultModelMgt3(DefaultModel oDefaultModel)
        {

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt)
				};
            // With no text or image field at index 9, each later field moves down one, for example
            // IsMore is param[9] here but param[10] in UpdDefaultModelMgt1 and
            // UpdDefaultModelMgt2.
            param[0].Value = oDefaultModel.DefaultModelID;
            param[1].Value = oDefaultModel.ModelName;
            param[2].Value = oDefaultModel.ModelPlace;
            param[3].Value = oDefaultModel.ModelWidth;
            param[4].Value = oDefaultModel.ModelHeight;
            param[5].Value = oDefaultModel.ClassType;
            param[6].Value = oDefaultModel.ShowType;
            param[7].Value = oDefaultModel.Style;
            param[8].Value = oDefaultModel.StyleString;
            param[9].Value = oDefaultModel.IsMore;
            param[10].Value = oDefaultModel.MoreUrl;
            param[11].Value = oDefaultModel.ListOrder;
            param[12].Value = oDefaultModel.IsTitle;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelMgt3", param);
        }

        /// <summary>
        /// Partial update carrying the layout fields plus the Bind... settings, TableColumn and
        /// StyleCode, 25 parameters in all; it leaves out ModelPageID, WebItemID, TableID,
        /// TableName, CustomText, ImgLink, ImgExt, IsDel and BindImg.
        /// </summary>
        public void UpdDefaultModelMgt4(DefaultModel oDefaultModel)
        {

            // The order here is not column order: the Bind counters come at 6 to 9, before
            // ShowType, and TableColumn and StyleCode come near the end, so indices can't be
            // copied from Add or Update.
            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@ModelName", SqlDbType.NVarChar),
				new SqlParameter("@ModelPlace", SqlDbType.TinyInt),
				new SqlParameter("@ModelWidth", SqlDbType.VarChar),
				new SqlParameter("@ModelHeight", SqlDbType.VarChar),
				new SqlParameter("@ClassType", SqlDbType.VarChar),
				new SqlParameter("@BindCon", SqlDbType.Int),
				new SqlParameter("@BindMode", SqlDbType.TinyInt),
				new SqlParameter("@BindTCut", SqlDbType.Int),
				new SqlParameter("@BindCCut", SqlDbType.Int),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@Style", SqlDbType.TinyInt),
				new SqlParameter("@StyleString", SqlDbType.VarChar),
				new SqlParameter("@IsMore", SqlDbType.TinyInt),
				new SqlParameter("@MoreUrl", SqlDbType.VarChar),
				new SqlParameter("@ListOrder", SqlDbType.Int),
				new SqlParameter("@IsTitle", SqlDbType.TinyInt),
				new SqlParameter("@BindTitle", SqlDbType.NVarChar),
				new SqlParameter("@BindContent", SqlDbType.NVarChar),
				new SqlParameter("@BindLink", SqlDbType.VarChar),
				new SqlParameter("@TableColumn", SqlDbType.VarChar),
				new SqlParameter("@StyleCode", SqlDbType.VarChar),
				new SqlParameter("@BindImgWidth", SqlDbType.VarChar),
				new SqlParameter("@BindUIWidth", SqlDbType.VarChar),
				new SqlParameter("@BindDate", SqlDbType.TinyInt)
				};

            // For example BindCon is param[9] in Add but param[6] here, and TableColumn is
            // param[13] in Add but param[20] here; each index must match this method's own array.
            param[0].Value = oDefaultModel.DefaultModelID;
			param[1].Value = oDefaultModel.ModelName;
			param[2].Value = oDefaultModel.ModelPlace;
			param[3].Value = oDefaultModel.ModelWidth;
			param[4].Value = oDefaultModel.ModelHeight;
			param[5].Value = oDefaultModel.ClassType;
			param[6].Value = oDefaultModel.BindCon;
			param[7].Value = oDefaultModel.BindMode;
			param[8].Value = oDefaultModel.BindTCut;
			param[9].Value = oDefaultModel.BindCCut;
            param[10].Value = oDefaultModel.ShowType;
            param[11].Value = oDefaultModel.Style;
            param[12].Value = oDefaultModel.StyleString;
            param[13].Value = oDefaultModel.IsMore;
            param[14].Value = oDefaultModel.MoreUrl;
            param[15].Value = oDefaultModel.ListOrder;
            param[16].Value = oDefaultModel.IsTitle;
            param[17].Value = oDefaultModel.BindTitle;
            param[18].Value = oDefaultModel.BindContent;
            param[19].Value = oDefaultModel.BindLink;
            param[20].Value = oDefaultModel.TableColumn;
            param[21].Value = oDefaultModel.StyleCode;
            param[22].Value = oDefaultModel.BindImgWidth;
            param[23].Value = oDefaultModel.BindUIWidth;
			param[24].Value = oDefaultModel.BindDate;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelMgt4", param);
        }

        /// <summary>
        /// Sets only BindImg for one id; BindImg is excluded from UpdDefaultModelMgt4, so it
        /// changes only here or through a full Add or Update.
        /// </summary>
        public void UpdDefaultModelBindImg(int DefaultModelID, string BindImg)
        {

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@DefaultModelID", SqlDbType.Int),
				new SqlParameter("@BindImg", SqlDbType.VarChar)
				};
            param[0].Value = DefaultModelID;
            param[1].Value = BindImg;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelBindImg", param);
        }
        
        /// <summary>
        /// Filters on the page id alone, without the ModelPlace filter used by the Mgt and Ord
        /// lists.
        /// </summary>
        public DataTable ListDefaultModelByPage(int ModelPageID)
        {
            DataTable ret = null;

            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@ModelPageID", SqlDbType.Int)
				};
            param[0].Value = ModelPageID;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListDefaultModelByPage", param);

            return ret;
        }

        /// <summary>
        /// Selects rows by WebItemID, TableColumn and ShowType instead of DefaultModelID, so one
        /// call can change StyleCode on every record matching that combination, or on none.
        /// </summary>
        public void UpdDefaultModelStyleCode(int WebItemID, string TableColumn, byte ShowType, string StyleCode)
        {

            // Parameter names here are bound by name like the rest, so their order in this array
            // is free, but the index assignments below must follow it.
            SqlParameter[] param = new SqlParameter[] {
				new SqlParameter("@WebItemID", SqlDbType.Int),
				new SqlParameter("@TableColumn", SqlDbType.VarChar),
				new SqlParameter("@ShowType", SqlDbType.TinyInt),
				new SqlParameter("@StyleCode", SqlDbType.VarChar)
				};
            param[0].Value = WebItemID;
            param[1].Value = TableColumn;
            param[2].Value = ShowType;
            param[3].Value = StyleCode;

            Obtetro.Hire.HelperCode.SqlHelper helper = new Obtetro.Hire.HelperCode.SqlHelper();

            DataTable ret = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdDefaultModelStyleCode", param);
        }

    }
}
