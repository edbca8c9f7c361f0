/*
 * Gives typed access to site-skin records through stored procedures: each method builds its
 * parameters, reads the "MainBaseConn" connection string and runs one procedure on a fresh
 * SqlHelper, keeping no state between calls. Alongside get, add, full update and list, it has a
 * hard delete and a PreDelete that only writes the IsDel value. Narrow updates change order, name
 * and version, image extension or the default flag. Three list calls return raw tables from
 * different procedures for different views.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;     
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
 

namespace Obtetro.Main.SysCode 
{
    public class SiteSkinCollection
    { 
		public SiteSkinCollection()
		{  
		}  

		/// <summary>
		/// 取得一个单个实体
		/// </summary>
		public SiteSkin SiteSkin(int SiteSkinID)
		{
			SiteSkin oSiteSkin = new SiteSkin();

			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;

			SqlHelper SqlHelperObj = new SqlHelper();
			// A missing "MainBaseConn" entry makes ConnectionString throw NullReferenceException
			// here.
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_GetSiteSkin",param );
			// An unknown id throws a bare Exception before the entity is filled.
			if(myDataTable.Rows.Count==0)
			{
				throw new Exception();
			}  
			oSiteSkin.SiteSkinID = SiteSkinID;
			// ToString maps database nulls to empty strings, so the three text columns accept
			// nulls.
			oSiteSkin.SkinName = myDataTable.Rows[0]["SkinName"].ToString();
			oSiteSkin.SkinVersion = myDataTable.Rows[0]["SkinVersion"].ToString();
			oSiteSkin.ImgExt = myDataTable.Rows[0]["ImgExt"].ToString();
			// Each unbox must match its column type exactly: IsDefault as tinyint to byte, IsDel
			// and ListOrder as int; a null or a different numeric type throws
			// InvalidCastException.
			oSiteSkin.IsDefault = (byte)myDataTable.Rows[0]["IsDefault"];
			oSiteSkin.IsDel = (int)myDataTable.Rows[0]["IsDel"];
			oSiteSkin.ListOrder = (int)myDataTable.Rows[0]["ListOrder"];
			return oSiteSkin;
		}

		/// <summary>
		/// 增加一个新纪录SQL存储过程
		/// </summary>
		public void Add(ref SiteSkin oSiteSkin)
		{ 
			// The six data columns are sent without an id; the procedure's first row must carry
			// SiteSkinID, which is parsed back into the caller's object.
			SqlParameter[] param = new SqlParameter[6]; 
			param[0] = new SqlParameter("@SkinName",SqlDbType.NVarChar);
			param[0].Value = oSiteSkin.SkinName;
			param[1] = new SqlParameter("@SkinVersion",SqlDbType.VarChar);
			param[1].Value = oSiteSkin.SkinVersion;
			param[2] = new SqlParameter("@ImgExt",SqlDbType.VarChar);
			param[2].Value = oSiteSkin.ImgExt;
			param[3] = new SqlParameter("@IsDefault",SqlDbType.TinyInt);
			param[3].Value = oSiteSkin.IsDefault;
			param[4] = new SqlParameter("@IsDel",SqlDbType.Int);
			param[4].Value = oSiteSkin.IsDel;
			param[5] = new SqlParameter("@ListOrder",SqlDbType.Int);
			param[5].Value = oSiteSkin.ListOrder;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_AddSiteSkin",param );
			// int.Parse over the text form accepts any whole-number value but throws on null or a
			// fraction.
			oSiteSkin.SiteSkinID = int.Parse(myDataTable.Rows[0]["SiteSkinID"].ToString());
		}

		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void Update(SiteSkin oSiteSkin)
		{ 
			// Sends every field, so the row is overwritten with the object's current values,
			// including IsDefault, IsDel and ListOrder.
			SqlParameter[] param = new SqlParameter[7]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = oSiteSkin.SiteSkinID;
			param[1] = new SqlParameter("@SkinName",SqlDbType.NVarChar);
			param[1].Value = oSiteSkin.SkinName;
			param[2] = new SqlParameter("@SkinVersion",SqlDbType.VarChar);
			param[2].Value = oSiteSkin.SkinVersion;
			param[3] = new SqlParameter("@ImgExt",SqlDbType.VarChar);
			param[3].Value = oSiteSkin.ImgExt;
			param[4] = new SqlParameter("@IsDefault",SqlDbType.TinyInt);
			param[4].Value = oSiteSkin.IsDefault;
			param[5] = new SqlParameter("@IsDel",SqlDbType.Int);
			param[5].Value = oSiteSkin.IsDel;
			param[6] = new SqlParameter("@ListOrder",SqlDbType.Int);
			param[6].Value = oSiteSkin.ListOrder;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteSkin",param );
		}

		/// <summary>
		/// 删除一个新纪录SQL存储过程
		/// </summary>
		public void Delete(int SiteSkinID)
		{ 
			SqlParameter[] param = new SqlParameter[1]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;
			SqlHelper SqlHelperObj = new SqlHelper();
			// Hard delete through a non-query; PreDelete is the alternative that only sets IsDel.
			SqlHelperObj.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_DelSiteSkin",param );
		}

		/// <summary>
		/// 执行IsDel操作
		/// </summary>
		public void PreDelete(SiteSkin oSiteSkin)
		{ 
			// Only the id and the object's IsDel value are sent, so the caller must set IsDel on
			// the object before calling; all other fields on it are ignored.
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = oSiteSkin.SiteSkinID;
			param[1] = new SqlParameter("@IsDel",SqlDbType.Int);
			param[1].Value = oSiteSkin.IsDel;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PreDelSiteSkin",param );
		}

		/// <summary>
		/// 取得无参的集合，常用于Form的列表展示
		/// </summary>
		public DataTable SiteSkins()
		{ 
			DataTable myDataTable = null;

			SqlHelper SqlHelperObj = new SqlHelper();
			// No parameters; returns whatever rows and columns the procedure yields.
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListSiteSkin");    

			return myDataTable;
		}


		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteSkinOrd(int SiteSkinID,int ListOrder)
		{ 
			// Changes only ListOrder for one skin; the order of other skins is not passed and is
			// left to the procedure.
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;
			param[1] = new SqlParameter("@ListOrder",SqlDbType.Int);
			param[1].Value = ListOrder;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteSkinOrd",param );
		}

		/// <summary>
		/// 取得无参的集合，常用于Form的列表展示
		/// </summary>
		public DataTable ListSiteSkinMgt()
		{ 
			DataTable myDataTable = null;

			SqlHelper SqlHelperObj = new SqlHelper();
			// Same shape as SiteSkins but a separate procedure, so its rows and columns can
			// differ.
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListSiteSkinMgt");    

			return myDataTable;
		}

		/// <summary>
		/// 取得无参的集合，常用于Form的列表展示
		/// </summary>
		public DataTable ListSiteSkinOrd()
		{ 
			DataTable myDataTable = null;
			// A zero-length parameter array is passed, so the procedure receives no arguments.
			SqlParameter[] param = new SqlParameter[0]; 
			SqlHelper SqlHelperObj = new SqlHelper();
			myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListSiteSkinOrd",param );
			return myDataTable;
		}

		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteSkinMgt(int SiteSkinID,string SkinName, string SkinVersion, int ListOrder)
		{ 
			// Sends name, version and order only; ImgExt, IsDefault and IsDel are not passed.
			SqlParameter[] param = new SqlParameter[4]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;
			param[1] = new SqlParameter("@SkinName",SqlDbType.NVarChar);
			param[1].Value = SkinName;
			param[2] = new SqlParameter("@SkinVersion",SqlDbType.VarChar);
			param[2].Value = SkinVersion;
			param[3] = new SqlParameter("@ListOrder",SqlDbType.Int);
			param[3].Value = ListOrder;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteSkinMgt",param );
		}
		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteSkinImgExt(int SiteSkinID,string ImgExt)
		{ 
			// Sends only the id and image extension, leaving every other column out of the call.
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;
			param[1] = new SqlParameter("@ImgExt",SqlDbType.VarChar);
			param[1].Value = ImgExt;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteSkinImgExt",param );
		}
		/// <summary>
		/// 执行修改操作
		/// </summary>
		public void UpdSiteSkinDefault(int SiteSkinID,byte IsDefault)
		{ 
			// Only this skin's id and flag are sent as TinyInt, so any effect on other skins'
			// IsDefault values rests with the procedure.
			SqlParameter[] param = new SqlParameter[2]; 
			param[0] = new SqlParameter("@SiteSkinID",SqlDbType.Int);
			param[0].Value = SiteSkinID;
			param[1] = new SqlParameter("@IsDefault",SqlDbType.TinyInt);
			param[1].Value = IsDefault;
			SqlHelper SqlHelperObj = new SqlHelper();
			DataTable myDataTable = SqlHelperObj.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_UpdSiteSkinDefault",param );
		}
    }
}
