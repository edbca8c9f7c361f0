/*
 * Runs the database step of a web installer: it takes the database name from the site's
 * Web.config, tests the address and login the user enters against master, creates the database if
 * it is absent, and then runs setup scripts into it. Page_Load must run first on every request,
 * because it fills MainBaseConn, which the click handler uses instead of the disabled text box.
 * Scripts are split into batches at GO lines and each batch is sent separately. Main.sql runs only
 * when the WebItem table is missing, while the script named in each row of the module table in
 * Session["dtProg"] runs on every install. Each failure stores a message in Session["ErrMsg"] and
 * redirects to Default.aspx, which ends the request.
 */
using System;
using System.Web;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        protected TextBox txtSqlIP;
        protected TextBox txtDataBase;
        protected TextBox txtSqlUser;
        protected TextBox txtSqlPass;
        protected Button btnSend;

        /// <summary>
        /// Database name parsed from Web.config on every load, postbacks included; it is the
        /// catalog the install creates and fills.
        /// </summary>
        private string MainBaseConn;

        /// <summary>
        /// Used by DoCreatBase and ChkBase; DoInputSQL creates its own instance.
        /// </summary>
        SqlHelper oSqlHelper = new SqlHelper();

        /// <summary>
        /// Hides the inherited Profile with one typed as DefaultProfile; the cast throws
        /// InvalidCastException if the context holds another profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            /**处理操作权限**/
            if (Session["dtProg"] == null)
            {
                // Without the module table from an earlier step there is nothing to install, so
                // the step goes back to 3; Response.Redirect ends the request, so nothing below
                // runs.
                Session["InstallStep"] = 3;
                // The t value is the current time, so the URL differs on each redirect.
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
           

            /** 处理数据库连接配置信息 **/

            IOHelper ioconfig = new IOHelper();
            // Web.config is read from the site root, not from this control's folder.
            string ServerConfigName = Server.MapPath("/") + "Web.config";
            string MainBase = ioconfig.ReadText(ServerConfigName, "UTF-8");
            // Takes the text after the first "catalog=" in Web.config, up to the next semicolon.
            // For example, "Initial Catalog=FeedDb;User Id=sa" gives "FeedDb". The match is
            // case-insensitive.
            MainBaseConn = Regex.Match(MainBase, "(?<=catalog=)[^;]*", RegexOptions.IgnoreCase).Value;
            txtDataBase.Text = MainBaseConn;
            // The click handler reads MainBaseConn, not this box, so the name used always comes
            // from Web.config.
            txtDataBase.Enabled = false;
        }


        //执行安装
        protected void btnSend_Click(object sender, EventArgs e)
        {


            string SQLIP = txtSqlIP.Text;
            string SQLUser = txtSqlUser.Text;
            string SQLPass = txtSqlPass.Text;
            string SQLDataBase = MainBaseConn;
            bool isok = true;

            // The first connection targets master, since the target database may not exist yet.
            string connectionString = BuildConnString(SQLIP, "master", SQLPass, SQLUser);

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                try
                {
                    // Opening and closing at once only tests the address and login.
                    conn.Open();
                    conn.Close();
                    isok = true;
                }
                catch (Exception ex)
                {
                    // Response.Redirect ends the request, so after a failed test the code below
                    // does not run.
                    isok = false;
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    Response.Redirect("Default.aspx?t=" + DateTime.Now);
                }
            }

            if (isok)
            {

                // Created over the master connection; the connection string for the new database
                // is built only afterwards.
                DoCreatBase(connectionString, SQLDataBase); //创建数据库

                string DBConn = BuildConnString(SQLIP, SQLDataBase, SQLPass, SQLUser);

                bool IsNewInstall = true;
                // true means dbo.WebItem was not found, so the core script has not yet run.
                IsNewInstall = ChkBase(DBConn);//判断是不是第一次;

                DataTable Module = (DataTable)Session["dtProg"];

                if (IsNewInstall)
                {
                    // Runs before the module scripts and is skipped on a database that already has
                    // WebItem.
                    DoInputSQL(DBConn, "Main.sql"); //运行安装
                }

                foreach (DataRow dr in Module.Rows)
                {
                    // ProgFile names a file in the sqlscript folder; these scripts run on new and
                    // existing databases alike.
                    DoInputSQL(DBConn, "" + dr["ProgFile"].ToString());

                }
                // Saved for later steps; the step advances to 6 and any earlier error message is
                // cleared.
                Session["DBConn"] = DBConn;
                Session.Remove("ErrMsg");

                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }


        private static string BuildConnString(string DataSource, string Catalog, string Password, string UserId)
        {
            StringBuilder sb = new StringBuilder();
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "data source", DataSource);
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "initial catalog", Catalog);
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "password", Password);
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "persist security info", "True");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "user id", UserId);
            return sb.ToString();
        }

        private void DoCreatBase(string connectionString, string  DataBase)
        {
            //创建数据库
            string SqlString = "";
            // The name is escaped twice: ' becomes '' inside the N'...' lookup and ] becomes ]]
            // inside the brackets, so Feed'Db is looked up as N'Feed''Db'. Nothing is created if
            // the name already exists.
            SqlString = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + DataBase.Replace("'", "''") + "')  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, SqlString);
            }
            catch (Exception ex)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }


        }
        private bool ChkBase(string DBConn)
        {
            //通过某张表是否存在来判断程序是不是第一次安装
            bool FirstInstall = false;
            string SqlString = "";
            SqlString = "select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            // Any row means dbo.WebItem exists as a user table.
            if (oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, SqlString).Rows.Count > 0)
            {
                FirstInstall = false;
            }
            else
            {
                FirstInstall = true;
            }

            // An empty database returns true; one that already has dbo.WebItem returns false.
            return FirstInstall;

        }
        /// <summary>
        /// A batch ends only at a line that is exactly "GO". "go" or " GO" stays inside the batch,
        /// and empty lines are dropped. Text after the last GO forms a final batch.
        /// </summary>
        private ArrayList GetSqlList(string SqlScript)
        {
            // 以行为单位读取SQL脚本内容,并以'GO'行作为每段SQL语句结束符存放到一个数组并返回此数组的实例
            if (!File.Exists(SqlScript))
            {
                // The redirect ends the request before File.OpenText is reached.
                Session["ErrMsg"] = "抱歉，发生错误：" + "安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            // File.OpenText reads the script as UTF-8.
            StreamReader SQLReader = File.OpenText(SqlScript);
            ArrayList ret = new ArrayList();
            String retline = "";
            String SQLLine = "";
            while (SQLReader.Peek() > -1)
            {
                SQLLine = SQLReader.ReadLine();
                if (SQLLine == "")
                {
                    continue;
                }
                if (SQLLine != "GO")
                {
                    // Each kept line gets CRLF back, so a statement spread over lines stays
                    // intact.
                    retline += SQLLine;
                    retline += "\r\n";
                }
                else
                {
                    ret.Add(retline);
                    retline = "";
                }
            }
            // A tail of whitespace only, such as a last line of "  ", is not sent as a batch.
            if (retline.Trim() != "")
            {
                ret.Add(retline);
            }
            SQLReader.Close();
            return ret;
        }
        

 



        /// <summary>
        /// Example: a script with three GO-separated parts makes three ExecuteNonQuery calls in
        /// order; if the second fails, the error is stored and the redirect ends the request, so
        /// the third part and any later scripts are skipped.
        /// </summary>
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // The folder is install\sqlscript under the path segment returned by
            // SiteHelper.GetSiteBasic(7).
            string Path = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "\\install\\sqlscript\\");
            string SqlScript = Path + SqlFile;

            SqlHelper oSqlHelper = new SqlHelper();

            // 以行为单位读取SQL脚本内容,并以'GO'行作为每段SQL语句结束符存放到一个数组并返回此数组的实例
            ArrayList SQLList = GetSqlList(SqlScript);

            // 按上面'SQL脚本每段SQL语句结束符'的数组,逐条执行SQL语句
            foreach (string SQLItem in SQLList)
            {
                // 执行SQL语句
                try
                {
                    oSqlHelper.ExecuteNonQuery(DBConn, CommandType.Text, SQLItem);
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
