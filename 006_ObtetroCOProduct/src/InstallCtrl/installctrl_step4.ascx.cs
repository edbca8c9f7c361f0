/*
 * Install step 4: takes the SQL Server host and login from the form, reads the database name from
 * Web.config, and sets up the schema. The button first opens a test connection to master. It then
 * creates the database if absent, runs Main.sql only when the WebItem table is missing, and runs
 * the module script of each row in Session["dtProg"]. Any SQL error stores a message in
 * Session["ErrMsg"] and redirects, which ends the request. On success the connection string goes
 * to Session["DBConn"].
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.InstallCtrl
{
    public class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        #region ControlStatement
        protected TextBox txtSqlIP;
        protected TextBox txtDataBase;
        protected TextBox txtSqlUser;
        protected TextBox txtSqlPass;
        protected Button btnSend;
        private SqlHelper oSqlHelper = new SqlHelper();
        #endregion

        #region ParameterStatement
        /// <summary>
        /// Database name read from Web.config by Page_Load on every request, including the button
        /// postback, and used as the target catalog.
        /// </summary>
        string MainBaseConn;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without step 3's module table the user goes back to step 3; Redirect ends the
            // request here.
            if (Session["dtProg"] == null)
            {
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }

            IOHelper oIOHelper = new IOHelper();//io类
            string Web_Conn = Server.MapPath("/") + "Web.config";
            //读取文件
            string ProgStr = oIOHelper.ReadText(Web_Conn, "UTF-8");
            // Takes the text after the first lowercase "catalog=" up to the next ';'. For example,
            // "initial catalog=Shop;" gives "Shop"; with no match, Value is an empty string.
            MainBaseConn = System.Text.RegularExpressions.Regex.Match(ProgStr, @"(?<=catalog=)[^;]*").Value;
            this.txtDataBase.Text = MainBaseConn;
            // The box only displays the name; btnSend_Click reads MainBaseConn, not this box.
            this.txtDataBase.Enabled = false;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            string strSqlHost, strSqlUser, strSqlPwd, strSqlDb;
            bool blnSqlConn = true;

            strSqlHost = txtSqlIP.Text;
            strSqlUser = txtSqlUser.Text;
            strSqlPwd = txtSqlPass.Text;
            strSqlDb = MainBaseConn;

            // The target database may not exist yet, so the credentials are tested against master,
            // and the same string is then used to create it.
            string ConStr = BuildConnStr(strSqlHost, "master", strSqlPwd, strSqlUser);
            SqlConnection MyConn = new SqlConnection(ConStr);
            try
            {
                MyConn.Open();
                MyConn.Close();
                blnSqlConn = true;
            }
            catch (Exception e1)
            {
                blnSqlConn = false;
                Session["ErrMsg"] = "抱歉，发生错误：" + e1.Message;
                // Redirect ends the request, so no install step below runs after a failed login;
                // the finally block still disposes the connection.
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            finally
            {
                if (MyConn != null) ((IDisposable)MyConn).Dispose();
            }
            if (blnSqlConn == true)
            {
                //创建数据库
                DoCreatBase(ConStr, strSqlDb);
                string ConStr2 = BuildConnStr(strSqlHost, strSqlDb, strSqlPwd, strSqlUser);
                bool blnBase = true;
                // True means dbo.WebItem is absent, so Main.sql runs only on a database not yet
                // set up, while the module scripts run every time.
                blnBase = this.ChkBase(ConStr2);//判断是否已经安装
                DataTable dtProg = (DataTable)Session["dtProg"];
                if (blnBase == true)
                {
                    //安装主体数据库
                    DoInputSQL(ConStr2, "Main.sql");
                }
                //安装模块
                for (int i = 0; i < dtProg.Rows.Count; i++)
                {
                    // A DBNull ProgFile becomes an empty string, so the path is the script folder
                    // itself; File.Exists rejects it and the missing-file redirect follows.
                    DoInputSQL(ConStr2, dtProg.Rows[i]["ProgFile"].ToString());
                }
                // Reached only when every script ran, since each failure redirects; the step
                // number then goes from 4 straight to 6.
                Session["DBConn"] = ConStr2;
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }

        /// <summary>
        /// AppendKeyValuePair quotes or escapes each value as needed, so a ';' or '=' typed into a
        /// field stays inside that value instead of adding a key. Null arguments become empty
        /// values.
        /// </summary>
        private static string BuildConnStr(string host, string db, string pwd, string user)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "data source", host ?? "");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "initial catalog", db ?? "");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "password", pwd ?? "");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "persist security info", "True");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "user id", user ?? "");
            return sb.ToString();
        }

        //创建数据库
        private void DoCreatBase(string connectionString, string DataBase)
        {
            string SQL = "";
            // SafeName doubles single quotes for the N'...' literal, and QuotedName doubles ']'
            // inside brackets. For example, a]b'c gives N'a]b''c' and [a]]b'c].
            string SafeName = (DataBase ?? "").Replace("'", "''");
            string QuotedName = "[" + (DataBase ?? "").Replace("]", "]]") + "]";
            // Sent as one batch that switches to master and creates the database only when no row
            // in sysdatabases has that name.
            SQL = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + SafeName + "')" + "  CREATE DATABASE " + QuotedName;
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, SQL);
            }
            catch (Exception e1)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + e1.Message;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }

        //判断数据库是否空
        private bool ChkBase(string DBConn)
        {
            bool blnReturn = false;
            DataTable dtCheck;
            string SQL = "";
            // Matches dbo.WebItem only as a user table; ChkBase returns true, meaning the main
            // install is needed, when no row comes back.
            SQL = "select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            dtCheck = oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, SQL);
            if (dtCheck.Rows.Count > 0)
            {
                blnReturn = false;
            }
            else
            {
                blnReturn = true;
            }
            return blnReturn;
        }

        //返回文件里面的语句
        private ArrayList GetSqlList(string SqlScript)
        {
            // Splits a script into batches on lines that are exactly "GO". Blank lines are dropped
            // and every kept line gets "\r\n". Text after the last GO forms a final batch, and "go" or
            // " GO" stay inside the batch.
            if (System.IO.File.Exists(SqlScript) == false)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + "安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            System.IO.StreamReader sr = System.IO.File.OpenText(SqlScript);
            ArrayList arraySQL = new ArrayList();
            string line = "";
            string SqlCode = "";
            // Peek returns -1 at the end of the stream. For example, the lines A, GO, (blank), B
            // give the batches "A\r\n" and "B\r\n".
            while (sr.Peek() > -1)
            {
                line = sr.ReadLine();
                if (line == "")
                {
                    continue;
                }
                if (line != "GO")
                {
                    SqlCode += line;
                    SqlCode += "\r\n";
                }
                else
                {
                    // Two GO lines in a row add an empty batch.
                    arraySQL.Add(SqlCode);
                    SqlCode = "";
                }
            }
            if (SqlCode.Trim() != "")
            {
                arraySQL.Add(SqlCode);
            }
            sr.Close();
            return arraySQL;
        }

        //安装数据(文件)
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // The scripts sit under the site's install\sqlscript folder, and SqlFile is appended
            // as given.
            string strSavePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "\\install\\sqlscript\\");
            string execpath = strSavePath + SqlFile;
            SqlHelper msSQLDb = new SqlHelper();
            ArrayList sqlList = GetSqlList(execpath);
            // Batches run one at a time. The first failing batch redirects and ends the request,
            // so later batches never run.
            foreach (string temp in sqlList)
            {
                try
                {
                    msSQLDb.ExecuteNonQuery(DBConn, CommandType.Text, temp);
                }
                catch (Exception e1)
                {
                    Session["ErrMsg"] = "抱歉，发生错误：" + e1.Message;
                    Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
                }
            }
        }

}
}
