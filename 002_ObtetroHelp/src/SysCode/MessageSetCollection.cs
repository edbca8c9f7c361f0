/*
 * Reads and writes message template records held in SQL Server, each call running one stored
 * procedure against the MainBaseConn connection string through a new SqlHelper. A single record
 * travels as a MessageSet object: it is built from the first result row when reading and split
 * into typed parameters when writing. The full list comes back as a raw DataTable. No state is
 * kept between calls, so the methods can be used in any order, and only Add hands data back
 * through its ref argument, namely the new key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration; //连接字符串
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// MessageSetCollection 得到模板列表的类
    /// </summary>
    public class MessageSetCollection
    {
        public MessageSetCollection()
        {
        }

        /// <summary>
        /// 取得消息实例的属性
        /// </summary>
        /// <param name="MessageSetID">消息实例的编号</param>
        /// <returns>消息实例</returns>
        public MessageSet MessageSet(int MessageSetID)
        {
            // The object is created before the query but is returned only when a row is found; an
            // unknown ID leaves through the exception below instead.
            MessageSet oMessageSet = new MessageSet();
            SqlParameter[] parm ={							   
                                   new SqlParameter("@MessageSetID",SqlDbType.Int)  
                               };
            parm[0].Value = MessageSetID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetMessageSet", parm);

            // An ID with no matching row ends the call with a bare Exception rather than a null
            // result; when several rows come back, only the first is used.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            else
            {
                oMessageSet.MessageSetID = MessageSetID;
                // The direct casts need the columns to hold exactly a string, and a byte (SQL
                // tinyint) for MessageType; a NULL Content, Memo or Icon arrives as DBNull and the
                // cast throws InvalidCastException.
                oMessageSet.Content = (string)dt.Rows[0]["Content"];
                oMessageSet.Memo = (string)dt.Rows[0]["Memo"];
                oMessageSet.Icon = (string)dt.Rows[0]["Icon"];
                oMessageSet.MessageType = (byte)dt.Rows[0]["MessageType"];
            }
            return oMessageSet;
        }

        /// <summary>
        /// 增加消息实例
        /// </summary>
        /// <param name="oMessageSet">消息实例数据</param>
        public void Add(ref MessageSet oMessageSet)
        {
            // @MessageSetID is not sent here; sp_AddMessageSet produces the key and returns it in
            // its result, which is read back into the ref argument below.
            SqlParameter[] parm ={
	                              
                                   new SqlParameter("@Content",SqlDbType.VarChar),
                                   new SqlParameter("@Memo",SqlDbType.VarChar),
                                   new SqlParameter("@Icon",SqlDbType.VarChar),
                                   new SqlParameter("@MessageType",SqlDbType.TinyInt)  
                               };
            parm[0].Value = oMessageSet.Content;
            parm[1].Value = oMessageSet.Memo;
            parm[2].Value = oMessageSet.Icon;
            parm[3].Value = oMessageSet.MessageType;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", parm);
            // Takes the new key from the first row's MessageSetID column; going through ToString
            // and Int32.Parse accepts an int or bigint column alike, e.g. a boxed 42 becomes "42"
            // and then 42. An empty result throws before the object is changed.
            oMessageSet.MessageSetID = Int32.Parse(dt.Rows[0]["MessageSetID"].ToString());
        }


        /// <summary>
        /// 把消息实例的属性保存到服务器上上
        /// </summary>
        /// <param name="oMessageSet">消息实例</param>
        public void Update(MessageSet oMessageSet)
        {
            // Every field including the key is sent, so the object should be fully loaded, for
            // example through MessageSet(id), before its changes are saved.
            SqlParameter[] parm ={
	                              		   new SqlParameter("@MessageSetID",SqlDbType.Int),
                                   new SqlParameter("@Content",SqlDbType.VarChar),
                                   new SqlParameter("@Memo",SqlDbType.VarChar),
                                   new SqlParameter("@Icon",SqlDbType.VarChar),
                                   new SqlParameter("@MessageType",SqlDbType.TinyInt)  
                               };
            parm[0].Value = oMessageSet.MessageSetID;
            parm[1].Value = oMessageSet.Content;
            parm[2].Value = oMessageSet.Memo;
            parm[3].Value = oMessageSet.Icon;
            parm[4].Value = oMessageSet.MessageType;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdMessageSet", parm);
        }

        /// <summary>
        /// 把消息实例从服务器上删除
        /// </summary>
        /// <param name="MessageSetID">消息实例编号</param>
        public void Delete(int MessageSetID)
        {
            SqlParameter[] parm ={
 							   new SqlParameter("@MessageSetID",SqlDbType.Int)  
                               };
            parm[0].Value = MessageSetID;
            SqlHelper oSqlHelper = new SqlHelper();
            // ExecuteNonQuery is used because nothing is read back, so an unknown ID is not
            // reported to the caller.
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelMessageSet", parm);
        }

        /// <summary>
        /// 取得消息模板
        /// </summary>
        /// <returns>消息实例</returns>
        public DataTable MessageSets()
        {
            DataTable oDataTable = null;
            SqlHelper oSqlHelper = new SqlHelper();
            oDataTable = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListMessageSet");
            return oDataTable;
        }

        /// <summary>
        /// 增加消息模板的属性
        /// </summary>
        /// <param name="oMessageSet">消息模板</param>
        public void AddMessageSet(ref MessageSet oMessageSet)
        {
            // Unlike Add, this also sends the caller's MessageSetID to sp_AddMessageSet and reads
            // nothing back, so the object's key stays as supplied despite the ref argument.
            SqlParameter[] parm ={
	                              		   new SqlParameter("@MessageSetID",SqlDbType.Int),
                                   new SqlParameter("@Content",SqlDbType.VarChar),
                                   new SqlParameter("@Memo",SqlDbType.VarChar),
                                   new SqlParameter("@Icon",SqlDbType.VarChar),
                                   new SqlParameter("@MessageType",SqlDbType.TinyInt)  
                               };
            parm[0].Value = oMessageSet.MessageSetID;
            parm[1].Value = oMessageSet.Content;
            parm[2].Value = oMessageSet.Memo;
            parm[3].Value = oMessageSet.Icon;
            parm[4].Value = oMessageSet.MessageType;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", parm);
        }
    }
}
