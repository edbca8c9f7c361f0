/*
 * Maps records that link a UserPowerID to a ToolTypeID onto stored procedures, one per method, all
 * run through SqlHelper on the MainBaseConn connection string. Single records move as
 * UserPowerToolType objects, and the full list comes back as a DataTable. Records can be looked up
 * by their own id or by UserPowerID. Both getters throw, rather than return an empty object, when
 * nothing matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
	public class UserPowerToolTypeCollection
	{
		public UserPowerToolTypeCollection()
		{
		}

		//获取UserPowerToolType
		public UserPowerToolType UserPowerToolType(int UserPowerToolTypeID)
		{
			UserPowerToolType oUserPowerToolType =new UserPowerToolType() ;

			SqlParameter[] parasInput=new SqlParameter[1] ;
            parasInput[0]=new SqlParameter("@UserPowerToolTypeID",SqlDbType.Int) ;
            parasInput[0].Value= UserPowerToolTypeID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPowerToolType" ,parasInput) ;

			if(dtResult.Rows.Count ==0)
				throw new Exception() ;

			// Only UserPowerID and ToolTypeID are copied from the row, and UserPowerToolTypeID is
			// taken from the argument. A DBNull in either column makes the cast throw.
			oUserPowerToolType.UserPowerToolTypeID = UserPowerToolTypeID ;
			oUserPowerToolType.UserPowerID = (int) dtResult.Rows[0]["UserPowerID"] ;
            // ToolTypeID is read with a string cast and later sent as VarChar, so the column must
            // hold text. An int column would throw InvalidCastException here.
            oUserPowerToolType.ToolTypeID = (string) dtResult.Rows[0]["ToolTypeID"] ;

			return oUserPowerToolType;
		}
		
		//增加UserPowerToolType
		public void Add(ref UserPowerToolType oUserPowerToolType)
		{
			SqlParameter[] parasInput=new SqlParameter[2] ;

            parasInput[0]=new SqlParameter("@UserPowerID"  ,SqlDbType.Int) ;
			parasInput[0].Value= oUserPowerToolType.UserPowerID ;

            // ToolTypeID goes out as VarChar, matching the string cast used when it is read back.
            parasInput[1]=new SqlParameter("@ToolTypeID"  ,SqlDbType.VarChar) ;
			parasInput[1].Value= oUserPowerToolType.ToolTypeID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_AddUserPowerToolType" ,parasInput) ;

            // The generated key comes back in the first row and is written into the caller's
            // object through ref. A value of 5 passes through ToString as "5" and parses to 5,
            // while an empty result throws on Rows[0].
            oUserPowerToolType.UserPowerToolTypeID =int.Parse( dtResult.Rows[0]["UserPowerToolTypeID"].ToString()) ;
		}
		

		//更新UserPowerToolType
		public void Update(UserPowerToolType oUserPowerToolType)
		{
			// Sends the key together with both linked values, so the object must carry a
			// UserPowerToolTypeID from Add or from a getter.
			SqlParameter[] parasInput=new SqlParameter[3] ;

            parasInput[0]=new SqlParameter( "@UserPowerToolTypeID",SqlDbType.Int) ;
			parasInput[0].Value= oUserPowerToolType.UserPowerToolTypeID ;

            parasInput[1]=new SqlParameter("@UserPowerID"  ,SqlDbType.Int) ;
			parasInput[1].Value= oUserPowerToolType.UserPowerID ;

		    parasInput[2]=new SqlParameter( "@ToolTypeID"  ,SqlDbType.VarChar) ;
			parasInput[2].Value= oUserPowerToolType.ToolTypeID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_UpdUserPowerToolType" ,parasInput) ;
		}
		//删除UserPowerToolType
		public void Delete(int UserPowerToolTypeID)
		{
			SqlParameter[] parasInput=new SqlParameter[1] ;

			parasInput[0]=new SqlParameter( "@UserPowerToolTypeID",SqlDbType.Int) ;
			parasInput[0].Value= UserPowerToolTypeID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			objSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_DelUserPowerToolType" ,parasInput) ;
		}
		
		//列表UserPowerToolType
		public DataTable UserPowerToolTypes()
		{
			DataTable dtReturn=null ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			dtReturn=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_ListUserPowerToolType") ;

			return dtReturn;
		}

		//按UserPowerID获取UserPowerToolType
		public UserPowerToolType GetUserPowerToolTypeByUserPowerID(int UserPowerID)
		{
			// Only the first matching row is used, and only its key and ToolTypeID are copied.
			// UserPowerID is not assigned on the result, even though it was the search value.
			UserPowerToolType oUserPowerToolType =new UserPowerToolType() ;

			SqlParameter[] parasInput=new SqlParameter[1] ;

			parasInput[0]=new SqlParameter("@UserPowerID",SqlDbType.Int) ;
			parasInput[0].Value= UserPowerID ;

			SqlHelper objSqlHelper=new SqlHelper() ;
			DataTable dtResult=objSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure,"sp_GetUserPowerToolTypeByUserPowerID" ,parasInput) ;

			if(dtResult.Rows.Count ==0)
				throw new Exception() ;

			// Unlike the by-id getter, the key here comes from the row, so a DBNull key throws
			// InvalidCastException.
			oUserPowerToolType.UserPowerToolTypeID = (int) dtResult.Rows[0]["UserPowerToolTypeID"] ;
            oUserPowerToolType.ToolTypeID = (string)dtResult.Rows[0]["ToolTypeID"];


			return oUserPowerToolType;
		}

	}
}
