/*
 * Maps CssItem rows to and from SQL Server by calling one stored procedure per operation. Each
 * method creates its own SqlHelper and reads the MainBaseConn connection string at call time, so
 * an instance keeps no state and its methods can be called in any order. Methods that take
 * arguments wrap them in typed SqlParameter objects. Single-item reads return a filled CssItem,
 * and list reads hand back the procedure's DataTable unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
using System.Configuration;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.SysCode
{
	/// <summary>
	/// 负责实现数据表 样式调用代码(CssItem) 的对象关系映射
	/// 类 CssItemCollection 的摘要说明。
	/// </summary>
	public class CssItemCollection
	{
		/// <summary>
		/// The class has no fields, so there is nothing to initialise.
		/// </summary>
		public CssItemCollection()
		{
		}
		
		/// <summary>
		/// Throws a plain Exception when no row comes back. CssItemID is set from the argument,
		/// ItemName, HtmlCode and ListOrder are filled from the row, and ListOrder must come back
		/// as a non-NULL int or the cast throws.
		/// </summary>
		public CssItem CssItem(int CssItemID)
		{
			CssItem oCssItem = new CssItem();
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@CssItemID",SqlDbType.Int);
			arParms[0].Value=CssItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetCssItem",arParms);
			if (odt.Rows.Count==0)
			{
				throw new Exception();
			}			
			oCssItem.CssItemID=CssItemID;
			// DBNull.ToString() yields an empty string, so a NULL ItemName or HtmlCode arrives as
			// "" rather than null.
			oCssItem.ItemName=odt.Rows[0]["ItemName"].ToString();
			oCssItem.HtmlCode=odt.Rows[0]["HtmlCode"].ToString();
			oCssItem.ListOrder=(int)odt.Rows[0]["ListOrder"];
			return oCssItem;
		}
	
		/// <summary>
		/// The caller supplies CssItemID along with the other three fields. Nothing from the result
		/// is copied back into oCssItem, so its values stay exactly as passed in.
		/// </summary>
		public void Add(ref CssItem oCssItem)
		{
			SqlParameter[] arParms=new SqlParameter[4];
						
			
			arParms[0]=new SqlParameter("@CssItemID",SqlDbType.Int);
			arParms[0].Value=oCssItem.CssItemID;

			arParms[1]=new SqlParameter("@ItemName",SqlDbType.NVarChar);
			arParms[1].Value=oCssItem.ItemName;

			// HtmlCode goes as non-Unicode VarChar while ItemName is NVarChar, so HtmlCode text is
			// converted to the database code page on the way in.
			arParms[2]=new SqlParameter("@HtmlCode",SqlDbType.VarChar);
			arParms[2].Value=oCssItem.HtmlCode;

			arParms[3]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arParms[3].Value=oCssItem.ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable  odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddCssItem",arParms);
		}
		
		/// <summary>
		/// Sends the same four parameters as Add, and CssItemID selects the row whose other three
		/// columns are replaced.
		/// </summary>
		public void Update(CssItem oCssItem)
		{
			SqlParameter[] arParms=new SqlParameter[4];
						
			arParms[0]=new SqlParameter("@CssItemID",SqlDbType.Int);
			arParms[0].Value=oCssItem.CssItemID;
			
			arParms[1]=new SqlParameter("@ItemName",SqlDbType.NVarChar);
			arParms[1].Value=oCssItem.ItemName;

			arParms[2]=new SqlParameter("@HtmlCode",SqlDbType.VarChar);
			arParms[2].Value=oCssItem.HtmlCode;

			arParms[3]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arParms[3].Value=oCssItem.ListOrder;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable  odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCssItem",arParms);
		}
	
		/// <summary>
		/// ExecuteNonQuery is used because no rows come back. Nothing here checks how many rows
		/// were affected, so an unknown id passes silently.
		/// </summary>
		public void Delete(int CssItemID)
		{
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@CssItemID",SqlDbType.Int);
			arParms[0].Value=CssItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelCssItem",arParms);
		
		}	
	
		/// <summary>
		/// Row order and columns are whatever sp_ListCssItem returns.
		/// </summary>
		public DataTable CssItems()
		{
			DataTable odt=null;
			SqlHelper oSqlHelper=new SqlHelper();
			odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListCssItem");
			return  odt;
		}	
		#region "修改样式代码排序"
		/// <summary>
		/// Changes only the ListOrder of one item, so the caller does not have to load and resend
		/// the name and HTML as Update would need.
		/// </summary>
		public void UpdCssItemOrd(int CssItemID, int ListOrder)
		{
			SqlParameter[] arParms=new SqlParameter[2];
			arParms[0]=new SqlParameter("@CssItemID",SqlDbType.Int);
			arParms[0].Value=CssItemID;
			
			arParms[1]=new SqlParameter("@ListOrder",SqlDbType.Int);
			arParms[1].Value=ListOrder;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdCssItemOrd",arParms);
		}
		#endregion

		#region "获取样式代码(按设定的排序)"
		/// <summary>
		/// Returns the sp_ListCssItemOrd table as is; any ordering comes from the procedure.
		/// </summary>
		public DataTable ListCssItemOrd()
		{
			DataTable odt=null;
			SqlHelper oSqlHelper=new SqlHelper();
			odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListCssItemOrd");
			return odt;
		}
		#endregion
	}
}
