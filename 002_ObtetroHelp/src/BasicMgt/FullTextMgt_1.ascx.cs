/*
 * Manages full-text indexing of the HPArticle table. Page_Load asks HPArticleCollection whether
 * full text is on, and on first load labels the toggle button to match. The toggle handler reads
 * that same flag: when enabling, it first runs FullText.sql, split into GO batches by GetSqlList
 * and run one batch at a time by DoInputSQL. It then writes the new open state to service record
 * 10202. Two other buttons start a full or an incremental population through sp_fulltext_table.
 * Every handler ends by redirecting back to FullTextMgt.aspx with a message ID.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.SysCode;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;
using System.IO;                 // Stream

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_FullTextMgt_1 : System.Web.UI.UserControl
    {
        // 页面控件
        protected Button btnIsFullText;
        protected Button btnFull;
        protected Button btnIn;

        // 实例化帮助类
        public StringHelper oStringHelper = new StringHelper();

        // 实例化对应数据表的操作对象和类对象
        HPArticleCollection oHPArticleCollection = new HPArticleCollection();

        /// <summary>
        /// Set on every load, including postbacks, so the toggle handler acts on the current
        /// database state. Page_Load runs before click handlers.
        /// </summary>
        public bool IsFullTextOpen;     // 全文检索是否开启


        #region 加载模块发送的数据||protected void Page_Load(object sender, EventArgs e)
        /// <summary>  
        /// 加载模块发送的数据  
        /// </summary>  
        /// <param name="sender">sender</param>  
        /// <remarks></remarks>  
        protected void Page_Load(object sender, EventArgs e)       // 加载时执行
        {
            #region  默认加载||----------------------------
            IsFullTextOpen = oHPArticleCollection.IsFullText();                 // 是否已经开启相关数据

            // On a postback the button keeps its text from view state, so the label is set only on
            // the first load.
            if (!IsPostBack)
            {
                if (IsFullTextOpen == true)                 // 如果开启
                {
                    btnIsFullText.Text = "关闭";
                }
                else
                {
                    btnIsFullText.Text = "开启";
                }
            }       // 不是回发时执行
            #endregion
        }
        #endregion


        #region 开启完全||protected void btnFull_Click(object sender, EventArgs e)
        protected void btnFull_Click(object sender, EventArgs e)
        {
            #region 声明变量
            SqlHelper shelper = new SqlHelper();                 // 数据库帮助
            // sp_fulltext_table with 'start_full' asks SQL Server to start a full population of
            // the table's full-text index.
            string sql = "exec sp_fulltext_table N'[dbo].[HPArticle]', N'start_full'";
            #endregion

            // A missing "MainBaseConn" entry makes ConnectionStrings return null, and reading
            // ConnectionString then throws.
            DataTable dt = shelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString
                                                    , CommandType.Text, sql);

            #region 调用成功界面
            oStringHelper.MessageID = 60;                     // 指出操作成功的结果通知
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);     // 调用操作成功界面
            #endregion
        }
        #endregion


        #region 开启增量||protected void btnIn_Click(object sender, EventArgs e)
        protected void btnIn_Click(object sender, EventArgs e)
        {
            #region 声明变量
            SqlHelper shelper = new SqlHelper();                 // 数据库帮助
            // 'start_incremental' starts an incremental population instead of a full one.
            string sql = "exec sp_fulltext_table N'[dbo].[HPArticle]', N'start_incremental'";
            #endregion

            DataTable dt = shelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString
                                                    , CommandType.Text, sql);

            #region 调用成功界面
            oStringHelper.MessageID = 61;                     // 指出操作成功的结果通知
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);     // 调用操作成功界面
            #endregion
        }
        #endregion


        #region 开启/关闭||protected void btnIsFullText_Click(object sender, EventArgs e)
        protected void btnIsFullText_Click(object sender, EventArgs e)
        {
            #region 声明变量
            SiteService oSiteService = new SiteService();                   // 全文检索
            SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();   // 服务管理
            #endregion

            // Fixed ID of the service row whose IsOpen flag is written below.
            oSiteService.SiteServiceID = 10202;		// 全文检索索引相关

            // Disabling only clears the flag and runs no script. When enabling, the script runs
            // before the flag is written; a failing batch ends the response inside DoInputSQL, so
            // the flag is left unchanged.
            if (IsFullTextOpen == true)                 // 如果开启
            {
                oSiteService.IsOpen = 0;
            }
            else
            {
                oSiteService.IsOpen = 1;
                DoInputSQL(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, "FullText.sql");     // 初始化全文检索
            }
            oSiteServiceCollection.UpdSiteServiceOpen(oSiteService.SiteServiceID, oSiteService.IsOpen);             // 更新增值服务

            #region 调用成功界面
            oStringHelper.MessageID = 57;                     // 指出操作成功的结果通知
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);     // 调用操作成功界面
            #endregion
        }
        #endregion


        #region 执行Sql脚本文件||private void DoInputSQL(string DBConn, string SqlFile)
        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // The script folder is the site root plus the configured site name plus
            // "\install\sqlscript\".
            string UpPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "\\install\\sqlscript\\");

            string FullPath = UpPath + SqlFile;         // 完整路径
            SqlHelper shelper = new SqlHelper();                 // 数据库帮助

            ArrayList arList = GetSqlList(FullPath);    // 转成数组
            // Batches run in file order as separate commands. The first failure writes the message
            // and ends the response, so later batches do not run.
            foreach (string SqlAsk in arList)
            {
                try
                {
                    shelper.ExecuteNonQuery(DBConn, CommandType.Text, SqlAsk);
                }
                catch (Exception ex)
                {
                    Response.Write("抱歉，发生错误：" + ex.Message);
                    Response.End();
                }
            }
        }
        #endregion


        #region 根据通过脚本转换成的SQL语句||private ArrayList GetSqlList(string SqlScript)
        /// <summary>
        /// GO is a client batch separator, not T-SQL, so the file is split on it before execution.
        /// Only a line that is exactly "GO" counts, with no spaces or lower case. Blank lines are
        /// dropped, and lines after the last GO form a final batch.
        /// </summary>
        private ArrayList GetSqlList(string SqlScript)
        {
            // Response.End stops the request here, so File.OpenText is never reached for a missing
            // file.
            if (File.Exists(SqlScript) == false)
            {
                Response.Write("抱歉，发生错误：脚本文件：" + SqlScript + "文件丢失！");
                Response.End();
            }
            StreamReader objReader = File.OpenText(SqlScript);
            ArrayList arList = new ArrayList();

            string sqlFragment = "";
            string sqlLine = "";

            // Peek returns -1 at the end of the stream, which ends the loop.
            while (objReader.Peek() > -1)
            {
                sqlLine = objReader.ReadLine();

                // Only truly empty lines are skipped; lines holding just spaces are kept in the
                // batch.
                if (sqlLine == "")
                {
                    continue;
                }
                else
                {
                    if (sqlLine != "GO")
                    {
                        sqlFragment += sqlLine;
                        // ReadLine drops the line break, so it is added back to keep statements
                        // apart and to stop a "--" comment from swallowing the next line.
                        sqlFragment += "\r\n";
                    }
                    else
                    {

                        // Adds whatever has been collected so far. Two GO lines in a row therefore
                        // add an empty string.
                        arList.Add(sqlFragment);
                        sqlFragment = "";

                    }
                }
            }
            // A trailing fragment made only of whitespace is dropped.
            if (sqlFragment.Trim() != "")
            {
                arList.Add(sqlFragment);
            }
            objReader.Close();
            return arList;
        }
        #endregion
    }
}
