/*
 * Reads and writes FBObject records through stored procedures on the "MainBaseConn" connection
 * string, with one database round trip per method. Each method builds its own SqlParameter array
 * with names matching the procedure, creates a fresh SqlHelper, and returns one of three things: a
 * filled FBObject, a raw DataTable for binding, or nothing. No state is kept between calls, so
 * methods can run in any order. Add is the only method that writes a database value back into the
 * caller's object. If the "MainBaseConn" entry is missing, the ConnectionStrings lookup returns
 * null and every method fails before reaching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace Obtetro.FeedBack.App_Code
{
	public class FBObjectCollection
	{
		public FBObjectCollection()
		{
		}

		/// <summary>
		/// Loads one record from the first row that sp_GetFBObject returns. An unknown ID, which
		/// gives zero rows, raises a bare Exception with no message.
		/// </summary>
		public FBObject FBObject(int FBObjectID)
		{
			FBObject oFBObject = new FBObject();

			SqlParameter[] oParams = new SqlParameter[1]
			{
				new SqlParameter("@FBObjectID", SqlDbType.Int)
			};

			oParams[0].Value = FBObjectID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();

			DataTable objRs = null;

			objRs = SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFBObject", oParams);

			if (objRs.Rows.Count == 0)
			{
				throw new Exception();
			}
			else
			{
                // The ID is copied from the argument rather than read from the row.
                oFBObject.FBObjectID = FBObjectID;

                oFBObject.ObjectName = objRs.Rows[0]["ObjectName"].ToString();

                // The (int) unboxing needs the column to arrive as a SQL int. A NULL (DBNull) or
                // any other numeric type throws InvalidCastException. ObjectName above survives
                // NULL because DBNull.ToString() returns an empty string.
                oFBObject.ListOrder = (int)objRs.Rows[0]["ListOrder"];

                oFBObject.IsDel = (int)objRs.Rows[0]["IsDel"];

			}

			return oFBObject;
		}

		/// <summary>
		/// Inserts through sp_AddFBObject and stores the key the procedure returns in
		/// oFBObject.FBObjectID. Any FBObjectID the caller already set is never sent.
		/// </summary>
		public void Add(ref FBObject oFBObject)
		{

			SqlParameter[] oParams=new SqlParameter[3]
			{
				new SqlParameter("@ObjectName", SqlDbType.NVarChar), 
				new SqlParameter("@ListOrder", SqlDbType.Int), 
				new SqlParameter("@IsDel", SqlDbType.Int)
			};

			oParams[0].Value = oFBObject.ObjectName;

			oParams[1].Value = oFBObject.ListOrder;

			oParams[2].Value = oFBObject.IsDel;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddFBObject", oParams);

			// The key comes from the FBObjectID column of the first returned row. If the procedure
			// returns no rows, the Rows[0] indexer throws.
			oFBObject.FBObjectID = int.Parse(objRs.Rows[0]["FBObjectID"].ToString());
		}

		/// <summary>
		/// Sends all four fields, so the row receives the object's current values, including
		/// ListOrder and IsDel. The returned table is not read.
		/// </summary>
		public void Update(FBObject oFBObject)
		{

			SqlParameter[] oParams=new SqlParameter[4]
			{
			new SqlParameter("@FBObjectID", SqlDbType.Int), 
				new SqlParameter("@ObjectName", SqlDbType.NVarChar), 
				new SqlParameter("@ListOrder", SqlDbType.Int), 
				new SqlParameter("@IsDel", SqlDbType.Int)
			};

			oParams[0].Value = oFBObject.FBObjectID;

			oParams[1].Value = oFBObject.ObjectName;

			oParams[2].Value = oFBObject.ListOrder;

			oParams[3].Value = oFBObject.IsDel;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBObject", oParams);
		}

		/// <summary>
		/// Runs sp_DelFBObject through ExecuteNonQuery, so no result is read back.
		/// </summary>
		public void Delete(int FBObjectID)
		{

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@FBObjectID", SqlDbType.Int)
			};

			oParams[0].Value = FBObjectID;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			SqlHelp.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelFBObject", oParams);
		}

		/// <summary>
		/// Sends only FBObjectID and IsDel; ObjectName and ListOrder on the object play no part in
		/// this call.
		/// </summary>
		public void PreDelete(FBObject oFBObject)
		{

			SqlParameter[] oParams=new SqlParameter[2]
			{
				new SqlParameter("@FBObjectID", SqlDbType.Int), 
				new SqlParameter("@IsDel", SqlDbType.Int)
			};

			oParams[0].Value = oFBObject.FBObjectID;

			oParams[1].Value = oFBObject.IsDel;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelFBObject", oParams);
		}

		public DataTable FBObjects()
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBObject");

			return objRs;
		}

		/// <summary>
		/// Sets one record's ListOrder by ID without loading the record first.
		/// </summary>
		public void UpdFBObjectOrd(int FBObjectID, int ListOrder)
		{

			SqlParameter[] oParams=new SqlParameter[2]
			{
				new SqlParameter("@FBObjectID", SqlDbType.Int), 
				new SqlParameter("@ListOrder", SqlDbType.Int)
			};

			oParams[0].Value = FBObjectID;

			oParams[1].Value = ListOrder;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			DataTable objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBObjectOrd", oParams);
		}

		public DataTable ListFBObjectMgt()
		{
			DataTable objRs=null;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBObjectMgt");

			return objRs;
		}

		public DataTable ListFBObjectOrd()
		{
			DataTable objRs=null;

			// Passes an empty parameter array, whereas FBObjects and ListFBObjectMgt call the
			// overload that takes no parameters.
			SqlParameter[] oParams=new SqlParameter[0]
			{
			};

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBObjectOrd", oParams);

			return objRs;
		}

		public DataTable ListFBObjectByGroup(String FBObjects)
		{
			DataTable objRs=null;

			SqlParameter[] oParams=new SqlParameter[1]
			{
				new SqlParameter("@FBObjects", SqlDbType.VarChar)
			};

			// The group string goes through unchanged as VarChar; sp_ListFBObjectByGroup decides
			// how to split or match it.
			oParams[0].Value = FBObjects;

			Obtetro.FeedBack.HelperCode.SqlHelper SqlHelp = new Obtetro.FeedBack.HelperCode.SqlHelper();
			objRs=SqlHelp.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListFBObjectByGroup", oParams);

			return objRs;
		}
	}
}
