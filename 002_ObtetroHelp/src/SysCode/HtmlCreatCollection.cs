/*
 * Wraps the stored procedures for HtmlCreat records in the MainBaseConn database: it loads one
 * record into an HtmlCreat object, inserts, updates, deletes, flags, reorders and lists them. Each
 * method builds a positional SqlParameter array, fills it by index from its arguments or the
 * object's properties, and hands it with a procedure name to a new SqlHelper. The instance keeps
 * no state. The only shared state is the ASP.NET cache entry "HtmlCreat", which
 * ListHtmlCreatForCache fills on first use. Add writes the key returned by the procedure back into
 * the caller's object, so that object can then go to Update, PreDelete or UpdHtmlCreatLast.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using Obtetro.Help.HelperCode;
namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// Has no fields, and the connection string is looked up again on every call, so one instance
    /// can be created and reused freely.
    /// </summary>
    public class HtmlCreatCollection
    {

        public HtmlCreatCollection()
        {
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        public HtmlCreat HtmlCreat(int HtmlCreatID)
        {
            HtmlCreat oHtmlCreat = new HtmlCreat();
            //带参数HtmlCreatID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int)
				};
            // Values are bound by array position, so index 0 must stay the @HtmlCreatID declared
            // above.
            parameters[0].Value = HtmlCreatID;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHtmlCreat", parameters);
            // An unknown ID raises a bare Exception with no message, so callers cannot tell a
            // missing row from other failures by type. If the procedure returns several rows, only
            // the first is read.
            if (dt.Rows.Count == 0)
            {
                throw (new Exception());
            }
            // The ID comes from the argument rather than from the returned row.
            oHtmlCreat.HtmlCreatID = HtmlCreatID;
            // String columns are read through ToString, so a DBNull value becomes an empty string
            // instead of throwing.
            oHtmlCreat.PageName = dt.Rows[0]["PageName"].ToString();
            oHtmlCreat.BasePage = dt.Rows[0]["BasePage"].ToString();
            oHtmlCreat.PageParam = dt.Rows[0]["PageParam"].ToString();
            // Unboxing casts need the column's exact CLR type. PageMode must come back as tinyint
            // (byte) and the int columns as int. A DBNull or another numeric type here throws
            // InvalidCastException.
            oHtmlCreat.PageMode = (byte)dt.Rows[0]["PageMode"];
            oHtmlCreat.TtlConSql = dt.Rows[0]["TtlConSql"].ToString();
            oHtmlCreat.PageRule = dt.Rows[0]["PageRule"].ToString();
            oHtmlCreat.LookFor = dt.Rows[0]["LookFor"].ToString();
            oHtmlCreat.SendTo = dt.Rows[0]["SendTo"].ToString();
            oHtmlCreat.LastID = (int)dt.Rows[0]["LastID"];
            // LastTime has no ToString fallback, so a NULL in this column throws
            // InvalidCastException.
            oHtmlCreat.LastTime = (System.DateTime)dt.Rows[0]["LastTime"];
            oHtmlCreat.WebItemID = (int)dt.Rows[0]["WebItemID"];
            oHtmlCreat.IsDel = (int)dt.Rows[0]["IsDel"];
            oHtmlCreat.ListOrder = (int)dt.Rows[0]["ListOrder"];

            return oHtmlCreat;
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>
        public void Add(ref HtmlCreat oHtmlCreat)
        {

            //带参数oHtmlCreat的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@PageName", SqlDbType.NVarChar),
					new SqlParameter("@BasePage", SqlDbType.VarChar),
					new SqlParameter("@PageParam", SqlDbType.VarChar),
					new SqlParameter("@PageMode", SqlDbType.TinyInt),
					new SqlParameter("@TtlConSql", SqlDbType.VarChar),
					new SqlParameter("@PageRule", SqlDbType.VarChar),
					new SqlParameter("@LookFor", SqlDbType.VarChar),
					new SqlParameter("@SendTo", SqlDbType.VarChar),
					new SqlParameter("@LastID", SqlDbType.Int),
					new SqlParameter("@LastTime", SqlDbType.SmallDateTime),
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            // Each index must match the declaration order above. Inserting a parameter means
            // renumbering every later index.
            parameters[0].Value = oHtmlCreat.PageName;
            parameters[1].Value = oHtmlCreat.BasePage;
            parameters[2].Value = oHtmlCreat.PageParam;
            parameters[3].Value = oHtmlCreat.PageMode;
            parameters[4].Value = oHtmlCreat.TtlConSql;
            parameters[5].Value = oHtmlCreat.PageRule;
            parameters[6].Value = oHtmlCreat.LookFor;
            parameters[7].Value = oHtmlCreat.SendTo;
            parameters[8].Value = oHtmlCreat.LastID;
            parameters[9].Value = oHtmlCreat.LastTime;
            parameters[10].Value = oHtmlCreat.WebItemID;
            parameters[11].Value = oHtmlCreat.IsDel;
            parameters[12].Value = oHtmlCreat.ListOrder;
            SqlHelper helper = new SqlHelper();
            // The procedure has to return a result set whose first row carries the new
            // HtmlCreatID.
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHtmlCreat", parameters);
            // Going through ToString and int.Parse accepts any integer column type. An empty
            // result makes Rows[0] throw, and a DBNull ID makes int.Parse throw FormatException.
            // Once this line runs, the caller's object holds the new key.
            oHtmlCreat.HtmlCreatID = int.Parse(dt.Rows[0]["HtmlCreatID"].ToString());

        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void Update(HtmlCreat oHtmlCreat)
        {

            //带参数oHtmlCreat的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int),
					new SqlParameter("@PageName", SqlDbType.NVarChar),
					new SqlParameter("@BasePage", SqlDbType.VarChar),
					new SqlParameter("@PageParam", SqlDbType.VarChar),
					new SqlParameter("@PageMode", SqlDbType.TinyInt),
					new SqlParameter("@TtlConSql", SqlDbType.VarChar),
					new SqlParameter("@PageRule", SqlDbType.VarChar),
					new SqlParameter("@LookFor", SqlDbType.VarChar),
					new SqlParameter("@SendTo", SqlDbType.VarChar),
					new SqlParameter("@LastID", SqlDbType.Int),
					new SqlParameter("@LastTime", SqlDbType.SmallDateTime),
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            // Compared with Add, @HtmlCreatID is placed first, so every other index here is one
            // higher than the matching index in Add.
            parameters[0].Value = oHtmlCreat.HtmlCreatID;
            parameters[1].Value = oHtmlCreat.PageName;
            parameters[2].Value = oHtmlCreat.BasePage;
            parameters[3].Value = oHtmlCreat.PageParam;
            parameters[4].Value = oHtmlCreat.PageMode;
            parameters[5].Value = oHtmlCreat.TtlConSql;
            parameters[6].Value = oHtmlCreat.PageRule;
            parameters[7].Value = oHtmlCreat.LookFor;
            parameters[8].Value = oHtmlCreat.SendTo;
            parameters[9].Value = oHtmlCreat.LastID;
            parameters[10].Value = oHtmlCreat.LastTime;
            parameters[11].Value = oHtmlCreat.WebItemID;
            parameters[12].Value = oHtmlCreat.IsDel;
            parameters[13].Value = oHtmlCreat.ListOrder;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHtmlCreat", parameters);

        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int HtmlCreatID)
        {

            //带参数HtmlCreatID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int)
				};
            parameters[0].Value = HtmlCreatID;
            SqlHelper helper = new SqlHelper();
            // Uses ExecuteNonQuery because no result rows are read back.
            helper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHtmlCreat", parameters);

        }
        /// <summary>
        /// 是否删除HtmlCreat
        /// </summary>
        public void PreDelete(HtmlCreat oHtmlCreat)
        {

            //带参数oHtmlCreat的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int),
					new SqlParameter("@IsDel", SqlDbType.Int)
				};
            // Only the ID and IsDel are sent, so the caller sets IsDel on the object before
            // calling. Every other property is ignored.
            parameters[0].Value = oHtmlCreat.HtmlCreatID;
            parameters[1].Value = oHtmlCreat.IsDel;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelHtmlCreat", parameters);

        }
        /// <summary>
        /// 取记录HtmlCreats
        /// </summary>
        public DataTable HtmlCreats()
        {
            DataTable dt = null;

            SqlHelper helper = new SqlHelper();
            // Reads the database on each call, unlike ListHtmlCreatForCache, which serves a cached
            // table.
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHtmlCreat");

            return dt;
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void UpdHtmlCreatOrd(int HtmlCreatID, int ListOrder)
        {

            //带参数HtmlCreatID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            // The record is chosen by ID and only its ListOrder value is sent.
            parameters[0].Value = HtmlCreatID;
            parameters[1].Value = ListOrder;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHtmlCreatOrd", parameters);

        }
        /// <summary>
        /// 取记录ListHtmlCreatByItemMgt
        /// </summary>
        public DataTable ListHtmlCreatByItemMgt(int WebItemID)
        {
            DataTable dt = null;

            //带参数WebItemID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@WebItemID", SqlDbType.Int)
				};
            parameters[0].Value = WebItemID;
            SqlHelper helper = new SqlHelper();
            // The two WebItemID list methods differ only in the procedure name, so any difference
            // in their rows comes from those procedures.
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHtmlCreatByItemMgt", parameters);

            return dt;
        }
        /// <summary>
        /// 取记录HtmlCreatsByItemOrd
        /// </summary>
        public DataTable ListHtmlCreatByItemOrd(int WebItemID)
        {
            DataTable dt = null;

            //带参数WebItemID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@WebItemID", SqlDbType.Int)
				};
            parameters[0].Value = WebItemID;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHtmlCreatByItemOrd", parameters);

            return dt;
        }
        /// <summary>
        /// 取记录ListHtmlCreatForCache
        /// </summary>
        public DataTable ListHtmlCreatForCache()
        {
            DataTable dt = null;

            // An empty array is passed so this call uses the same overload as the parameterised
            // ones.
            SqlParameter[] parameters = { };

            SqlHelper helper = new SqlHelper();
            // HttpContext.Current is only set during a web request. Outside one, this line throws
            // NullReferenceException.
            if (HttpContext.Current.Cache["HtmlCreat"] != null)
            {
                // Every caller gets the same DataTable instance until the entry leaves the cache,
                // so changing its rows changes what later requests see.
                dt = (DataTable)HttpContext.Current.Cache["HtmlCreat"];
            }
            else
            {
                dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHtmlCreatForCache", parameters);
                // Setting through the indexer stores the table without expiry or dependency. No
                // method in this class removes this key, so records changed here appear in this
                // list only after the entry is evicted or the application restarts.
                HttpContext.Current.Cache["HtmlCreat"] = dt;
            }
            return dt;
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void UpdHtmlCreatMgt(HtmlCreat oHtmlCreat)
        {

            //带参数oHtmlCreat的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int),
					new SqlParameter("@PageName", SqlDbType.NVarChar),
					new SqlParameter("@BasePage", SqlDbType.VarChar),
					new SqlParameter("@PageParam", SqlDbType.VarChar),
					new SqlParameter("@PageMode", SqlDbType.TinyInt),
					new SqlParameter("@TtlConSql", SqlDbType.VarChar),
					new SqlParameter("@PageRule", SqlDbType.VarChar),
					new SqlParameter("@LookFor", SqlDbType.VarChar),
					new SqlParameter("@SendTo", SqlDbType.VarChar),
					new SqlParameter("@WebItemID", SqlDbType.Int),
					new SqlParameter("@ListOrder", SqlDbType.Int)
				};
            // Unlike Update, this sends no LastID, LastTime or IsDel, so those columns are left to
            // the procedure. From @WebItemID onward the indexes differ from Update's.
            parameters[0].Value = oHtmlCreat.HtmlCreatID;
            parameters[1].Value = oHtmlCreat.PageName;
            parameters[2].Value = oHtmlCreat.BasePage;
            parameters[3].Value = oHtmlCreat.PageParam;
            parameters[4].Value = oHtmlCreat.PageMode;
            parameters[5].Value = oHtmlCreat.TtlConSql;
            parameters[6].Value = oHtmlCreat.PageRule;
            parameters[7].Value = oHtmlCreat.LookFor;
            parameters[8].Value = oHtmlCreat.SendTo;
            parameters[9].Value = oHtmlCreat.WebItemID;
            parameters[10].Value = oHtmlCreat.ListOrder;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHtmlCreatMgt", parameters);

        }

        /// <summary>
        /// Changes only the LastTime of one record, chosen by ID.
        /// </summary>
        public void UpdHtmlCreatLast(int HtmlCreatID, DateTime LastTime)
        {
            //带参数HtmlCreatID的SQL
            SqlParameter[] parameters = 
				{
					new SqlParameter("@HtmlCreatID", SqlDbType.Int),
                    new SqlParameter("@LastTime", SqlDbType.SmallDateTime)
				};
            parameters[0].Value = HtmlCreatID;
            // Sent as SmallDateTime, which SQL Server stores to the minute and within a narrower
            // range than DateTime. Seconds are dropped, and dates outside that range fail on the
            // server.
            parameters[1].Value = LastTime;
            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHtmlCreatLast", parameters);
        }
    }
}
