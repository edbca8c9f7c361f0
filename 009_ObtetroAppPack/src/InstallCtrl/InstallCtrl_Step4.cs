/*
 * Handles the database step. On load it reads the catalog name out of the root Web.config and
 * shows it read-only. The button tests the entered SQL Server login against master, creates that
 * database if absent, and runs install scripts from the app's install\sqlscript folder. Main.sql
 * runs only when ChkBase reports the WebItem table missing, then one file runs per row of the
 * session DataTable dtProg, in row order. On success the final connection string becomes
 * Session["DBConn"] and InstallStep jumps to 6; any failure stores ErrMsg and redirects.
 */
namespace Obtetro.AppPack.InstallCtrl
{
    using System;
    using Obtetro.AppPack.HelperCode;
    using System.Web.UI;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Text.RegularExpressions;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        
        protected System.Web.UI.WebControls.TextBox txtSqlIP;
        
        protected System.Web.UI.WebControls.TextBox txtDataBase;
        
        protected System.Web.UI.WebControls.TextBox txtSqlUser;
        
        protected System.Web.UI.WebControls.TextBox txtSqlPass;
        
        protected System.Web.UI.WebControls.Button btnSend;
        
        /// <summary>
        /// Shared by DoCreatBase and ChkBase; DoInputSQL creates its own instance.
        /// </summary>
        private SqlHelper oSqlHelper = new SqlHelper();
        
        /// <summary>
        /// Holds the database name rather than a connection string. Page_Load runs before the click
        /// handler on postback, so it is set before btnSend_Click reads it.
        /// </summary>
        private string MainBaseConn;
        
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without the dtProg list in session, the wizard is sent back to step 3.
            if (Session["dtProg"] == null)
            {
                Session["InstallStep"] = 3;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            IOHelper oIOHelp = new IOHelper();
            string FileName = Server.MapPath("/") + "Web.config";
            string Cont = oIOHelp.ReadText(FileName, "UTF-8");
            // The lookbehind takes the text after the first "catalog=" up to the next semicolon,
            // e.g. "initial catalog=Shop;" yields "Shop". Matching is case-sensitive, and no match
            // yields an empty string.
            MainBaseConn = System.Text.RegularExpressions.Regex.Match(Cont, "(?<=catalog=)[^;]*").Value;
            txtDataBase.Text = MainBaseConn;
            txtDataBase.Enabled = false;
        }
        
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            string SqlIP = txtSqlIP.Text;
            string SqlUser = txtSqlUser.Text;
            string SqlPass = txtSqlPass.Text;
            string DataBase = MainBaseConn;
            bool isConnect = true;
            // The first connection targets master because the target database may not exist yet;
            // the same builder is later switched to that database.
            System.Data.SqlClient.SqlConnectionStringBuilder oConnBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            oConnBuilder.DataSource = SqlIP;
            oConnBuilder.InitialCatalog = "master";
            oConnBuilder.Password = SqlPass;
            oConnBuilder.PersistSecurityInfo = true;
            oConnBuilder.UserID = SqlUser;
            string DBConn = oConnBuilder.ConnectionString;
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(DBConn))
            {
                // Opening and closing proves the server, user and password; a failure redirects
                // with the exception message.
                try
                {
                    con.Open();
                    con.Close();
                    isConnect = true;
                }
                catch (Exception oErr)
                {
                    isConnect = false;
                    Session["ErrMsg"] = "抱歉，发生错误：" + oErr.Message;
                    Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
                }
            }
            if (isConnect)
            {
                // The database must exist before the connection string is switched to it and the
                // scripts run.
                DoCreatBase(DBConn, DataBase);
                oConnBuilder.InitialCatalog = DataBase;
                DBConn = oConnBuilder.ConnectionString;
                bool isChk = true;
                // ChkBase returns true when WebItem is not found, so Main.sql runs only into a
                // database that lacks it, while the dtProg scripts always run.
                isChk = ChkBase(DBConn);
                System.Data.DataTable dtProg = (DataTable)Session["dtProg"];
                if (isChk)
                {
                    DoInputSQL(DBConn, "Main.sql");
                }
                for (int i = 0; (i < dtProg.Rows.Count); i++)
                {
                    DoInputSQL(DBConn, dtProg.Rows[i]["ProgFile"].ToString());
                }
                Session["DBConn"] = DBConn;
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            else
            {
            }
        }
        
        /// <summary>
        /// Sends one batch to master that creates the database only if sysdatabases has no row with
        /// its name. The name goes into a quoted literal with single quotes doubled and into a
        /// bracketed identifier with ] doubled.
        /// </summary>
        private void DoCreatBase(string connectionString, string DataBase)
        {
            string sSql = "";
            sSql = ("Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N\'" 
                        + (DataBase.Replace("\'", "\'\'") + "\')  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]"));
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, System.Data.CommandType.Text, sSql);
            }
            catch (Exception oErr)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + oErr.Message;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }
        
        private bool ChkBase(string DBConn)
        {
            bool hasTable = false;
            string sSql = "";
            sSql = "select * from dbo.sysobjects where id = object_id(N\'[dbo].[WebItem]\') and OBJECTPROPERTY(id" +
                ", N\'IsUserTable\') = 1";
            if (oSqlHelper.ExecuteDataTable(DBConn, System.Data.CommandType.Text, sSql).Rows.Count > 0)
            {
                hasTable = false;
            }
            else
            {
                hasTable = true;
            }
            return hasTable;
        }
        
        /// <summary>
        /// Splits a script into batches at lines that are exactly "GO", because GO is a client-side
        /// separator that a single command cannot contain. Blank lines are skipped, other lines are
        /// joined with CRLF, and any non-blank text after the last GO becomes a final batch. A line
        /// such as "go" or "GO " is not treated as a separator.
        /// </summary>
        private System.Collections.ArrayList GetSqlList(string SqlScript)
        {
            bool bl = System.IO.File.Exists(SqlScript);
            if (bl == false)
            {
                Session["ErrMsg"] = "抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            System.IO.StreamReader objReader = System.IO.File.OpenText(SqlScript);
            System.Collections.ArrayList SqlList = new System.Collections.ArrayList();
            string SSql = "";
            string s = "";
            while (objReader.Peek() > -1)
            {
                s = objReader.ReadLine();
                if (s == "")
                {
                    continue;
                }
                if (s != "GO")
                {
                    SSql += s;
                    SSql += "\r\n";
                }
                else
                {
                    SqlList.Add(SSql);
                    SSql = "";
                }
            }
            if (SSql.Trim() != "")
            {
                SqlList.Add(SSql);
            }
            objReader.Close();
            return SqlList;
        }
        
        /// <summary>
        /// Runs each batch in file order as its own command; the first failing batch records ErrMsg
        /// and redirects.
        /// </summary>
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            string Path = (this.Server.MapPath("/" + (SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "\\install\\sqlscript\\")));
            string FileName = (Path + SqlFile);
            SqlHelper oSqlHelper = new SqlHelper();
            System.Collections.ArrayList lsSqlList = GetSqlList(FileName);
            foreach (string s in lsSqlList)
            {
                try
                {
                    oSqlHelper.ExecuteNonQuery(DBConn, System.Data.CommandType.Text, s);
                }
                catch (Exception oErr)
                {
                    Session["ErrMsg"] = ("抱歉，发生错误：" + oErr.Message);
                    Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
                }
            }
        }
    }
}
