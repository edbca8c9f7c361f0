/*
 * Runs the database step of the install wizard from the posted server, database, user and password
 * fields. It first proves the credentials by opening a connection to the master catalog. It then
 * creates the database if it is absent and recreates the killspid procedure. Main.sql runs only
 * when the database has no WebItem table, and every program script listed in Session["dtProg"]
 * runs after it. Any error is stored in Session["ErrMsg"] and redirects to Default.aspx, which
 * ends the request. Success stores the connection string in session and advances InstallStep to 5.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using Obtetro.Main.HelperCode;
namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        protected TextBox txtSqlIP;
        protected TextBox txtDataBase;
        protected TextBox txtSqlUser;
        protected TextBox txtSqlPass;
        protected Button btnSend;
        private SqlHelper oSqlHelper = new SqlHelper();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the program table chosen in the previous step this step cannot run, so the
            // wizard is sent back to step 3.
            if (Session["dtProg"] == null)
            {
                Session["InstallStep"] = 3;
                Response.Redirect("/Main/MiniDefault.aspx");
            }
        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            string SqlIP = txtSqlIP.Text;
            string SqlUser = txtSqlUser.Text;
            string SqlPass = txtSqlPass.Text;
            string DataBase = txtDataBase.Text;

            bool IsGo = true;
            //创建数据库
            string connectionString = "data source=" + SqlIP + ";initial catalog=master;password=" + SqlPass + ";persist security info=True;user id=" + SqlUser + "";
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                try
                {
                    myConnection.Open();
                    myConnection.Close();
                    IsGo = true;
                }
                catch (Exception exc)
                {
                    IsGo = false;
                    Session["ErrMsg"] = "抱歉，发生错误：" + exc.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
                }
            }
            if (IsGo)
            {
                // The database is created first because the connection string built next names it
                // as the catalog, and that connection can only open once the database exists.
                DoCreatBase(connectionString, DataBase);

                connectionString = "data source=" + SqlIP + ";initial catalog=" + DataBase + ";password=" + SqlPass + ";persist security info=True;user id=" + SqlUser + "";
                bool IsInput=true;
                // On a database that already has WebItem, the base script is skipped, but every
                // program script still runs.
                IsInput = ChkBase(connectionString);
                DataTable dtProg;
                dtProg = (DataTable)Session["dtProg"];
                if (IsInput)
                {
                    DoInputSQL(connectionString,  "Main.sql");
                }

                // Each dtProg row names a script file in the sqlscript folder, and the files run
                // in table order.
                for (int i = 0; i < dtProg.Rows.Count; i++)
                {
                    DoInputSQL(connectionString, dtProg.Rows[i]["ProgFile"].ToString());
                }
                

                Session["DBConn"] = connectionString;
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 5;
                Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
            }


        }
        private void DoCreatBase(string connectionString, string DataBase)
        {
            string strSql = "";
            // Single quotes are doubled for the N'...' literal and closing brackets are doubled
            // for the [...] identifier, so the name a]b becomes [a]]b].
            strSql = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + DataBase.Replace("'", "''") + "') " +
                      " CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, strSql);
            }
            catch (Exception e)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + e.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
            }
            // Any existing killspid is dropped first, because CREATE PROCEDURE fails when the name
            // is already taken.
            strSql = "Use Master if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \r\n" +
                "drop procedure [dbo].[killspid] \r\n" ;
                          try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, strSql);
            }
            catch (Exception e)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + e.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
            }
            // The procedure takes a database name, opens a cursor over the sysprocesses rows
            // attached to that database and issues KILL for each spid.
            strSql="CREATE PROCEDURE killspid \r\n" +
            "(@dbname varchar(20)) \r\n" +
            "as \r\n" +
            "begin \r\n" +
            "declare @sql nvarchar(500) \r\n" +
            "declare @spid int \r\n" +
            "set @sql='declare getspid cursor for \r\n" +
            "select spid from sysprocesses where dbid=db_id('''+@dbname+''')' \r\n" +
            "exec (@sql) \r\n" +
            "open getspid \r\n" +
            "fetch next from getspid into @spid \r\n" +
            "while @@fetch_status<>-1 \r\n" +
            "begin \r\n" +
            "exec('kill '+@spid) \r\n" +
            "fetch next from getspid into @spid \r\n" +
            "end \r\n" +
            "close getspid \r\n" +
            "deallocate getspid \r\n" +
            "end";

            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, strSql);
            }
            catch (Exception e)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + e.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
            }
        }
        private bool ChkBase(string DBConn)
        {
            bool valid=false;
            string strSql = "";
            // Returns true when no WebItem user table exists, meaning the base script still has to
            // be run.
            strSql="select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            if (oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, strSql).Rows.Count>0)
            {
                valid = false;
            }
            else
            {
                valid = true;
            }
            return valid;
        }

        /// <summary>
        /// Splits a script into batches at lines that are exactly "GO", with matching case and no
        /// spaces, because GO separates batches in client tools and is not T-SQL. Blank lines are
        /// dropped, and every other line keeps a CRLF. For example, the lines "A", "GO", "", "B"
        /// give the batches "A\r\n" and "B\r\n". The last batch is added after the loop only
        /// because it is not blank.
        /// </summary>
        private ArrayList GetSqlList(string SqlScript)
        {
            // A missing file redirects with an error message, which ends the request before the
            // file is opened.
            if (!File.Exists(SqlScript))
            {
                Session["ErrMsg"] = "抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
            }
            StreamReader SRead = File.OpenText(SqlScript);

            ArrayList SqlList = new ArrayList();
            string str="";
            string _str;

            while (SRead.Peek() > -1)
            {
                _str = SRead.ReadLine();
                if (_str == "")
                {
                }
                else if (_str == "GO")
                {
                    SqlList.Add(str);
                    str = "";
                }
                else
                {
                    str += _str;
                    str += "\r\n";
                }
            }
            if (str.Trim() != "")
            {
                SqlList.Add(str);
            }
            SRead.Close();
            return SqlList;
        }
        /// <summary>
        /// Each batch is executed on its own. The first batch that fails redirects with its
        /// message, so later batches and later scripts do not run.
        /// </summary>
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            //读入Sql文件
            String path = Server.MapPath("/Main\\install\\sqlscript\\");
            string DefFile = path + SqlFile;
            SqlHelper hlp = new SqlHelper();
            ArrayList SqlList = GetSqlList(DefFile);
            foreach (string str in SqlList)
            {
                try
                {
                    hlp.ExecuteNonQuery(DBConn, System.Data.CommandType.Text, str);
                }
                catch (Exception e)
                {
                    Session["ErrMsg"] = "抱歉，发生错误：" + e.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now + "");
                }
            }
        }
    }
}
