/*
 * Maps ModelStyle records to stored procedures through SqlHelper on the MainBaseConn connection,
 * with one procedure call per method and no state kept in the class. ModelStyle(id) fills an
 * object from one row, Add inserts a record and writes the generated ModelStyleID back through its
 * ref argument, and Update sends the whole object keyed by ModelStyleID. The remaining list
 * methods return the procedure's DataTable as is: all rows, the rows for one WebItemID, or the
 * rows for one WebItemID and StyleNo pair. StyleNo travels as a byte in C# and as TinyInt in SQL,
 * so its values stay within 0 to 255.
 */
namespace Obtetro.Hire.SysCode
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Configuration;
    using Obtetro.Hire.HelperCode;
	

    /// <summary>
    /// ModelStyleCollection 的摘要说明
    /// </summary>
    public class ModelStyleCollection
    {
		public ModelStyleCollection()
		{
		}
		
		/// <summary>
		/// 根据主键返回ModelStyle对象
		/// </summary>
		/// <param name="ModelStyleID">主键</returns>
        public ModelStyle ModelStyle(int ModelStyleID)
        {
            // Only four columns are copied; ModelStyleID is set from the requested key.
            ModelStyle oModelStyle = new ModelStyle();
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ModelStyleID", SqlDbType.Int)};
            parameters[0].Value = ModelStyleID;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetModelStyle", parameters);
            // A missing key yields a zero-row table and a bare Exception instead of a null result.
            if (dtResult.Rows.Count == 0) 
	        {
                throw new Exception();
	        }
            oModelStyle.ModelStyleID = ModelStyleID;
            // WebItemID is unboxed as int and StyleNo as byte, so the columns must be SQL int and
            // tinyint; NULL or any other type throws InvalidCastException. StyleCode and
            // TableColumn use ToString, so a NULL becomes an empty string.
            oModelStyle.WebItemID = (int)dtResult.Rows[0]["WebItemID"];
            oModelStyle.StyleNo = (byte)dtResult.Rows[0]["StyleNo"];
            oModelStyle.StyleCode = dtResult.Rows[0]["StyleCode"].ToString();
            oModelStyle.TableColumn = dtResult.Rows[0]["TableColumn"].ToString();
            return oModelStyle;
        }
    
		/// <summary>
		/// 增加ModelStyle对象
		/// </summary>
		/// <param name="oModelStyle">ModelStyle对象</returns>
        public void Add(ref ModelStyle oModelStyle)
        {
            // ModelStyleID is not sent, because it is only read back. StyleCode and TableColumn go
            // as VarChar with no Size set, so each length is taken from the value.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@WebItemID", SqlDbType.Int),
			new SqlParameter("@StyleNo", SqlDbType.TinyInt),
			new SqlParameter("@StyleCode", SqlDbType.VarChar),
			new SqlParameter("@TableColumn", SqlDbType.VarChar)};
            // A null StyleCode or TableColumn on the object leaves that parameter unsupplied
            // rather than DBNull, so the procedure must provide a default for it.
            parameters[0].Value = oModelStyle.WebItemID;
            parameters[1].Value = oModelStyle.StyleNo;
            parameters[2].Value = oModelStyle.StyleCode;
            parameters[3].Value = oModelStyle.TableColumn;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddModelStyle", parameters);
            // The new key is parsed from the first result row; for example, a returned
            // ModelStyleID of 8 becomes 8 on the caller's object through the ref argument. An
            // empty result throws IndexOutOfRangeException and leaves the old key.
            oModelStyle.ModelStyleID = int.Parse(dtResult.Rows[0]["ModelStyleID"].ToString());
        }
		
		/// <summary>
		/// 更新ModelStyle对象
		/// </summary>
		/// <param name="oModelStyle">ModelStyle对象</returns>
        public void Update(ModelStyle oModelStyle)
        {
            // All four columns go with the key, so load the object through ModelStyle(id) first if
            // only one field is meant to change.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ModelStyleID", SqlDbType.Int),
			new SqlParameter("@WebItemID", SqlDbType.Int),
			new SqlParameter("@StyleNo", SqlDbType.TinyInt),
			new SqlParameter("@StyleCode", SqlDbType.VarChar),
			new SqlParameter("@TableColumn", SqlDbType.VarChar)};
            parameters[0].Value = oModelStyle.ModelStyleID;
            parameters[1].Value = oModelStyle.WebItemID;
            parameters[2].Value = oModelStyle.StyleNo;
            parameters[3].Value = oModelStyle.StyleCode;
            parameters[4].Value = oModelStyle.TableColumn;
            SqlHelper help = new SqlHelper();
            DataTable dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdModelStyle", parameters);
        }
		
		/// <summary>
		/// 删除ModelStyle对象
		/// </summary>
		/// <param name="ModelStyleID">主键</returns>
        public void Delete(int ModelStyleID)
        {
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@ModelStyleID", SqlDbType.Int)};
            parameters[0].Value = ModelStyleID;
            SqlHelper help = new SqlHelper();
            // Removes by key alone through ExecuteNonQuery, with no result read.
            help.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelModelStyle", parameters);
        }
        
		/// <summary>
		/// 列出所有ModelStyle对象
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable ModelStyles()
        {
            DataTable dtResult = null;
            SqlHelper help = new SqlHelper();
            // This uses the parameterless SqlHelper overload and returns the table untouched.
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyle");
            return dtResult;
        }
        
		/// <summary>
		/// 频道模式风格列出
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable ListModelStyleByItem(int WebItemID)
        {
            DataTable dtResult = null;
            // Filters by one WebItemID only; the StyleNo values within it come back as stored.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@WebItemID", SqlDbType.Int)};
            parameters[0].Value = WebItemID;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItem", parameters);
            return dtResult;
        }
        
		/// <summary>
		/// 按频道编号的模式风格列出
		/// </summary>
		/// <returns>DataTable结果集
        public DataTable ListModelStyleByItemNo(int WebItemID, byte StyleNo)
        {
            DataTable dtResult = null;
            // Narrows by both keys; for example, (4, 2) sends @WebItemID 4 and @StyleNo 2 as
            // tinyint.
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@WebItemID", SqlDbType.Int),
			new SqlParameter("@StyleNo", SqlDbType.TinyInt)};
            parameters[0].Value = WebItemID;
            parameters[1].Value = StyleNo;
            SqlHelper help = new SqlHelper();
            dtResult = help.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListModelStyleByItemNo", parameters);
            return dtResult;
        }
    }
}
