/*
 * Reads and writes MessageSet records through stored procedures on the database named by the
 * MainBaseConn connection string. Every method builds its own SqlParameter array, creates a new
 * SqlHelper and runs one procedure, so the class keeps no state and its calls need no particular
 * order. The single-record read maps the first returned row onto a new MessageSet, and the add
 * methods send the object's fields. The list method returns the raw DataTable for the caller to
 * bind or inspect.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;

namespace Obtetro.News.SysCode
{
    /// <summary>
    /// MessageSetCollection 模版集合
    /// </summary>
    //  sp_GetMessageSet  sp_AddMessageSet  sp_UpdMessageSet  sp_DelMessageSet  sp_ListMessageSet
    public class MessageSetCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageSetCollection()
        {
        }
        /// <summary>
        /// 取得对象
        /// </summary>
        public MessageSet MessageSet(int MessageSetID)
        {
            MessageSet iMessageSet = new MessageSet();
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@MessageSetID", SqlDbType.Int);
            sps[0].Value = MessageSetID;
            SqlHelper iSH = new SqlHelper();
            // If MainBaseConn is absent from configuration, the indexer returns null and reading
            // ConnectionString throws NullReferenceException before any query runs; the same holds
            // for every method here.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetMessageSet", sps);
            if (iDT.Rows.Count == 0)
            {
                // When no row matches, a bare Exception with no message is thrown, so callers
                // looking up IDs that may not exist must catch it.
                throw new Exception();
            }
            iMessageSet.MessageSetID = MessageSetID;
            // These direct casts need the column types to match exactly. A DBNull in Content, Memo
            // or Icon throws InvalidCastException, and MessageType must come back as a tinyint so
            // that it unboxes to byte.
            iMessageSet.Content = (string)iDT.Rows[0]["Content"];
            iMessageSet.Memo = (string)iDT.Rows[0]["Memo"];
            iMessageSet.Icon = (string)iDT.Rows[0]["Icon"];
            iMessageSet.MessageType = (byte)iDT.Rows[0]["MessageType"];

            return iMessageSet;
        }
        /// <summary>
        /// 添加对象
        /// </summary>
        public void Add(ref MessageSet oMessageSet)
        {
            SqlParameter[] sps = new SqlParameter[4];
            sps[0] = new SqlParameter("@Content", SqlDbType.VarChar);
            sps[0].Value = oMessageSet.Content;
            sps[1] = new SqlParameter("@Memo", SqlDbType.VarChar);
            sps[1].Value = oMessageSet.Memo;
            sps[2] = new SqlParameter("@Icon", SqlDbType.VarChar);
            sps[2].Value = oMessageSet.Icon;
            sps[3] = new SqlParameter("@MessageType", SqlDbType.TinyInt);
            sps[3].Value = oMessageSet.MessageType;
            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", sps);
            // The new ID is read from the first row of the procedure's result. Converting through
            // ToString and int.Parse accepts any integer column type, but an empty result throws
            // IndexOutOfRangeException. The passed object receives the ID, so the caller sees it
            // after the call.
            oMessageSet.MessageSetID = int.Parse(iDT.Rows[0]["MessageSetID"].ToString());
        }
        /// <summary>
        /// 更新对象
        /// </summary>
        public void Update(MessageSet oMessageSet)
        {
            SqlParameter[] sps = new SqlParameter[5];
            sps[0] = new SqlParameter("@MessageSetID", SqlDbType.Int);
            sps[0].Value = oMessageSet.MessageSetID;
            sps[1] = new SqlParameter("@Content", SqlDbType.VarChar);
            sps[1].Value = oMessageSet.Content;
            sps[2] = new SqlParameter("@Memo", SqlDbType.VarChar);
            sps[2].Value = oMessageSet.Memo;
            sps[3] = new SqlParameter("@Icon", SqlDbType.VarChar);
            sps[3].Value = oMessageSet.Icon;
            sps[4] = new SqlParameter("@MessageType", SqlDbType.TinyInt);
            sps[4].Value = oMessageSet.MessageType;

            SqlHelper iSH = new SqlHelper();
            // The returned table is not read; the call runs only for its effect on the database.
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdMessageSet", sps);
        }
        /// <summary>
        /// 删除对象
        /// </summary>
        public void Delete(int MessageSetID)
        {
            SqlParameter[] sps = new SqlParameter[1];
            sps[0] = new SqlParameter("@MessageSetID", SqlDbType.Int);
            sps[0].Value = MessageSetID;

            SqlHelper iSH = new SqlHelper();
            // This runs through ExecuteNonQuery, so any result rows or affected-row count from the
            // procedure are not inspected.
            iSH.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelMessageSet", sps);
        }
        /// <summary>
        /// 取得对象
        /// </summary>
        public DataTable MessageSets()
        {
            DataTable iDT = null;
            SqlHelper iSH = new SqlHelper();
            // This uses the overload without a parameter array, so the procedure is called with no
            // arguments.
            iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListMessageSet");

            return iDT;
        }
        /// <summary>
        /// 事务处理添加
        /// </summary>
        public void AddMessageSet(ref MessageSet oMessageSet)
        {
            // This sends @MessageSetID along with the four fields Add sends, to the same
            // sp_AddMessageSet procedure. The result table is not read, so oMessageSet keeps
            // whatever MessageSetID the caller set.
            SqlParameter[] sps = new SqlParameter[5];
            sps[0] = new SqlParameter("@MessageSetID", SqlDbType.Int);
            sps[0].Value = oMessageSet.MessageSetID;
            sps[1] = new SqlParameter("@Content", SqlDbType.VarChar);
            sps[1].Value = oMessageSet.Content;
            sps[2] = new SqlParameter("@Memo", SqlDbType.VarChar);
            sps[2].Value = oMessageSet.Memo;
            sps[3] = new SqlParameter("@Icon", SqlDbType.VarChar);
            sps[3].Value = oMessageSet.Icon;
            sps[4] = new SqlParameter("@MessageType", SqlDbType.TinyInt);
            sps[4].Value = oMessageSet.MessageType;

            SqlHelper iSH = new SqlHelper();
            DataTable iDT = iSH.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddMessageSet", sps);
        }
    }
}
