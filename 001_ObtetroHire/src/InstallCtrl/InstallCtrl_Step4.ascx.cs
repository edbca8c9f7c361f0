/*
 * Creates and fills the database during install. On load it requires the module table left by step
 * 3, then reads Web.config as text and shows the name after catalog= in a disabled box. On submit
 * it first checks that the given server and login can open master. It then creates the database if
 * absent, runs Main.sql only when the WebItem table is missing, and runs each module script in
 * dtProg row order. The resulting connection string goes to Session["DBConn"] and InstallStep
 * becomes 6. Any failure stores its message in Session["ErrMsg"] and redirects to Default.aspx.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.IO;
using System.Collections;
using Obtetro.Hire.App_Code;
using Obtetro.Hire.HelperCode;

#endregion

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        #region Fields

        /// <summary>
        /// Shared by DoCreatBase and ChkBase. DoInputSQL creates its own instance.
        /// </summary>
        private SqlHelper oSqlHelper = new SqlHelper();

        /// <summary>
        /// Reset on every load from Web.config, so it is set again before the click handler runs on
        /// postback.
        /// </summary>
        private string MainBaseConn;

        protected TextBox txtSqlIP;
        protected TextBox txtDataBase;
        protected TextBox txtSqlUser;
        protected TextBox txtSqlPass;
        protected Button btnSend;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {            

            // The redirect ends the request, so nothing below runs without the module table.
            if (Session["dtProg"] == null)
            {
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }

            IOHelper oIOHelper = new IOHelper();
            string ConFilePath = Server.MapPath("/") + "Web.config";
            String Configstr = oIOHelper.ReadText(ConFilePath, "UTF-8");
            // The lookbehind takes the text after the first lowercase catalog= up to the next
            // semicolon. For example, initial catalog=HireDb;user id=x gives HireDb. The match is
            // case-sensitive.
            this.MainBaseConn = Regex.Match(Configstr, "(?<=catalog=)[^;]*").Value;
            this.txtDataBase.Text = MainBaseConn;
            this.txtDataBase.Enabled = false;

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            string SQLServerIP = this.txtSqlIP.Text;
            string SQLUser = this.txtSqlUser.Text;
            string SQLPass = this.txtSqlPass.Text;
            string DataBase = MainBaseConn;

            bool CanCon = true;

            SqlConnectionStringBuilder masterBuilder = new SqlConnectionStringBuilder();
            masterBuilder.DataSource = SQLServerIP;
            // The first connection targets master, because the target database may not exist yet.
            masterBuilder.InitialCatalog = "master";
            masterBuilder.Password = SQLPass;
            masterBuilder.PersistSecurityInfo = true;
            masterBuilder.UserID = SQLUser;
            string connectionString = masterBuilder.ConnectionString;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    // Opening and closing the connection proves that the server, login and
                    // password work before anything is changed.
                    connection.Open();
                    connection.Close();
                    CanCon = true;
                }
                catch (Exception ex)
                {
                    CanCon = false;
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now);
                }
            }

            if (CanCon)
            {
                // Runs against master and redirects by itself on failure.
                DoCreatBase(connectionString, DataBase);

                SqlConnectionStringBuilder dbBuilder = new SqlConnectionStringBuilder();
                dbBuilder.DataSource = SQLServerIP;
                dbBuilder.InitialCatalog = DataBase;
                dbBuilder.Password = SQLPass;
                dbBuilder.PersistSecurityInfo = true;
                dbBuilder.UserID = SQLUser;
                string DBConn = dbBuilder.ConnectionString;

                bool NeedInput = true;
                // ChkBase returns true when WebItem is absent. An existing database therefore
                // skips Main.sql but still gets every module script.
                NeedInput = ChkBase(DBConn);
                DataTable dtProg = (DataTable)Session["dtProg"];

                if (NeedInput)
                {
                    
                    DoInputSQL(DBConn, "Main.sql");   
                }
                // Scripts run in the row order of the step 3 table, which follows setup.xml.
                for (int i = 0; i < dtProg.Rows.Count; i++)
                {
                    DoInputSQL(DBConn, dtProg.Rows[i]["ProgFile"].ToString());
                }

                //完成--跳转到完成
                Session["DBConn"] = DBConn;
                // Step 6 reads DBConn from the session and acts only when InstallStep is 6.
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="connectionString">数据库链接</param>
        /// <param name="DataBase">数据库名</param>
        private void DoCreatBase(string connectionString, string DataBase)
        {
            string sql = "";
            // Doubling ' inside the N'' literal and ] inside the bracketed name keeps the database
            // name intact. For example, a]b becomes [a]]b].
            sql = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + DataBase.Replace("'", "''") + "')  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, System.Data.CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        /// <summary>
        /// 验证数据库里面有没有数据
        /// </summary>
        /// <param name="DBConn">数据库链接</param>
        /// <returns>数据库里面有没有数据的Boolen</returns>
        private bool ChkBase(string DBConn)
        {
            bool NeedCreat = false;
            //这里用Web Item这个表来验证

            string sql = "";
            // object_id and OBJECTPROPERTY together check that dbo.WebItem exists as a user table.
            sql = "select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            if (oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, sql).Rows.Count > 0)
            {
                NeedCreat = false;
            }
            else
            {
                NeedCreat = true;
            }

            return NeedCreat;
        }

        /// <summary>
        /// 将Sql文件分解为Sql语句
        /// </summary>
        /// <param name="SqlScript">SQL脚本路径</param>
        /// <returns>SQL脚本语句数组</returns>
        private ArrayList GetSqlList(string SqlScript)
        {
            // A missing file stores the error and redirects, which ends the request before
            // OpenText is reached.
            bool flag = File.Exists(SqlScript);                 //文件是否存在
            if (!flag)
            {
                Session["ErrMsg"] = "抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }

            StreamReader SqlReader = File.OpenText(SqlScript);  //读取Sql文件

            ArrayList SqlScriptList = new ArrayList();          //sql脚本,一个元素是一个完整的sql语句
            string SqlPart = "";                                //sql脚本的一个片断
            String textLine = "";                               //Sql脚本中的一行字符串
            // GO is a client-side batch separator that the server rejects, so batches split on
            // lines that are exactly "GO", with case and spaces counting. Blank lines are dropped,
            // and text after the last GO forms a final batch. "A\r\nGO\r\nB\r\nGO" gives two batches.
            while (SqlReader.Peek() > -1)
            {
                textLine = SqlReader.ReadLine();                //读取一行
                // Only a line with no characters counts as blank. A line of spaces is kept in the
                // batch.
                if (textLine == "")
                {                                               //如果是空串(换行符)则执行下一次循环
                    continue;
                }

                if (textLine != "GO")
                {
                    SqlPart += textLine;
                    SqlPart += "\r\n";
                }
                else
                {
                    //组成完整的sql语句(可直接执行)
                    SqlScriptList.Add(SqlPart);
                    // Two GO lines in a row add an empty batch to the list.
                    SqlPart = "";
                }
            }
            // Whitespace-only text after the last GO is not kept.
            if (SqlPart.Trim() != "")
            {
                SqlScriptList.Add(SqlPart);
            }
            SqlReader.Close();          //关闭SqlReader

            return SqlScriptList;
        }

        /// <summary>
        /// 执行Sql脚本
        /// </summary>
        /// <param name="DBConn">连接字符串</param>
        /// <param name="SqlFile">SQL脚本路径</param>
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // Example: SitePath Setup and file Main.sql give the mapped /Setup/install/sqlscript/
            // folder followed by Main.sql.
            string InstallPath = Server.MapPath(("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\install\\sqlscript\\"));
            string SqlScript = InstallPath + SqlFile;

            SqlHelper oSqlHelper = new SqlHelper();
            ArrayList SqlScriptList = GetSqlList(SqlScript);

            //执行Sql脚本
            foreach (string SqlLine in SqlScriptList)
            {
                try
                {
                    // Batches run in file order, each as its own command. The first failure stops
                    // the rest by redirecting.
                    oSqlHelper.ExecuteNonQuery(DBConn, System.Data.CommandType.Text, SqlLine.ToString());
                }
                catch (Exception ex)
                {
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now);
                }
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
