/*
 * Moves feedback topic records between FBTopic objects and the database by calling stored
 * procedures through SqlHelper. Each method builds a SqlParameter array and fills it by position.
 * It reads the MainBaseConn connection string from configuration on every call. It then either
 * maps the returned DataTable onto an object, returns the table unchanged, or unboxes its first
 * cell as an int. The class keeps no state between calls, so any method can be called on its own;
 * the only link is that Add writes back the FBTopicID that the id-based methods expect.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.App_Code
{
    /// <summary>
    /// Has no fields, and every method creates its own SqlHelper, so one instance can serve any
    /// number of calls.
    /// </summary>
    public class FBTopicCollection
    {
        public FBTopicCollection()
        {
        }

        #region 单体对象产生

        /// <summary>
        /// Loads one topic by id through sp_GetFBTopic and copies the first returned row onto a new
        /// FBTopic; any further rows are ignored.
        /// </summary>
        public FBTopic FBTopic(int FBTopicID)
        {
            FBTopic oFBTopic = new FBTopic();

            SqlParameter[] parameters ={                                          
			                  new SqlParameter("@FBTopicID",SqlDbType.Int)
			                  };
            parameters[0].Value = FBTopicID;
            SqlHelper helper = new SqlHelper();
            // If configuration has no MainBaseConn entry, the indexer yields null and reading
            // ConnectionString throws NullReferenceException before any database work starts.
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetFBTopic", parameters);
            // An empty result throws a bare Exception with no message, so a caller handling an
            // unknown id has to catch Exception itself.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                oFBTopic.FBTopicID = FBTopicID;
                // Integer and date columns are unboxed directly, so a NULL (DBNull) in FBItemID,
                // ReUserID, ReTime or any other unboxed column throws InvalidCastException.
                oFBTopic.FBItemID = (int)dt.Rows[0]["FBItemID"];
                oFBTopic.FBTypeID = (int)dt.Rows[0]["FBTypeID"];
                oFBTopic.FBObjectID = (int)dt.Rows[0]["FBObjectID"];
                // String columns go through ToString, which turns a NULL (DBNull) into an empty
                // string rather than null.
                oFBTopic.Matter = dt.Rows[0]["Matter"].ToString();
                oFBTopic.SendUser = dt.Rows[0]["SendUser"].ToString();
                oFBTopic.SendTime = (DateTime)dt.Rows[0]["SendTime"];
                oFBTopic.SendIP = dt.Rows[0]["SendIP"].ToString();
                oFBTopic.SendUserInfo = dt.Rows[0]["SendUserInfo"].ToString();
                oFBTopic.NetContact = dt.Rows[0]["NetContact"].ToString();
                oFBTopic.ContactWay = dt.Rows[0]["ContactWay"].ToString();
                oFBTopic.ReMatter = dt.Rows[0]["ReMatter"].ToString();
                oFBTopic.ReUserID = (int)dt.Rows[0]["ReUserID"];
                oFBTopic.ReTime = (DateTime)dt.Rows[0]["ReTime"];
                oFBTopic.IsDel = (int)dt.Rows[0]["IsDel"];

                return oFBTopic;
            }
        }

        #endregion

        #region 增删改查
        /// <summary>
        /// Inserts the topic through sp_AddFBTopic; FBTopicID is not sent and is instead read back
        /// from the procedure's result into the passed object.
        /// </summary>
        public void Add(ref FBTopic oFBTopic)
        {
            SqlParameter[] parameters ={
                                      
			                  new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@FBTypeID",SqlDbType.Int),
			                  new SqlParameter("@FBObjectID",SqlDbType.Int),
			                  new SqlParameter("@Matter",SqlDbType.NVarChar),
			                  new SqlParameter("@SendUser",SqlDbType.NVarChar),
			                  new SqlParameter("@SendTime",SqlDbType.SmallDateTime),
			                  new SqlParameter("@SendIP",SqlDbType.VarChar),
			                  new SqlParameter("@SendUserInfo",SqlDbType.NVarChar),
			                  new SqlParameter("@NetContact",SqlDbType.NVarChar),
			                  new SqlParameter("@ContactWay",SqlDbType.NVarChar),
			                  new SqlParameter("@ReMatter",SqlDbType.NVarChar),
			                  new SqlParameter("@ReUserID",SqlDbType.Int),
			                  new SqlParameter("@ReTime",SqlDbType.SmallDateTime),
			                  new SqlParameter("@IsDel",SqlDbType.Int)
			                  };
            // Values are matched to parameters only by array index, so reordering the declarations
            // above without reordering these assignments sends fields into the wrong parameters.
            parameters[0].Value = oFBTopic.FBItemID;
            parameters[1].Value = oFBTopic.FBTypeID;
            parameters[2].Value = oFBTopic.FBObjectID;
            // A null string property leaves Value null, which SqlClient treats as an omitted
            // parameter rather than SQL NULL; sending NULL requires DBNull.Value.
            parameters[3].Value = oFBTopic.Matter;
            parameters[4].Value = oFBTopic.SendUser;
            // SendTime and ReTime go out as smalldatetime, which covers 1900-01-01 to 2079-06-06
            // at minute precision, so an unset DateTime (0001-01-01) falls outside that range and
            // the call fails.
            parameters[5].Value = oFBTopic.SendTime;
            parameters[6].Value = oFBTopic.SendIP;
            parameters[7].Value = oFBTopic.SendUserInfo;
            parameters[8].Value = oFBTopic.NetContact;
            parameters[9].Value = oFBTopic.ContactWay;
            parameters[10].Value = oFBTopic.ReMatter;
            parameters[11].Value = oFBTopic.ReUserID;
            parameters[12].Value = oFBTopic.ReTime;
            parameters[13].Value = oFBTopic.IsDel;

            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddFBTopic", parameters);
            
            // Takes the id from the FBTopicID column of the first returned row; the ToString and
            // int.Parse route accepts any numeric column type, e.g. a decimal 42 becomes "42" and
            // then 42, while a NULL gives "" and int.Parse throws FormatException.
            oFBTopic.FBTopicID = int.Parse(dt.Rows[0]["FBTopicID"].ToString());
        }

        /// <summary>
        /// Sends every field of the object, keyed by FBTopicID, to sp_UpdFBTopic, including 0, null
        /// or an unset date in any field the caller never assigned.
        /// </summary>
        public void Update(FBTopic oFBTopic)
        {
            SqlParameter[] parameters ={
                                      
			                  new SqlParameter("@FBTopicID",SqlDbType.Int),
			                  new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@FBTypeID",SqlDbType.Int),
			                  new SqlParameter("@FBObjectID",SqlDbType.Int),
			                  new SqlParameter("@Matter",SqlDbType.NVarChar),
			                  new SqlParameter("@SendUser",SqlDbType.NVarChar),
			                  new SqlParameter("@SendTime",SqlDbType.SmallDateTime),
			                  new SqlParameter("@SendIP",SqlDbType.VarChar),
			                  new SqlParameter("@SendUserInfo",SqlDbType.NVarChar),
			                  new SqlParameter("@NetContact",SqlDbType.NVarChar),
			                  new SqlParameter("@ContactWay",SqlDbType.NVarChar),
			                  new SqlParameter("@ReMatter",SqlDbType.NVarChar),
			                  new SqlParameter("@ReUserID",SqlDbType.Int),
			                  new SqlParameter("@ReTime",SqlDbType.SmallDateTime),
			                  new SqlParameter("@IsDel",SqlDbType.Int)
			                  };
            // FBTopicID sits at index 0 here, so every other field's index is one higher than in
            // Add.
            parameters[0].Value = oFBTopic.FBTopicID;
            parameters[1].Value = oFBTopic.FBItemID;
            parameters[2].Value = oFBTopic.FBTypeID;
            parameters[3].Value = oFBTopic.FBObjectID;
            parameters[4].Value = oFBTopic.Matter;
            parameters[5].Value = oFBTopic.SendUser;
            parameters[6].Value = oFBTopic.SendTime;
            parameters[7].Value = oFBTopic.SendIP;
            parameters[8].Value = oFBTopic.SendUserInfo;
            parameters[9].Value = oFBTopic.NetContact;
            parameters[10].Value = oFBTopic.ContactWay;
            parameters[11].Value = oFBTopic.ReMatter;
            parameters[12].Value = oFBTopic.ReUserID;
            parameters[13].Value = oFBTopic.ReTime;
            parameters[14].Value = oFBTopic.IsDel;

            SqlHelper helper = new SqlHelper();
            // The returned table is not read; finishing without an exception is the only result.
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBTopic", parameters);
            
        }

        /// <summary>
        /// Passes only the id to sp_DelFBTopic through ExecuteNonQuery, and any value that call
        /// returns is discarded.
        /// </summary>
        public void Delete(int FBTopicID)
        {
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBTopicID",SqlDbType.Int)
			                  };
            parameters[0].Value = FBTopicID;

            SqlHelper helper = new SqlHelper();
            helper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelFBTopic", parameters);
        }

        /// <summary>
        /// Unlike Delete, this sends the object's current IsDel along with its id, so the caller
        /// sets IsDel before calling; the value is passed on unchecked.
        /// </summary>
        public void PreDelete(FBTopic oFBTopic)
        {
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBTopicID",SqlDbType.Int),
			                  new SqlParameter("@IsDel",SqlDbType.Int)
			                  };
            parameters[0].Value = oFBTopic.FBTopicID;
            parameters[1].Value = oFBTopic.IsDel;

            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelFBTopic", parameters);
            
        }

        #endregion

        #region 其他用于开发获取列表数据方法

        /// <summary>
        /// Runs sp_ListFBTopic with no parameters and returns its table as is.
        /// </summary>
        public DataTable FBTopics()        {
            DataTable dt = null;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_ListFBTopic");
            
            return dt;
        }

        /// <summary>
        /// Returns one page of topics from sp_PageFBTopicMgt; all six ints pass through unchecked,
        /// so how a filter value or page number is interpreted depends on the procedure.
        /// </summary>
        public DataTable PageFBTopicMgt(int FBItemID, int FBTypeID, int FBObjectID, int ReUserID, int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@FBTypeID",SqlDbType.Int),
			                  new SqlParameter("@FBObjectID",SqlDbType.Int),
			                  new SqlParameter("@ReUserID",SqlDbType.Int),
			                  new SqlParameter("@PageSize",SqlDbType.Int),
			                  new SqlParameter("@PageIndex",SqlDbType.Int)
			                  };
            parameters[0].Value=FBItemID;
            parameters[1].Value=FBTypeID;
            parameters[2].Value=FBObjectID;
            parameters[3].Value=ReUserID;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString,CommandType.StoredProcedure, "sp_PageFBTopicMgt",parameters);
            
            return dt;
        }

        /// <summary>
        /// Takes the same four filters as PageFBTopicMgt without the paging pair and returns the
        /// first cell of the first row of sp_PageFBTopicMgtCon's result.
        /// </summary>
        public int PageFBTopicMgtCon(int FBItemID, int FBTypeID, int FBObjectID, int ReUserID)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
                                        new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@FBTypeID",SqlDbType.Int),
			                  new SqlParameter("@FBObjectID",SqlDbType.Int),
			                  new SqlParameter("@ReUserID",SqlDbType.Int)
			                  };
            parameters[0].Value = FBItemID;
            parameters[1].Value = FBTypeID;
            parameters[2].Value = FBObjectID;
            parameters[3].Value = ReUserID;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageFBTopicMgtCon", parameters);

            // The cell is unboxed, so it must arrive as an SQL int: a bigint or NULL throws
            // InvalidCastException, and an empty result throws IndexOutOfRangeException at
            // Rows[0].
            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Writes only the four reply values of one topic through sp_UpdFBTopicRe, so unlike Update
        /// it needs no fully loaded FBTopic.
        /// </summary>
        public void UpdFBTopicRe(int FBTopicID, string ReMatter, int ReUserID, DateTime ReTime)
        {
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBTopicID",SqlDbType.Int),
			                  new SqlParameter("@ReMatter",SqlDbType.NVarChar),
			                  new SqlParameter("@ReUserID",SqlDbType.Int),
			                  new SqlParameter("@ReTime",SqlDbType.SmallDateTime)
			                  };
            parameters[0].Value = FBTopicID;
            parameters[1].Value = ReMatter;
            parameters[2].Value = ReUserID;
            // ReTime goes out as smalldatetime and is rounded to the nearest minute, e.g. 10:15:40
            // becomes 10:16.
            parameters[3].Value = ReTime;

            SqlHelper helper = new SqlHelper();
            DataTable dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdFBTopicRe", parameters);

        }

        /// <summary>
        /// Pages topics for one FBItemID through sp_PageFBTopicByItemOrd; PageFBTopicByItemReOrd
        /// takes the same arguments and differs only in the procedure it calls.
        /// </summary>
        public DataTable PageFBTopicByItemOrd(int FBItemID, int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@PageSize",SqlDbType.Int),
			                  new SqlParameter("@PageIndex",SqlDbType.Int)
			                  };
            parameters[0].Value = FBItemID;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageFBTopicByItemOrd", parameters);

            return dt;
        }

        /// <summary>
        /// Returns the first cell of sp_PageFBTopicByItemOrdCon's first row, with the same unboxing
        /// rules as PageFBTopicMgtCon.
        /// </summary>
        public int PageFBTopicByItemOrdCon(int FBItemID)
        {
            DataTable dt = null;
            // The trailing comma is legal C#, and the array still holds one parameter.
            SqlParameter[] parameters ={
                                        new SqlParameter("@FBItemID",SqlDbType.Int),
                                  
			                  };
            parameters[0].Value = FBItemID;
            
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageFBTopicByItemOrdCon", parameters);

            return (int)dt.Rows[0][0];
        }

        public DataTable PageFBTopicByItemReOrd(int FBItemID, int PageSize, int PageIndex)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
			                  new SqlParameter("@FBItemID",SqlDbType.Int),
			                  new SqlParameter("@PageSize",SqlDbType.Int),
			                  new SqlParameter("@PageIndex",SqlDbType.Int)
			                  };
            parameters[0].Value = FBItemID;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageFBTopicByItemReOrd", parameters);

            return dt;
        }

        /// <summary>
        /// Follows PageFBTopicByItemOrdCon exactly but calls sp_PageFBTopicByItemReOrdCon.
        /// </summary>
        public int PageFBTopicByItemReOrdCon(int FBItemID)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
                                        new SqlParameter("@FBItemID",SqlDbType.Int),
                                  
			                  };
            parameters[0].Value = FBItemID;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageFBTopicByItemReOrdCon",parameters);

            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Returns the rows sp_TopFBTopicByIP gives for one sender address; a null SendIP leaves
        /// Value null, so SqlClient omits the parameter.
        /// </summary>
        public DataTable TopFBTopicByIP(string SendIP)
        {
            DataTable dt = null;
            SqlParameter[] parameters ={
                                        new SqlParameter("@SendIP",SqlDbType.VarChar),
                                  
			                  };
            parameters[0].Value = SendIP;
            SqlHelper helper = new SqlHelper();
            dt = helper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_TopFBTopicByIP",parameters);

            return dt;

        }
        #endregion
    }
}
