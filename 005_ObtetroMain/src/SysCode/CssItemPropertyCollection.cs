/*
 * Reads and writes CSS item property records through stored procedures. Each method builds its own
 * SqlParameter array and a fresh SqlHelper, then looks up the "MainBaseConn" connection string
 * from configuration on every call. The class holds no fields, so calls share no state and can
 * come in any order. Lookups either map one result row onto a CssItemProperty or hand back the raw
 * DataTable. Add writes the database-assigned ID back onto the caller's object, so that object can
 * then go straight to Update, UpdCssItemPropertyOrd or Delete.
 */
namespace Obtetro.Main.SysCode
{

	/// <summary>
	/// CssItemPropertyCollection
	/// </summary>
	public class CssItemPropertyCollection
	{


		/// <summary>
		/// constructor
		/// </summary>
		public CssItemPropertyCollection()
		{
		}

		#region CssItemProperty Methods

		/// <summary>
		/// CssItemProperty
		/// </summary>
		/// <param name=CssItemPropertyID></returns>
		public CssItemProperty CssItemProperty(int CssItemPropertyID)
		{
			// The object is built before the query runs; if no row comes back, the exception below
			// means it is never returned.
			CssItemProperty oCssItemProperty=new CssItemProperty();
			// Parameter names must match the stored procedure's own parameter names, since the
			// call passes them by name.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@CssItemPropertyID", System.Data.SqlDbType.Int)};
			parameters[0].Value = CssItemPropertyID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			System.Data.DataTable oDataTable;
			// The connection string is looked up by name on every call; if the "MainBaseConn"
			// entry is absent, the indexer yields null and reading ConnectionString throws a
			// NullReferenceException.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_GetCssItemProperty", parameters);
			// Only the first row is read, so any extra rows are ignored. Zero rows raises a bare
			// System.Exception with no message, so a caller cannot tell a missing ID from other
			// failures by type.
			if(oDataTable.Rows.Count==0)
			{
				throw new System.Exception();
			}
			// The ID is taken from the argument rather than the row, so it always matches what the
			// caller asked for.
			oCssItemProperty.CssItemPropertyID=CssItemPropertyID;
			// A direct (int) unbox needs the column to hold an int; a NULL (DBNull) or another
			// numeric type there throws InvalidCastException.
			oCssItemProperty.SiteSkinID=(int)oDataTable.Rows[0]["SiteSkinID"];
			oCssItemProperty.CssItemID=(int)oDataTable.Rows[0]["CssItemID"];
			// ToString turns a DBNull column into an empty string, so NULL text fields come back
			// as "" rather than null.
			oCssItemProperty.PropertyName=oDataTable.Rows[0]["PropertyName"].ToString();
			oCssItemProperty.PropertyValue=oDataTable.Rows[0]["PropertyValue"].ToString();
			oCssItemProperty.FormName=oDataTable.Rows[0]["FormName"].ToString();
			oCssItemProperty.FormCode=oDataTable.Rows[0]["FormCode"].ToString();
			oCssItemProperty.CodeValue=oDataTable.Rows[0]["CodeValue"].ToString();
			oCssItemProperty.DefaultValue=oDataTable.Rows[0]["DefaultValue"].ToString();
			// ListOrder is unboxed the same way as the ID columns, so a NULL in it fails the whole
			// read.
			oCssItemProperty.ListOrder=(int)oDataTable.Rows[0]["ListOrder"];
			return oCssItemProperty;
		}
		/// <summary>
		/// Add CssItemProperty
		/// </summary>
		/// <param name=oCssItemProperty></returns>
		public void Add(ref CssItemProperty oCssItemProperty)
		{
			// Each value below is set by array index, so the order of this list must match the
			// index assignments that follow.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@CssItemID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@PropertyName", System.Data.SqlDbType.NVarChar),
													new System.Data.SqlClient.SqlParameter("@PropertyValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@FormName", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@FormCode", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@CodeValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@DefaultValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@ListOrder", System.Data.SqlDbType.Int)};
			parameters[0].Value = oCssItemProperty.SiteSkinID;
			parameters[1].Value = oCssItemProperty.CssItemID;
			parameters[2].Value = oCssItemProperty.PropertyName;
			parameters[3].Value = oCssItemProperty.PropertyValue;
			parameters[4].Value = oCssItemProperty.FormName;
			parameters[5].Value = oCssItemProperty.FormCode;
			parameters[6].Value = oCssItemProperty.CodeValue;
			parameters[7].Value = oCssItemProperty.DefaultValue;
			parameters[8].Value = oCssItemProperty.ListOrder;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			System.Data.DataTable oDataTable;
			// The procedure is expected to return a result set whose first row carries the new
			// CssItemPropertyID column.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_AddCssItemProperty", parameters);
			// ToString then int.Parse accepts any column type whose text is a whole number: a
			// value of 42 becomes "42" and then 42. The ID is written onto the passed object, so
			// the caller sees it after the call. An empty result throws IndexOutOfRangeException
			// at Rows[0].
			oCssItemProperty.CssItemPropertyID=int.Parse(oDataTable.Rows[0]["CssItemPropertyID"].ToString());
		}
		/// <summary>
		/// Update CssItemProperty
		/// </summary>
		/// <param name=oCssItemProperty></returns>
		public void Update(CssItemProperty oCssItemProperty)
		{
			// This is the same list as Add with CssItemPropertyID first, so every field's index
			// below is one higher than in Add.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@CssItemPropertyID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@CssItemID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@PropertyName", System.Data.SqlDbType.NVarChar),
													new System.Data.SqlClient.SqlParameter("@PropertyValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@FormName", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@FormCode", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@CodeValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@DefaultValue", System.Data.SqlDbType.VarChar),
													new System.Data.SqlClient.SqlParameter("@ListOrder", System.Data.SqlDbType.Int)};
			// The ID picks the row to change, so the object needs a valid ID, usually from
			// CssItemProperty(...) or Add.
			parameters[0].Value = oCssItemProperty.CssItemPropertyID;
			parameters[1].Value = oCssItemProperty.SiteSkinID;
			parameters[2].Value = oCssItemProperty.CssItemID;
			parameters[3].Value = oCssItemProperty.PropertyName;
			parameters[4].Value = oCssItemProperty.PropertyValue;
			parameters[5].Value = oCssItemProperty.FormName;
			parameters[6].Value = oCssItemProperty.FormCode;
			parameters[7].Value = oCssItemProperty.CodeValue;
			parameters[8].Value = oCssItemProperty.DefaultValue;
			parameters[9].Value = oCssItemProperty.ListOrder;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			System.Data.DataTable oDataTable;
			// Any rows returned are not examined, so an ID with no matching row raises no error
			// here.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdCssItemProperty", parameters);
		}
		/// <summary>
		/// Delete CssItemProperty
		/// </summary>
		/// <param name=CssItemPropertyID></returns>
		public void Delete(int CssItemPropertyID)
		{
			// Deletes a single row by ID; no result set is read.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@CssItemPropertyID", System.Data.SqlDbType.Int)};
			parameters[0].Value = CssItemPropertyID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// ExecuteNonQuery is used because no rows are expected back.
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelCssItemProperty", parameters);
		}
		/// <summary>
		/// CssItemPropertys
		/// </summary>
		/// <param name=></returns>
		public System.Data.DataTable CssItemPropertys()
		{
			// The null start value is always replaced by the helper's result before return.
			System.Data.DataTable oDataTable=null;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// This overload takes no parameters, so the procedure alone decides which rows come
			// back.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListCssItemProperty");
			return oDataTable;
		}
		/// <summary>
		/// UpdCssItemPropertyOrd
		/// </summary>
		/// <param name=CssItemPropertyID></returns>
		/// <param name=ListOrder></returns>
		public void UpdCssItemPropertyOrd(int CssItemPropertyID,int ListOrder)
		{
			// Only the sort position of one row is sent, so reordering does not need the full
			// object.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@CssItemPropertyID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@ListOrder", System.Data.SqlDbType.Int)};
			parameters[0].Value = CssItemPropertyID;
			parameters[1].Value = ListOrder;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			System.Data.DataTable oDataTable;
			// Whatever the procedure returns is not read; success is judged only by the absence of
			// an exception.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdCssItemPropertyOrd", parameters);
		}
		/// <summary>
		/// ListCssItemPropertyByItem
		/// </summary>
		/// <param name=SiteSkinID></returns>
		/// <param name=CssItemID></returns>
		public System.Data.DataTable ListCssItemPropertyByItem(int SiteSkinID,int CssItemID)
		{
			System.Data.DataTable oDataTable=null;
			// Filters by both skin and CSS item; the parameter order here matches the two
			// assignments below.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@CssItemID", System.Data.SqlDbType.Int)};
			parameters[0].Value = SiteSkinID;
			parameters[1].Value = CssItemID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// The DataTable is returned as produced, so callers read columns by the names the
			// procedure yields.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListCssItemPropertyByItem", parameters);
			return oDataTable;
		}
		/// <summary>
		/// UpdCssItemPropertyCodeValue
		/// </summary>
		/// <param name=CssItemPropertyID></returns>
		/// <param name=CodeValue></returns>
		public void UpdCssItemPropertyCodeValue(int CssItemPropertyID,string CodeValue)
		{
			// Changes only the CodeValue of one row; it is sent as VarChar like CodeValue in Add
			// and Update.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@CssItemPropertyID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@CodeValue", System.Data.SqlDbType.VarChar)};
			parameters[0].Value = CssItemPropertyID;
			parameters[1].Value = CodeValue;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			System.Data.DataTable oDataTable;
			// Any result set is ignored, so a CssItemPropertyID with no row raises no error here.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_UpdCssItemPropertyCodeValue", parameters);
		}
		/// <summary>
		/// ListCssItemPropertyByItemLen
		/// </summary>
		/// <param name=SiteSkinID></returns>
		/// <param name=CssItemID></returns>
		public System.Data.DataTable ListCssItemPropertyByItemLen(int SiteSkinID,int CssItemID)
		{
			System.Data.DataTable oDataTable=null;
			// Takes the same two inputs as ListCssItemPropertyByItem; only the procedure name
			// differs, so any difference in rows or columns comes from the procedure.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int),
													new System.Data.SqlClient.SqlParameter("@CssItemID", System.Data.SqlDbType.Int)};
			parameters[0].Value = SiteSkinID;
			parameters[1].Value = CssItemID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// The result is returned without further shaping.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListCssItemPropertyByItemLen", parameters);
			return oDataTable;
		}
		/// <summary>
		/// ListCssItemPropertyBySkin
		/// </summary>
		/// <param name=SiteSkinID></returns>
		public System.Data.DataTable ListCssItemPropertyBySkin(int SiteSkinID)
		{
			// Filters by skin alone, so rows for every CSS item under that skin can come back
			// together.
			System.Data.DataTable oDataTable=null;
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int)};
			parameters[0].Value = SiteSkinID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// Results from this call can span several CSS items, unlike the by-item lists above.
			oDataTable=oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_ListCssItemPropertyBySkin", parameters);
			return oDataTable;
		}
		/// <summary>
		/// DelCssItemPropertyBySkin
		/// </summary>
		/// <param name=SiteSkinID></returns>
		public void DelCssItemPropertyBySkin(int SiteSkinID)
		{
			// Removes every property row for a skin in one call, rather than calling Delete once
			// per row.
			System.Data.SqlClient.SqlParameter[] parameters = {
													new System.Data.SqlClient.SqlParameter("@SiteSkinID", System.Data.SqlDbType.Int)};
			parameters[0].Value = SiteSkinID;
			Obtetro.Main.HelperCode.SqlHelper oSqlHelper=new Obtetro.Main.HelperCode.SqlHelper();
			// ExecuteNonQuery is used, so the number of rows removed is not reported back to the
			// caller.
			oSqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.StoredProcedure, "sp_DelCssItemPropertyBySkin", parameters);
		}
		#endregion

	}

}
