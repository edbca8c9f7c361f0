/*
 * Data access for site menu records, with no state kept by the class between calls. Every method
 * builds SqlParameter objects, creates a new SqlHelper and runs a named stored procedure against
 * the MainBaseConn connection string. Single-row reads copy the first result row onto a SiteMenu
 * object, Add writes the database-assigned ID back onto the caller's object, and the list methods
 * return the DataTable as they get it. ListSiteMenuCache sits on top of ListSiteMenuOrd and keeps
 * the ordered menu for each show mode in the ASP.NET cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// 站点菜单集合类
	/// </summary>
	public class SiteMenuCollection
	{
		public SiteMenuCollection()
		{
		}

		/// <summary>
		/// Reads one menu through sp_GetSiteMenu and uses only the first row. SiteMenuID on the
		/// result comes from the argument, not from the row.
		/// </summary>
		public Obtetro.SiteStats.SysCode.SiteMenu SiteMenu(int SiteMenuID)
		{
			
			Obtetro.SiteStats.SysCode.SiteMenu oSiteMenu = new Obtetro.SiteStats.SysCode.SiteMenu();
			
			
			
			SqlParameter[] prams = new SqlParameter[1];
			prams[0] = new SqlParameter("@SiteMenuID", SqlDbType.Int);
			prams[0].Value = SiteMenuID;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			// The connection string is read from configuration on each call. If MainBaseConn is
			// absent, the indexer returns null and this line throws NullReferenceException.
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetSiteMenu", prams);


			if (dt.Rows.Count == 0)
			{
				// No row throws a plain Exception with no message, so callers cannot tell a
				// missing menu from other failures by its type.
				throw new Exception();
			}
			else
			{
				oSiteMenu.SiteMenuID = SiteMenuID;
				oSiteMenu.MenuName = dt.Rows[0]["MenuName"].ToString();
				oSiteMenu.LinkUrl = dt.Rows[0]["LinkUrl"].ToString();
				// These casts unbox directly, so TargetMode and ShowMode must arrive as tinyint
				// (Byte) and the others as int. A DBNull or any other numeric type throws
				// InvalidCastException.
				oSiteMenu.TargetMode = (Byte)dt.Rows[0]["TargetMode"];
				oSiteMenu.WebItemID = (int)dt.Rows[0]["WebItemID"];
				oSiteMenu.TableID = (int)dt.Rows[0]["TableID"];
				oSiteMenu.TableName = dt.Rows[0]["TableName"].ToString();
				oSiteMenu.IsDel = (int)dt.Rows[0]["IsDel"];
				oSiteMenu.ListOrder = (int)dt.Rows[0]["ListOrder"];
				oSiteMenu.ShowMode = (Byte)dt.Rows[0]["ShowMode"];
			}
			return oSiteMenu;
		}
		

		/// <summary>
		/// Inserts through sp_AddSiteMenu without sending an ID. The procedure has to return a row
		/// with a SiteMenuID column, which is stored on the passed object. An empty result throws
		/// on Rows[0].
		/// </summary>
		public void Add(ref Obtetro.SiteStats.SysCode.SiteMenu oSiteMenu)
		{
			SqlParameter[] prams = new SqlParameter[9];
			
			prams[0] = new SqlParameter("@MenuName",SqlDbType.NVarChar );
			prams[0].Value = oSiteMenu.MenuName;
			
			prams[1] = new SqlParameter("@LinkUrl",SqlDbType.VarChar );
			prams[1].Value = oSiteMenu.LinkUrl;
			
			prams[2] = new SqlParameter("@TargetMode",SqlDbType.TinyInt );
			prams[2].Value = oSiteMenu.TargetMode;
			
			prams[3] = new SqlParameter("@WebItemID",SqlDbType.Int );
			prams[3].Value = oSiteMenu.WebItemID;
			
			prams[4] = new SqlParameter("@TableID",SqlDbType.Int );
			prams[4].Value = oSiteMenu.TableID;
			
			prams[5] = new SqlParameter("@TableName",SqlDbType.VarChar );
			prams[5].Value = oSiteMenu.TableName;
			
			prams[6] = new SqlParameter("@IsDel",SqlDbType.Int );
			prams[6].Value = oSiteMenu.IsDel;
			
			prams[7] = new SqlParameter("@ListOrder",SqlDbType.Int );
			prams[7].Value = oSiteMenu.ListOrder;
			
			prams[8] = new SqlParameter("@ShowMode",SqlDbType.TinyInt );
			prams[8].Value = oSiteMenu.ShowMode;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddSiteMenu", prams);

// Parsing the text form accepts whatever integer column type the procedure returns for the new ID.
oSiteMenu.SiteMenuID = int.Parse(dt.Rows[0]["SiteMenuID"].ToString());
		}

		/// <summary>
		/// Sends every field, including SiteMenuID, to sp_UpdSiteMenu; the returned table is not
		/// read.
		/// </summary>
		public void Update(Obtetro.SiteStats.SysCode.SiteMenu oSiteMenu)
		{
			SqlParameter[] prams = new SqlParameter[10];
			
			prams[0] = new SqlParameter("@SiteMenuID",SqlDbType.Int );
			prams[0].Value = oSiteMenu.SiteMenuID;
			
			prams[1] = new SqlParameter("@MenuName",SqlDbType.NVarChar );
			prams[1].Value = oSiteMenu.MenuName;
			
			prams[2] = new SqlParameter("@LinkUrl",SqlDbType.VarChar );
			prams[2].Value = oSiteMenu.LinkUrl;
			
			prams[3] = new SqlParameter("@TargetMode",SqlDbType.TinyInt );
			prams[3].Value = oSiteMenu.TargetMode;
			
			prams[4] = new SqlParameter("@WebItemID",SqlDbType.Int );
			prams[4].Value = oSiteMenu.WebItemID;
			
			prams[5] = new SqlParameter("@TableID",SqlDbType.Int );
			prams[5].Value = oSiteMenu.TableID;
			
			prams[6] = new SqlParameter("@TableName",SqlDbType.VarChar );
			prams[6].Value = oSiteMenu.TableName;
			
			prams[7] = new SqlParameter("@IsDel",SqlDbType.Int );
			prams[7].Value = oSiteMenu.IsDel;
			
			prams[8] = new SqlParameter("@ListOrder",SqlDbType.Int );
			prams[8].Value = oSiteMenu.ListOrder;
			
			prams[9] = new SqlParameter("@ShowMode",SqlDbType.TinyInt );
			prams[9].Value = oSiteMenu.ShowMode;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteMenu", prams);
		}

		/// <summary>
		/// Removes the row through sp_DelSiteMenu with ExecuteNonQuery, unlike PreDelete, which
		/// only passes an IsDel value.
		/// </summary>
		public void Delete(int SiteMenuID)
		{
			SqlParameter[] prams = new SqlParameter[1];
			prams[0] = new SqlParameter("@SiteMenuID", SqlDbType.Int);
			prams[0].Value = SiteMenuID;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelSiteMenu", prams);
		}

		/// <summary>
		/// Sends only SiteMenuID and IsDel, so the caller sets IsDel on the object before calling.
		/// No other field is written.
		/// </summary>
		public void PreDelete(SiteMenu oSiteMenu)
		{
			SqlParameter[] prams = new SqlParameter[2];
			
			prams[0] = new SqlParameter("@SiteMenuID",SqlDbType.Int );
			prams[0].Value = oSiteMenu.SiteMenuID;
			
			prams[1] = new SqlParameter("@IsDel",SqlDbType.Int );
			prams[1].Value = oSiteMenu.IsDel;
			
			Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
			DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelSiteMenu", prams);
		}

		/// <summary>
		/// Returns the full list from sp_ListSiteMenu, with no filter parameter.
		/// </summary>
		public DataTable SiteMenus()
		{
            DataTable dt = null;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteMenu");
            return dt;
        }

        /// <summary>
        /// Changes only the sort position of one menu.
        /// </summary>
        public void UpdSiteMenuOrd(int SiteMenuID, int ListOrder) 
        {
            SqlParameter[] prams = new SqlParameter[2];

            prams[0] = new SqlParameter("@SiteMenuID", SqlDbType.Int);
            prams[0].Value = SiteMenuID;

            prams[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            prams[1].Value = ListOrder;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteMenuOrd", prams);
        }

        /// <summary>
        /// Lists the menus for one ShowMode value through sp_ListSiteMenuMgt and returns the table
        /// as the procedure shapes it.
        /// </summary>
        public DataTable ListSiteMenuMgt(byte ShowMode) 
        {
            DataTable dt = null;

            SqlParameter[] prams = new SqlParameter[1];

            prams[0] = new SqlParameter("@ShowMode", SqlDbType.TinyInt);
            prams[0].Value = ShowMode;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteMenuMgt", prams);
            return dt;
        }

        /// <summary>
        /// Writes seven fields. TableID, TableName and IsDel are not sent, unlike Update, which
        /// sends all ten.
        /// </summary>
        public void UpdSiteMenuMgt(SiteMenu oSiteMenu) 
        {
            SqlParameter[] prams = new SqlParameter[7];

            prams[0] = new SqlParameter("@SiteMenuID", SqlDbType.Int);
            prams[0].Value = oSiteMenu.SiteMenuID;

            prams[1] = new SqlParameter("@MenuName",SqlDbType.NVarChar);
            prams[1].Value = oSiteMenu.MenuName;

            prams[2] = new SqlParameter("@LinkUrl", SqlDbType.VarChar);
            prams[2].Value = oSiteMenu.LinkUrl;

            prams[3] = new SqlParameter("@TargetMode", SqlDbType.TinyInt);
            prams[3].Value = oSiteMenu.TargetMode;

            prams[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            prams[4].Value = oSiteMenu.ListOrder;

            prams[5] = new SqlParameter("@ShowMode", SqlDbType.TinyInt);
            prams[5].Value = oSiteMenu.ShowMode;

            prams[6] = new SqlParameter("@WebItemID", SqlDbType.Int);
            prams[6].Value = oSiteMenu.WebItemID;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteMenuMgt", prams);
        }

        /// <summary>
        /// Points one menu at a web item and a table by ID only; TableName is not passed.
        /// </summary>
        public void UpdSiteMenuTable(int SiteMenuID, int WebItemID, int TableID) 
        {
            SqlParameter[] prams = new SqlParameter[3];

            prams[0] = new SqlParameter("@SiteMenuID", SqlDbType.Int);
            prams[0].Value = SiteMenuID;

            prams[1] = new SqlParameter("@WebItemID", SqlDbType.Int);
            prams[1].Value = WebItemID;

            prams[2] = new SqlParameter("@TableID", SqlDbType.Int);
            prams[2].Value = TableID;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdSiteMenuTable", prams);
        }

        /// <summary>
        /// Returns the ordered list for one ShowMode from sp_ListSiteMenuOrd. ListSiteMenuCache
        /// calls this method on a cache miss.
        /// </summary>
        public DataTable ListSiteMenuOrd(byte ShowMode) 
        {
            DataTable dt = null;

            SqlParameter[] prams = new SqlParameter[1];

            prams[0] = new SqlParameter("@ShowMode", SqlDbType.TinyInt);
            prams[0].Value = ShowMode;

            Obtetro.SiteStats.HelperCode.SqlHelper oSqlHelper = new Obtetro.SiteStats.HelperCode.SqlHelper();
            dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListSiteMenuOrd", prams);
            return dt;
        }

        /// <summary>
        /// ShowMode 1 is cached under "SiteMenuHead" and ShowMode 2 under "SiteMenuTail". Only
        /// these two modes get a named cache key.
        /// </summary>
        public DataTable ListSiteMenuCache(byte ShowMode) 
        {
            DataTable dt = new DataTable();
            string keyName = "";

            if (ShowMode == 1) 
            {
                keyName = "SiteMenuHead";
            }

            if (ShowMode == 2) 
            {
                keyName = "SiteMenuTail";
            }

            // Entries are stored through the cache indexer, which sets no expiry, and no method
            // here removes these keys. A cached list therefore stays as first loaded until the
            // entry is evicted or removed elsewhere, and Update and the other writes do not
            // refresh it.
            if (System.Web.HttpContext.Current.Cache[keyName] != null)
            {
                dt = (DataTable)(System.Web.HttpContext.Current.Cache[keyName]);
            }
            else
            {
                // A miss queries the database and stores the result, so only the first request for
                // each mode pays for the query.
                dt = ListSiteMenuOrd(ShowMode);
                System.Web.HttpContext.Current.Cache[keyName] = dt;
            }

            return dt;
        }
	}
}
