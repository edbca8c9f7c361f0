/*
 * Maps SiteCode rows through stored procedures in the same way as the other collection classes:
 * every method builds a new SqlHelper against MainBaseConn, so nothing is shared between calls.
 * Besides create, read, update and delete keyed on SiteCodeID, several methods address rows by
 * SiteCodeNo together with WebItemID, to change only the body or the status or to fetch them. Add
 * is the one write that reads a value back: the server-assigned SiteCodeID is stored into the
 * caller's object through ref. Single-row reads throw a plain Exception when the procedure returns
 * no rows, and fill only the fields their query supplies.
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
	/// 负责实现数据表 网站调用代码设置(SiteCode) 的对象关系映射
	/// 类 SiteCodeCollection 的摘要说明。
	/// </summary>
	public class SiteCodeCollection
	{
		public SiteCodeCollection()
		{
		}
		
		/// <summary>
		/// Fills all eight fields. SiteCodeID comes from the argument and the rest from the first
		/// row. The (int) and (byte) casts unbox, so SiteCodeNo and WebItemID must come back as
		/// non-NULL int, and OpenStatus and IsRule as non-NULL tinyint, or an InvalidCastException
		/// is thrown.
		/// </summary>
		public SiteCode SiteCode(int SiteCodeID)
		{
			SiteCode oSiteCode = new SiteCode();
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@SiteCodeID",SqlDbType.Int);
			arParms[0].Value=SiteCodeID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteCode",arParms);
			if (odt.Rows.Count==0)
			{
				throw new Exception();
			}			
			oSiteCode.SiteCodeID=SiteCodeID;
			oSiteCode.SiteCodeNo=(int)odt.Rows[0]["SiteCodeNo"];
			oSiteCode.CodeName=odt.Rows[0]["CodeName"].ToString();
			// ToString on DBNull gives "", so NULL CodeBody or DefaultCode values become empty
			// strings.
			oSiteCode.CodeBody=odt.Rows[0]["CodeBody"].ToString();
			oSiteCode.DefaultCode=odt.Rows[0]["DefaultCode"].ToString();
			oSiteCode.OpenStatus=(byte)odt.Rows[0]["OpenStatus"];
			oSiteCode.WebItemID=(int)odt.Rows[0]["WebItemID"];
			oSiteCode.IsRule=(byte)odt.Rows[0]["IsRule"];
			return oSiteCode;
		}
	
		/// <summary>
		/// SiteCodeID is not sent; the procedure's result must carry the new id in a SiteCodeID
		/// column of its first row. If no row comes back, Rows[0] throws.
		/// </summary>
		public void Add(ref SiteCode oSiteCode)
		{
			SqlParameter[] arParms=new SqlParameter[7];
						
			
			arParms[0]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[0].Value=oSiteCode.SiteCodeNo;

			arParms[1]=new SqlParameter("@CodeName",SqlDbType.NVarChar);
			arParms[1].Value=oSiteCode.CodeName;

			// CodeBody and DefaultCode go as non-Unicode VarChar while CodeName is NVarChar.
			arParms[2]=new SqlParameter("@CodeBody",SqlDbType.VarChar);
			arParms[2].Value=oSiteCode.CodeBody;

			arParms[3]=new SqlParameter("@DefaultCode",SqlDbType.VarChar);
			arParms[3].Value=oSiteCode.DefaultCode;

			// OpenStatus and IsRule are bytes sent as TinyInt, so their range is 0 to 255.
			arParms[4]=new SqlParameter("@OpenStatus",SqlDbType.TinyInt);
			arParms[4].Value=oSiteCode.OpenStatus;

			arParms[5]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[5].Value=oSiteCode.WebItemID;

			arParms[6]=new SqlParameter("@IsRule",SqlDbType.TinyInt);
			arParms[6].Value=oSiteCode.IsRule;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable  odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddSiteCode",arParms);
			// Going through ToString and Int32.Parse accepts any numeric column type. For example,
			// a decimal 42 from an identity query becomes "42" and then 42.
			oSiteCode.SiteCodeID=System.Int32.Parse(odt.Rows[0]["SiteCodeID"].ToString());
		}
		
		/// <summary>
		/// SiteCodeID selects the row, and all seven other columns are overwritten with the
		/// object's current values.
		/// </summary>
		public void Update(SiteCode oSiteCode)
		{
			SqlParameter[] arParms=new SqlParameter[8];
						
			arParms[0]=new SqlParameter("@SiteCodeID",SqlDbType.Int);
			arParms[0].Value=oSiteCode.SiteCodeID;
			
			arParms[1]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[1].Value=oSiteCode.SiteCodeNo;

			arParms[2]=new SqlParameter("@CodeName",SqlDbType.NVarChar);
			arParms[2].Value=oSiteCode.CodeName;

			arParms[3]=new SqlParameter("@CodeBody",SqlDbType.VarChar);
			arParms[3].Value=oSiteCode.CodeBody;

			arParms[4]=new SqlParameter("@DefaultCode",SqlDbType.VarChar);
			arParms[4].Value=oSiteCode.DefaultCode;

			arParms[5]=new SqlParameter("@OpenStatus",SqlDbType.TinyInt);
			arParms[5].Value=oSiteCode.OpenStatus;

			arParms[6]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[6].Value=oSiteCode.WebItemID;

			arParms[7]=new SqlParameter("@IsRule",SqlDbType.TinyInt);
			arParms[7].Value=oSiteCode.IsRule;

			SqlHelper oSqlHelper=new SqlHelper();
			DataTable  odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCode",arParms);
		}
	
		/// <summary>
		/// No row count is checked, so deleting an id that does not exist raises nothing here.
		/// </summary>
		public void Delete(int SiteCodeID)
		{
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@SiteCodeID",SqlDbType.Int);
			arParms[0].Value=SiteCodeID;
			SqlHelper oSqlHelper=new SqlHelper();
			oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelSiteCode",arParms);
		
		}	
	
		public DataTable SiteCodes()
		{
			DataTable odt=null;
			SqlHelper oSqlHelper=new SqlHelper();
			odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteCode");
			return  odt;
		}	

		#region "自定义方法"
		#region "获取网站代码列表"
		/// <summary>
		/// The only filter passed is WebItemID; the procedure decides which rows and columns match.
		/// </summary>
		public DataTable ListSiteCodeByNo(int WebItemID)
		{
			DataTable odt=null;
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[0].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListSiteCodeByNo",arParms);
			return odt;
		}
		#endregion


		#region "更新网站代码HTML"
		/// <summary>
		/// Targets rows by SiteCodeNo plus WebItemID rather than SiteCodeID and changes only
		/// CodeBody, so callers need not load the full object first.
		/// </summary>
		public void UpdSiteCodeBody(int SiteCodeNo, string CodeBody, int WebItemID)
		{
			SqlParameter[] arParms=new SqlParameter[3];
			arParms[0]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[0].Value=SiteCodeNo;

			arParms[1]=new SqlParameter("@CodeBody",SqlDbType.VarChar);
			arParms[1].Value=CodeBody;
			arParms[2]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[2].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCodeBody",arParms);
		}
		#endregion

		#region "更新网站代码运行状态"
		/// <summary>
		/// Same addressing as UpdSiteCodeBody, but only OpenStatus is written.
		/// </summary>
		public void UpdSiteCodeStatus(int SiteCodeNo, byte OpenStatus, int WebItemID)
		{
			SqlParameter[] arParms=new SqlParameter[3];
			arParms[0]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[0].Value=SiteCodeNo;
			
			arParms[1]=new SqlParameter("@OpenStatus",SqlDbType.TinyInt);
			arParms[1].Value=OpenStatus;
			arParms[2]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[2].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdSiteCodeStatus",arParms);
		}
		#endregion

		#region "获取网站代码(最新的第1行)"
		/// <summary>
		/// Looked up by SiteCodeNo alone and reads only the first row returned. WebItemID and
		/// IsRule are not set, so they keep whatever a new SiteCode holds.
		/// </summary>
		public SiteCode TopSiteCodeByNo(int SiteCodeNo)
		{
			SiteCode oSiteCode =new SiteCode();
			SqlParameter[] arParms=new SqlParameter[1];
			arParms[0]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[0].Value=SiteCodeNo;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_TopSiteCodeByNo",arParms);
			if (odt.Rows.Count==0)
			{
				throw new Exception();
			}			
			// Read from the row because the caller knows only the number, unlike SiteCode(int),
			// which copies the id from its argument.
			oSiteCode.SiteCodeID=(int)odt.Rows[0]["SiteCodeID"];
			oSiteCode.SiteCodeNo=(int)odt.Rows[0]["SiteCodeNo"];
			oSiteCode.CodeName=odt.Rows[0]["CodeName"].ToString();
			oSiteCode.CodeBody=odt.Rows[0]["CodeBody"].ToString();
			oSiteCode.DefaultCode=odt.Rows[0]["DefaultCode"].ToString();
			oSiteCode.OpenStatus=(byte)odt.Rows[0]["OpenStatus"];
			return oSiteCode;
		}

		#endregion

		#region "获取网站代码"
		/// <summary>
		/// Only CodeBody and OpenStatus are filled. SiteCodeID, CodeName and the other fields stay
		/// as a new SiteCode holds, so callers should read just those two.
		/// </summary>
		public SiteCode GetSiteCodeByNoID(int SiteCodeNo, int WebItemID)
		{
			SiteCode oSiteCode =new SiteCode();
			SqlParameter[] arParms=new SqlParameter[2];
			arParms[0]=new SqlParameter("@SiteCodeNo",SqlDbType.Int);
			arParms[0].Value=SiteCodeNo;
			arParms[1]=new SqlParameter("@WebItemID",SqlDbType.Int);
			arParms[1].Value=WebItemID;
			SqlHelper oSqlHelper=new SqlHelper();
			DataTable odt=oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetSiteCodeByNoID",arParms);
			if (odt.Rows.Count==0)
			{
				throw new Exception();
			}			
			oSiteCode.CodeBody=odt.Rows[0]["CodeBody"].ToString();
			oSiteCode.OpenStatus=(byte)odt.Rows[0]["OpenStatus"];
			return oSiteCode;
		}
		#endregion


		#endregion




	}
}
