/*
 * Creates the site database and loads its schema during installation. The database name comes from
 * Web.config and is shown read-only. On submit, the login is tested against master and the
 * database is created if absent. Main.sql runs only when dbo.WebItem is missing, then every script
 * named in the session's dtProg table runs. Any failure stores ErrMsg and redirects, which ends
 * the request, so no later step runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        protected TextBox txtSqlIP;
        protected TextBox txtDataBase;
        protected TextBox txtSqlUser;
        protected TextBox txtSqlPass;
        protected Button btnSend;

        SqlHelper oSqlHelper = new SqlHelper();
        /// <summary>
        /// Set in Page_Load, which also runs on the postback before btnSend_Click, so the click
        /// handler sees the name read from Web.config.
        /// </summary>
        string MainBaseConn;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the program table from Step3 there are no scripts to run, so the session is
            // sent back one step.
            if (Session["dtProg"] == null)
            {
                Session["InstallStep"] = RStep.Step3;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }

            IOHelper oIO = new IOHelper();
            string filePath = (Server.MapPath("/") + "Web.config");
            string WebConfig = oIO.ReadText(filePath, "UTF-8");
            // The lookbehind takes the text after the first case-sensitive catalog= up to the next
            // semicolon: "initial catalog=HelpDb;user id=x" yields HelpDb.
            MainBaseConn = Regex.Match(WebConfig, "(?<=catalog=)[^;]*").Value;
            txtDataBase.Text = MainBaseConn;
            txtDataBase.Enabled = false;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            string SqlIP = txtSqlIP.Text;
            string SqlUser = txtSqlUser.Text;
            string SqlPass = txtSqlPass.Text;
            string DataBase = MainBaseConn;
            bool ResultFlag = true;

            // This first connection targets master, because the application database may not exist
            // yet.
            string connectionString = "data source=" + SqlIP + ";initial catalog=master;password=" + SqlPass + ";persist security info=True;user id=" + SqlUser + "";
            SqlConnection cn = new SqlConnection(connectionString);
            try
            {
                // Opening and closing only tests the server, login and password. A failure
                // redirects from the catch block, which ends the request before the code below
                // runs.
                cn.Open();
                cn.Close();
                ResultFlag = true;
            }
            catch (Exception ex)
            {
                ResultFlag = false;
                Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            finally
            {
                if (cn != null) cn.Dispose();
            }

            if (ResultFlag == true)
            {
                DoCreatBase(connectionString, DataBase);
                string DBConn = "data source=" + SqlIP + ";initial catalog=" + DataBase + ";password=" + SqlPass + ";persist security info=True;user id=" + SqlUser + "";
                bool flag = true;
                flag = ChkBase(DBConn);
                DataTable dtProg = (DataTable)Session["dtProg"];
                // ChkBase returns true only for a database without dbo.WebItem. Main.sql therefore
                // runs on a fresh database and is skipped when the table already exists, while the
                // per-program scripts always run.
                if (flag == true)
                {
                    DoInputSQL(DBConn, "Main.sql");
                }
                for (int i = 0; i < dtProg.Rows.Count; i++)
                {
                    DoInputSQL(DBConn, dtProg.Rows[i]["ProgFile"].ToString());
                }

                Session["DBConn"] = DBConn;

                Session.Remove("ErrMsg");
                Session["InstallStep"] = RStep.Step6;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);

            }
        }

        private void DoCreatBase(string connectionString, string DataBase)
        {
            string SqlScript = "";
            // Quotes are doubled for the string literal and closing brackets for the bracketed
            // name. A name O'Neil]x becomes N'O''Neil]x' in the existence check and [O'Neil]]x] in
            // CREATE DATABASE.
            SqlScript = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + DataBase.Replace("'", "''") + "')  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, SqlScript);
            }
            catch (Exception ex)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        private bool ChkBase(string DBConn)
        {

            bool flag = false;

            string SqlScript = "";
            SqlScript = "select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            if (oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, SqlScript).Rows.Count > 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        private ArrayList GetSqlList(string SqlScript)
        {
            if (!File.Exists(SqlScript))
            {
                Session["ErrMsg"] = "抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            StreamReader sr = File.OpenText(SqlScript);
            ArrayList SqlList = new ArrayList();
            String s = "";
            String Sqlsg = "";
            // Lines are gathered into batches split at lines that are exactly GO; blank lines are
            // dropped and each kept line ends with CRLF. For the lines CREATE TABLE A(x int), GO,
            // INSERT A VALUES(1) the result is two batches. The second is added after the loop
            // because no GO follows it.
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine();
                if (s == "")
                {
                    continue;
                }
                if (s != "GO")
                {
                    Sqlsg += s;
                    Sqlsg += "\r\n";
                }
                else
                {
                    SqlList.Add(Sqlsg);
                    Sqlsg = "";
                }
            }
            if (Sqlsg.Trim() != "")
            {
                SqlList.Add(Sqlsg);
            }
            sr.Close();
            return SqlList;
        }
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // Script files are read from /<site web name>/install/sqlscript/ under the web root,
            // with SqlFile appended as given.
            string SqlPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "\\install\\sqlscript\\");
            string SqlScript = SqlPath + SqlFile;
            SqlHelper oSqlHelper = new SqlHelper();
            ArrayList SqlList = GetSqlList(SqlScript);
            // Batches run one by one on the application database. The first failing batch
            // redirects and ends the request, so later batches and files never run, while earlier
            // batches stay applied.
            foreach (string strsql in SqlList)
            {
                try
                {
                    oSqlHelper.ExecuteNonQuery(DBConn, CommandType.Text, strsql);
                }
                catch (Exception ex)
                {
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now);
                }
            }
        }
    }
}
