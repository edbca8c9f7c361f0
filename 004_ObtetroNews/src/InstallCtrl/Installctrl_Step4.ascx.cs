/*
 * Runs the database step of the installer. Page_Load requires the dtProg table in session, takes
 * the database name from the catalog entry in the host Web.config and shows it read-only. On
 * submit, btnSend_Click tests a connection to master with the entered server and login, then
 * creates that database if it is absent. It runs Main.sql only when the WebItem table is missing,
 * then runs every script listed in dtProg in row order. The final connection string is saved in
 * session as DBConn for later steps; any SQL failure stores ErrMsg and reloads Default.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;

namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step4 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Page_Load runs before the click handler on every postback, so this is always set again
        /// before btnSend_Click reads it.
        /// </summary>
        private string MainBaseConn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["dtProg"] == null)
            {
                //缺少安装信息返回
                Session["InstallStep"] = 3;
                // A missing plugin script list sends the user back with step value 3.
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }

            IOHelper oIOHelper = new IOHelper();
            string configFile = Server.MapPath("/") + "Web.config";
            string WebConfig = oIOHelper.ReadText(configFile, "UTF-8");

            // The lookbehind keeps the text after the first "catalog=" up to the next semicolon,
            // so "...;initial catalog=NewsDb;user id=x" yields "NewsDb".
            string txtBase = System.Text.RegularExpressions.Regex.Match(WebConfig, "(?<=catalog=)[^;]*").Value;
            MainBaseConn = txtBase;
            txtDataBase.Text = txtBase;
            txtDataBase.Enabled = false;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            string sqlIP = txtSqlIP.Text;
            string sqlUser = txtSqlUser.Text;
            string sqlPass = txtSqlPass.Text;
            string sqlDataBase = MainBaseConn;

            //创建服务器链接
            bool creatserver = true;
            string connectionString;
            // The test connection targets master because the target database may not exist yet.
            connectionString = "data source=" + sqlIP + ";initial catalog=master;password=" + sqlPass + ";persist security info=True;user id=" + sqlUser + "";
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    conn.Close();
                    creatserver = true;
                }
                catch (Exception ex)
                {
                    creatserver = false;
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    // The redirect ends the request inside the catch, so a false creatserver never
                    // reaches the code below.
                    Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
                }
            }

            if (creatserver)
            {
                DoCreatBase(connectionString, sqlDataBase);
                // This string uses the same server and login with the target database as catalog.
                // Every script runs against it, and it is what gets saved as DBConn.
                string DBConn = "data source=" + sqlIP + ";initial catalog=" + sqlDataBase + ";password=" + sqlPass + ";persist security info=True;user id=" + sqlUser + "";
                bool chkbase = true;
                chkbase = ChkBase(DBConn);
    
                DataTable dtLog = (DataTable)Session["dtProg"];
                // Main.sql runs only into a database without the WebItem table, while the listed
                // plugin scripts below run every time.
                if (chkbase)
                {
                    DoInputSQL(DBConn, "Main.sql");
                }
    
                //可能存在多个文件，需要读取安装文件目录下所有文件 依次安装
                for (int i = 0; i < dtLog.Rows.Count; i++)
                {
                    DoInputSQL(DBConn, dtLog.Rows[i]["ProgFile"].ToString());
                }
                //sql文件全部安装后存储链接信息 设置完后跳转至下一步
                Session["DBConn"] = DBConn;
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;//完成
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }

        SqlHelper oSqlHelper = new SqlHelper();

        #region 创建数据库

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="DataBase"></param>
        private void DoCreatBase(string connectionString, string DataBase)
        {
            //创建数据库脚本
            string sql = "";
            // The existence check can use the @DataBase parameter, but the CREATE name must be
            // literal. It is therefore bracket-quoted with any ] doubled, so a]b becomes [a]]b].
            sql = "Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = @DataBase)  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[1];
            sqlParams[0] = new System.Data.SqlClient.SqlParameter("@DataBase", SqlDbType.NVarChar);
            sqlParams[0].Value = DataBase;
            try
            {
                oSqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, sql, sqlParams);
            }
            catch (Exception ex)
            {
                Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }

        /// <summary>
        /// 检查数据库是否为空
        /// </summary>
        /// <param name="DBConn"></param>
        /// <returns></returns>
        private bool ChkBase(string DBConn)
        {
            //判别数据库是否已安装本系统 检测[WebItem]数据表是否存在 存在则不安装
            bool chkBase = false;
            string sql = "";
            sql = "select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            // Returns true, meaning Main.sql should run, when no user table named WebItem is
            // found, and false when one exists.
            if (oSqlHelper.ExecuteDataTable(DBConn, CommandType.Text, sql).Rows.Count > 0)
            {
                //已安装本系统
                chkBase = false;
            }
            else
            {
                //未安装
                chkBase = true;
            }
            return chkBase;
        }

        #endregion

        #region 导入数据

        /// <summary>
        /// Splits a script file into batches at lines that are exactly "GO"; the match is
        /// case-sensitive and the word must stand alone, and empty lines are dropped. The lines
        /// "CREATE TABLE T", "(id int)", "GO", "INSERT T VALUES(1)" give two batches, the first
        /// being "CREATE TABLE T\r\n(id int)\r\n".
        /// </summary>
        private System.Collections.ArrayList GetSqlList(string SqlScript)
        {
            if (!System.IO.File.Exists(SqlScript))
            {
                Session["ErrMsg"] = "抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }

            System.IO.StreamReader mySr = System.IO.File.OpenText(SqlScript);
            System.Collections.ArrayList mySqlstr = new System.Collections.ArrayList();
            string ss = "";
            string aa;
            while (mySr.Peek() > -1)
            {
                aa = mySr.ReadLine();
                if (aa == "")
                {
                    // 跳过空行 
                }
                else if (aa != "GO")
                {
                    ss += aa;
                    ss += "\r\n";
                }
                else
                {
                    mySqlstr.Add(ss);
                    ss = "";
                }
            }
            // Text after the last GO becomes a final batch unless it is only whitespace.
            if (ss.Trim() != "")
            {
                mySqlstr.Add(ss);
            }
            mySr.Close();
            return mySqlstr;
        }

        /// <summary>
        /// Main.sql批处理写入SQL库的方法
        /// </summary>
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // Scripts are looked up by file name in install\sqlscript under the site root.
            string fileDir = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\install\\sqlscript\\");
            string SqlScript = fileDir + SqlFile;

            SqlHelper oSqlHelper = new SqlHelper();
            //批处理GO之间的SQL语句，批处理添加到SQL数据库
            foreach (string StrYears in GetSqlList(SqlScript))
            {
                try
                {
                    // Batches run one at a time in file order; the first failing batch stores its
                    // message and ends the request, so later batches do not run.
                    oSqlHelper.ExecuteNonQuery(DBConn, CommandType.Text, StrYears);
                }
                catch (Exception ex)
                {
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                    Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
                }
            }
        }

        #endregion
    }
}
