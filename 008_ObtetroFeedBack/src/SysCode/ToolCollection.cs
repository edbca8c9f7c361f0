/*
 * Loads, saves and lists Tool records through stored procedures on the MainBaseConn connection,
 * and each call builds its own SqlHelper and parameter array. Tool() and GetToolByUrl() turn the
 * first result row into a Tool object. The write methods map Tool fields one to one onto typed
 * parameters, and the list methods return DataTables as the procedures produce them.
 * JoinToolByUserPower chains two procedures: it reads the tool rows linked to a UserPowerID, joins
 * their ToolIDs into a comma-separated string, and passes that string to a second procedure whose
 * result it returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Obtetro.FeedBack.SysCode
{
	/// <summary>
	/// Summary description for ToolCollction.
	/// </summary>
	public class ToolCollection
	{
		/// <summary>
		/// Stateless; every member works only from its arguments and the database.
		/// </summary>
		public ToolCollection()
		{
		}

		/// <summary>
		/// 根据ToolID，获取Tool实例
		/// </summary>
		/// <param name="ToolID"></param>
		/// <returns></returns>
		 
		public Tool Tool( int ToolID)
		{
			Tool oTool = new Tool();
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@ToolID", SqlDbType.Int);
			spParams[0].Value = ToolID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetTool",spParams);
			// A missing ToolID throws a bare Exception with no message.
			if (dt.Rows.Count ==0)
			{
				throw new Exception();
			}
			oTool.ToolID=ToolID;
			oTool.ToolTypeID=(int)dt.Rows[0]["ToolTypeID"];
			// Every field here is cast directly, including the two strings, so a null in any
			// column throws InvalidCastException instead of yielding an empty value. IsShow must
			// be a bit column to unbox as bool.
			oTool.ToolName=(string)dt.Rows[0]["ToolName"];
			oTool.ToolUrl=(string)dt.Rows[0]["ToolUrl"];
			oTool.IsDel=(int)dt.Rows[0]["IsDel"];
			oTool.ListOrder=(int)dt.Rows[0]["ListOrder"];
			oTool.Icon=(int)dt.Rows[0]["Icon"];
			oTool.IsShow=(bool)dt.Rows[0]["IsShow"];
			return oTool;
		}


		/// <summary>
		/// 加入Tool实例
		/// </summary>
		/// <param name="oTool"></param>
		/// 

		public void Add(ref Tool oTool)
		{
			// Unlike the Add methods of FBTypeCollection and LanPackCollection, ToolID is sent as
			// an input along with the other seven fields. Nothing is read back, so oTool keeps its
			// values after the call.
			SqlParameter[] spParams = new SqlParameter[8];
			spParams[0] = new SqlParameter("@ToolID", SqlDbType.Int);
			spParams[0].Value = oTool.ToolID;
			spParams[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
			spParams[1].Value = oTool.ToolTypeID;
			spParams[2] = new SqlParameter("@ToolName", SqlDbType.VarChar);
			spParams[2].Value = oTool.ToolName;
			spParams[3] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
			spParams[3].Value = oTool.ToolUrl;
			spParams[4] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[4].Value = oTool.IsDel;
			spParams[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[5].Value = oTool.ListOrder;
			spParams[6] = new SqlParameter("@Icon", SqlDbType.Int);
			spParams[6].Value = oTool.Icon;
			// IsShow is sent as SqlDbType.Bit to match the bool property.
			spParams[7] = new SqlParameter("@IsShow", SqlDbType.Bit);
			spParams[7].Value = oTool.IsShow;

			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddTool",spParams);
		}

		/// <summary>
		/// 更新Tool实例
		/// </summary>
		/// <param name="oTool"></param>
		/// 
		public void Update(Tool oTool)
		{
			// Uses the same eight parameters as Add, with ToolID selecting the row in sp_UpdTool;
			// the returned table is not used.
			SqlParameter[] spParams = new SqlParameter[8];
			spParams[0] = new SqlParameter("@ToolID", SqlDbType.Int);
			spParams[0].Value = oTool.ToolID;
			spParams[1] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
			spParams[1].Value = oTool.ToolTypeID;
			spParams[2] = new SqlParameter("@ToolName", SqlDbType.VarChar);
			spParams[2].Value = oTool.ToolName;
			spParams[3] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
			spParams[3].Value = oTool.ToolUrl;
			spParams[4] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[4].Value = oTool.IsDel;
			spParams[5] = new SqlParameter("@ListOrder", SqlDbType.Int);
			spParams[5].Value = oTool.ListOrder;
			spParams[6] = new SqlParameter("@Icon", SqlDbType.Int);
			spParams[6].Value = oTool.Icon;
			spParams[7] = new SqlParameter("@IsShow", SqlDbType.Bit);
			spParams[7].Value = oTool.IsShow;

			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdTool",spParams);
		}
		/// <summary>
		/// 删除Tool实例
		/// </summary>
		/// <param name="ToolID"></param>
		public void Delete(int ToolID)
		{
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@ToolID", SqlDbType.Int);
			spParams[0].Value = ToolID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Uses ExecuteNonQuery, so nothing is returned from the delete.
			sqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelTool",spParams);		
		}

		/// <summary>
		/// PreDelete， 只改变IsDel的值
		/// </summary>
		/// <param name="oTool"></param>
		public void PreDelete(Tool oTool)
		{
			// Only ToolID and the IsDel value set on oTool beforehand are sent.
			SqlParameter[] spParams = new SqlParameter[2];
			spParams[0] = new SqlParameter("@ToolID", SqlDbType.Int);
			spParams[0].Value = oTool.ToolID;
			spParams[1] = new SqlParameter("@IsDel", SqlDbType.Int);
			spParams[1].Value = oTool.IsDel;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelTool",spParams);
		}

		/// <summary>
		/// 获取工具实例集
		/// </summary>
		/// <returns></returns>
		public DataTable Tools()
		{
			DataTable dt = null;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Parameterless call; the whole sp_ListTool result is returned.
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListTool");
			return dt;
		}

		/// <summary>
		/// 获取工具根据工具类型 集
		/// </summary>
		/// <returns></returns>
		public DataTable ListToolByToolTypeID(int ToolTypeID)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@ToolTypeID",SqlDbType.Int);
			spParams[0].Value=ToolTypeID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// Returns the tools the procedure yields for one ToolTypeID.
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeID",spParams);
			return dt;
		}


        /// <summary>
        /// Takes the same input as ListToolByToolTypeID but runs it against
        /// sp_ListToolByToolTypeIDListOrder.
        /// </summary>
        public DataTable ListToolByToolTypeIDListOrder(int ToolTypeID)
        {
            DataTable dt = null;
            SqlParameter[] spParams = new SqlParameter[1];
            spParams[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            spParams[0].Value = ToolTypeID;
            HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
            dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolByToolTypeIDListOrder", spParams);
            return dt;
        }

		//获取列表包括 ListOrder
		public DataTable ListToolListOrder()
		{
			DataTable dt = null;
			// An empty parameter array is passed, so this method applies no filter of its own.
			SqlParameter[] spParams = new SqlParameter[0];
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolListOrder",spParams);
			return dt;

		}


		/// <summary>
		/// 获取工具版块的列表 根据权限id 包括此权限的此工具的部分数据
		/// </summary>
		/// <param name="UserPowerID"></param>
		/// <returns></returns>
		public DataTable JoinToolByUserPower(int UserPowerID)
		{
			DataTable dt = null;
			SqlParameter[] spParams = new SqlParameter[1];
			spParams[0] = new SqlParameter("@UserPowerID",SqlDbType.Int);
			spParams[0].Value = UserPowerID;
			HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
			// First query: the tool rows linked to this UserPowerID.
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListUserPowerToolByUserPower",spParams);
			
			string strTemp = "";

			for (int nCount=0; ( nCount < dt.Rows.Count) ; nCount++)
			{
				// A DBNull ToolID becomes an empty string through ToString, so rows without a tool
				// are skipped.
				if(dt.Rows[nCount]["ToolID"].ToString()!="")
				{
					// Builds the list with a comma after each ID. For example, ToolIDs 3, null and
					// 7 give "3,7,".
					strTemp += dt.Rows[nCount]["ToolID"].ToString() + ",";
                    
				}

			}

			if(strTemp.Length>0)
			{
				// Drops the final comma, turning "3,7," into "3,7". With no IDs the string stays
				// empty and is sent as it is.
				strTemp = strTemp.Remove(strTemp.Length - 1, 1);
			}

			// The second query reuses the same SqlHelper and replaces dt, so only the
			// sp_JoinToolByUserPower result is returned.
			SqlParameter[] spParamsTemp = new SqlParameter[1];
			spParamsTemp[0] = new SqlParameter("@ToolID",SqlDbType.VarChar);
			spParamsTemp[0].Value = strTemp;
			dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_JoinToolByUserPower",spParamsTemp);

			return dt;
		}

        /// <summary>
        /// Looks up a tool by URL together with a WebItemID; no match throws a bare Exception.
        /// </summary>
        public Tool GetToolByUrl(string ToolUrl, int WebItemID)
        {
            Tool oTool = new Tool();
            SqlParameter[] spParams = new SqlParameter[2];
            spParams[0] = new SqlParameter("@ToolUrl", SqlDbType.VarChar);
            spParams[0].Value = ToolUrl;
            spParams[1] = new SqlParameter("@WebItemID",SqlDbType.Int);
            spParams[1].Value = WebItemID;
            HelperCode.SqlHelper sqlHelper = new HelperCode.SqlHelper();
            DataTable dt = sqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetToolByUrl", spParams);
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            // Only ToolID and ToolTypeID are filled in; the other members of the returned Tool
            // stay as its constructor left them.
            oTool.ToolID = (int)dt.Rows[0]["ToolID"];
            oTool.ToolTypeID = (int)dt.Rows[0]["ToolTypeID"];
            return oTool;
        }
		
	}
}
