/*
 * Maps WebInfo records to and from stored procedures on the MainBaseConn database, one procedure
 * per method, each run through a new SqlHelper with no state kept between calls. WebInfo loads one
 * record and throws if it is missing. Add inserts a record and writes the generated key back into
 * the caller's object, and Update and UpdWebInfoMgt overwrite the record identified by that key.
 * Removal has two routes: Delete removes the row, while PreDelete only sends a new IsDel value.
 * The list methods return DataTables straight from their procedures.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data;
using System.Data.SqlClient;


using System.Configuration;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class WebInfoCollection
    {
        public WebInfoCollection()
        {
        }
   
        public WebInfo WebInfo(int WebInfoID)
        {
		    WebInfo oWebInfo=new WebInfo();
		    SqlParameter[] prams = new SqlParameter[1];
		    prams[0] = new SqlParameter("@WebInfoID",SqlDbType.Int);
		    prams[0].Value = WebInfoID;
		    SqlHelper SHelper = new SqlHelper();
		    DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetWebInfo", prams);
            // A missing record raises a bare Exception with no message, unlike the UserPowerTool
            // lookup, which returns an unfilled object.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();		    
		    }	
		    oWebInfo.WebInfoID=WebInfoID;
		    // Text columns go through ToString, so DBNull becomes an empty string. The casts below
		    // instead throw InvalidCastException on DBNull or on any other stored type. OpenMode
		    // must arrive as tinyint, because a boxed value only unboxes to its exact type.
		    oWebInfo.Title=dt.Rows[0]["Title"].ToString();
		    oWebInfo.Content=dt.Rows[0]["Content"].ToString();
		    oWebInfo.GoUrl=dt.Rows[0]["GoUrl"].ToString();
		    oWebInfo.OpenMode=(byte)dt.Rows[0]["OpenMode"];
		    oWebInfo.IsDel=(int)dt.Rows[0]["IsDel"];
		    oWebInfo.ListOrder=(int)dt.Rows[0]["ListOrder"];
		    oWebInfo.Icon=(int)dt.Rows[0]["Icon"];
		    oWebInfo.IsShow=(bool)dt.Rows[0]["IsShow"];

            return oWebInfo;
        }
   
        public void Add(ref WebInfo oWebInfo)
        {
            // The eight values cover every property except WebInfoID, which the procedure
            // generates. The VarChar parameters have no size, so each takes its length from the
            // value sent.
            SqlParameter[] prams = new SqlParameter[8];
                      prams[0] = new SqlParameter("@Title", SqlDbType.VarChar);
                      prams[0].Value = oWebInfo.Title;
                      prams[1] = new SqlParameter("@Content", SqlDbType.VarChar);
                      prams[1].Value = oWebInfo.Content;
                      prams[2] = new SqlParameter("@GoUrl", SqlDbType.VarChar);
                      prams[2].Value = oWebInfo.GoUrl;
                      prams[3] = new SqlParameter("@OpenMode", SqlDbType.TinyInt);
                      prams[3].Value = oWebInfo.OpenMode;
                      prams[4] = new SqlParameter("@IsDel", SqlDbType.Int);
                      prams[4].Value = oWebInfo.IsDel;
                      prams[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
                      prams[5].Value = oWebInfo.ListOrder;
                      prams[6] = new SqlParameter("@Icon", SqlDbType.Int);
                      prams[6].Value = oWebInfo.Icon;
                      prams[7] = new SqlParameter("@IsShow", SqlDbType.Bit);
                      prams[7].Value = oWebInfo.IsShow;
 
            SqlHelper SHelper = new SqlHelper();
            DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddWebInfo", prams);
           // Requires sp_AddWebInfo to return a row with WebInfoID; an empty result throws
           // IndexOutOfRangeException before the object is changed.
           oWebInfo.WebInfoID = int.Parse(dt.Rows[0]["WebInfoID"].ToString());
        }
   
        public void Update(WebInfo oWebInfo)
        {
		// Sends the key plus all eight values, so every stored field, IsDel included, is replaced
		// by what the object currently holds.
		SqlParameter[] prams = new SqlParameter[9];	
		 prams[0] = new SqlParameter("@WebInfoID",SqlDbType.Int);
		 prams[0].Value=oWebInfo.WebInfoID;
		
		 prams[1] = new SqlParameter("@Title",SqlDbType.VarChar);
		 prams[1].Value=oWebInfo.Title;
		 prams[2] = new SqlParameter("@Content",SqlDbType.VarChar);
		 prams[2].Value=oWebInfo.Content;
		 prams[3] = new SqlParameter("@GoUrl",SqlDbType.VarChar);
		 prams[3].Value=oWebInfo.GoUrl;
		 prams[4] = new SqlParameter("@OpenMode",SqlDbType.TinyInt);
		 prams[4].Value=oWebInfo.OpenMode;
		 prams[5] = new SqlParameter("@IsDel",SqlDbType.Int);
		 prams[5].Value=oWebInfo.IsDel;
		 prams[6] = new SqlParameter("@ListOrder",SqlDbType.Int);
		 prams[6].Value=oWebInfo.ListOrder;
		 prams[7] = new SqlParameter("@Icon",SqlDbType.Int);
		 prams[7].Value=oWebInfo.Icon;
		 prams[8] = new SqlParameter("@IsShow",SqlDbType.Bit);
		 prams[8].Value=oWebInfo.IsShow;
 
		SqlHelper SHelper = new SqlHelper();
        DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebInfo", prams);
        }
   
        public void Delete(int WebInfoID)
        {
		    SqlParameter[] prams = new SqlParameter[1];
		    prams[0] = new SqlParameter("@WebInfoID",SqlDbType.Int);
		    prams[0].Value = WebInfoID;
		    SqlHelper SHelper = new SqlHelper();
		    // Removes the record through ExecuteNonQuery. PreDelete below is the route that only
		    // changes IsDel.
		    SHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelWebInfo", prams);
        }
        /// <summary>
        /// Only WebInfoID and the object's current IsDel are sent, so the caller sets IsDel to the
        /// wanted value before calling. All other properties are ignored.
        /// </summary>
        public void PreDelete(WebInfo oWebInfo)
        {
		    SqlParameter[] prams = new SqlParameter[2];
		    prams[0] = new SqlParameter("@WebInfoID",SqlDbType.Int);
		    prams[0].Value = oWebInfo.WebInfoID;
		    prams[1] = new SqlParameter("@IsDel",SqlDbType.Int);
		    prams[1].Value = oWebInfo.IsDel;
		    SqlHelper SHelper = new SqlHelper();
		    DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelWebInfo", prams);
        }
       /// <summary>
        /// 返回所有信息
        /// </summary>
        public DataTable WebInfos()
        {
            DataTable DT = null;
            SqlHelper SHelper = new SqlHelper();
            // Uses the overload without parameters; ListWebInfoIsDel gets the same effect by
            // passing an empty array.
            DT = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebInfo");
            return DT;
      }
      
       /// <summary>
       /// 修改排序
       /// </summary>
       /// <param name="WebInfoID"></param>
       /// <param name="ListOrder"></param>
        public void UpdWebInfoOrd(int WebInfoID, int ListOrder)
        {
            SqlParameter[] prams = new SqlParameter[2];
            prams[0] = new SqlParameter("@WebInfoID", SqlDbType.Int);
            prams[0].Value = WebInfoID;
            prams[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            prams[1].Value = ListOrder;
            SqlHelper SHelper = new SqlHelper();
            DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebInfoOrd", prams);
      }
      
       /// <summary>
       ///返回所有未删消息
       /// </summary>
        public DataTable ListWebInfoIsDel()
        {
            DataTable DT = null;
            SqlParameter[] prams = new SqlParameter[0];
            SqlHelper SHelper = new SqlHelper();
            DT = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListWebInfoIsDel", prams);
            return DT;

        }
      
       /// <summary>
       /// 修改消息管理
       /// </summary>
       /// <param name="oWebInfo"></param>
        public void UpdWebInfoMgt(WebInfo oWebInfo)
        {
            SqlParameter[] prams = new SqlParameter[6];
            prams[0] = new SqlParameter("@WebInfoID", SqlDbType.Int);
            prams[0].Value = oWebInfo.WebInfoID;

            prams[1] = new SqlParameter("@Title", SqlDbType.VarChar);
            prams[1].Value = oWebInfo.Title;
            prams[2] = new SqlParameter("@Content", SqlDbType.VarChar);
            prams[2].Value = oWebInfo.Content;
            prams[3] = new SqlParameter("@GoUrl", SqlDbType.VarChar);
            prams[3].Value = oWebInfo.GoUrl;
            prams[4] = new SqlParameter("@OpenMode", SqlDbType.TinyInt);
            prams[4].Value = oWebInfo.OpenMode;
            prams[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
            prams[5].Value = oWebInfo.ListOrder;

            SqlHelper SHelper = new SqlHelper();
            DataTable dt = SHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdWebInfoMgt", prams);
      }    
    }
}
