/*
 * Reads and writes ModelStyle records through stored procedures on the MainBaseConn database,
 * using a new SqlHelper for each call. The lookup copies the first result row into a ModelStyle
 * and throws when nothing comes back. Add writes the new ModelStyleID into the caller's variable.
 * The list methods return procedure results as DataTables, filtered by WebItemID alone or by
 * WebItemID together with StyleNo. No state is kept between calls.
 */
using System;
using System.Data;
using System.Configuration;
using Obtetro.AppPack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.AppPack.App_Code
{
    public class ModelStyleCollection
    {
        public ModelStyleCollection()
        {
        }

        /// <summary>
        /// Only the first row is copied. WebItemID must arrive as Int32 and StyleNo as Byte,
        /// because the casts unbox and a NULL or wider type throws InvalidCastException, while a
        /// NULL StyleCode or TableColumn becomes String.Empty.
        /// </summary>
        public ModelStyle ModelStyle(int ModelStyleID)
        {
            ModelStyle oModelStyle = new ModelStyle();

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParameter[0].Value = ModelStyleID;

            SqlHelper mySqlHelper = new SqlHelper();
            System.Data.DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetModelStyle", myParameter);

            //Ê×Ïî¼ì²é
            if (dt.Rows.Count == 0)
            {
                //´íÎóÉèÖÃ¡û
                throw new Exception();
            }

            // Past the empty-result check, which throws a message-less base Exception,
            // ModelStyleID is taken from the argument rather than from the row.
            oModelStyle.ModelStyleID = ModelStyleID;
            oModelStyle.WebItemID = (int)dt.Rows[0]["WebItemID"];
            oModelStyle.StyleNo = (byte)dt.Rows[0]["StyleNo"];
            oModelStyle.StyleCode = dt.Rows[0]["StyleCode"].ToString();
            oModelStyle.TableColumn = dt.Rows[0]["TableColumn"].ToString();

            return oModelStyle;
        }

        /// <summary>
        /// Sends every field except ModelStyleID, then parses the new ID from the ModelStyleID
        /// column of the first returned row. Because the argument is passed by ref, the caller's
        /// variable holds that ID afterwards; if no row comes back, Rows[0] throws after the
        /// procedure has run.
        /// </summary>
        public void Add(ref ModelStyle oModelStyle)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[4];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = oModelStyle.WebItemID;
            // StyleNo is a byte sent as TinyInt, so both sides share the range 0 to 255. StyleCode
            // and TableColumn travel as non-Unicode VarChar.
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@StyleNo", SqlDbType.TinyInt);
            myParameter[1].Value = oModelStyle.StyleNo;
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@StyleCode", SqlDbType.VarChar);
            myParameter[2].Value = oModelStyle.StyleCode;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@TableColumn", SqlDbType.VarChar);
            myParameter[3].Value = oModelStyle.TableColumn;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure,"sp_AddModelStyle", myParameter);
            oModelStyle.ModelStyleID = int.Parse(dt.Rows[0]["ModelStyleID"].ToString());
        }

        /// <summary>
        /// Sends all five fields with ModelStyleID as the key, so any field left unset on the
        /// object reaches the procedure with its ModelStyle default.
        /// </summary>
        public void Update(ModelStyle oModelStyle)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[5];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParameter[0].Value = oModelStyle.ModelStyleID;
            myParameter[1] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[1].Value = oModelStyle.WebItemID;
            myParameter[2] = new System.Data.SqlClient.SqlParameter("@StyleNo", SqlDbType.TinyInt);
            myParameter[2].Value = oModelStyle.StyleNo;
            myParameter[3] = new System.Data.SqlClient.SqlParameter("@StyleCode", SqlDbType.VarChar);
            myParameter[3].Value = oModelStyle.StyleCode;
            myParameter[4] = new System.Data.SqlClient.SqlParameter("@TableColumn", SqlDbType.VarChar);
            myParameter[4].Value = oModelStyle.TableColumn;

            SqlHelper mySqlHelper = new SqlHelper();
            DataTable dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelStyle", myParameter);
        }

        /// <summary>
        /// Sends only the ID through ExecuteNonQuery; this method reads nothing back and does not
        /// check that the ID existed.
        /// </summary>
        public void Delete(int ModelStyleID)
        {
            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@ModelStyleID", SqlDbType.Int);
            myParameter[0].Value = ModelStyleID;

            SqlHelper mySqlHelper = new SqlHelper();
            mySqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelModelStyle", myParameter);
        }

        /// <summary>
        /// Returns the full list exactly as the parameterless procedure produces it, with no
        /// filtering or caching here.
        /// </summary>
        public DataTable ModelStyles()
        {
            DataTable dt = null;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyle");
            return dt;
        }

        /// <summary>
        /// ¹¹½¨SQLÐÎ²Î
        /// </summary>
        public DataTable ListModelStyleByItem(int WebItemID)
        {
            DataTable dt = null;

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[1];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = WebItemID;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItem", myParameter);
            return dt;
        }

        /// <summary>
        /// Narrows the per-item list by a style number. The byte parameter means a caller holding
        /// an int must convert it, and values above 255 cannot be expressed.
        /// </summary>
        public DataTable ListModelStyleByItemNo(int WebItemID, byte StyleNo)
        {
            DataTable dt = null;

            System.Data.SqlClient.SqlParameter[] myParameter = new System.Data.SqlClient.SqlParameter[2];
            myParameter[0] = new System.Data.SqlClient.SqlParameter("@WebItemID", SqlDbType.Int);
            myParameter[0].Value = WebItemID;

            myParameter[1] = new System.Data.SqlClient.SqlParameter("@StyleNo", SqlDbType.TinyInt);
            myParameter[1].Value = StyleNo;

            SqlHelper mySqlHelper = new SqlHelper();
            dt = mySqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItemNo", myParameter);
            return dt;
        }

    }
}
