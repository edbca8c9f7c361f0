/*
 * Manages full-text indexing for the NWTopic table. Every load reads whether the feature is on,
 * and the first load labels the toggle button to match. The toggle flips site service 302; when
 * switching the feature on, it first runs the FullText.sql script, which GetSqlList splits into
 * batches and DoInputSQL executes. The other two buttons start a full or an incremental population
 * of the NWTopic full-text index through sp_fulltext_table. Each action ends by redirecting back
 * with a message ID.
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

using Obtetro.News.HelperCode;
using Obtetro.News.SysCode;

namespace Obtetro.News.BasicMgt
{
    public class BasicMgt_FullTextMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private App_Code.NWTopicCollection oNWTopicCollection = new App_Code.NWTopicCollection();
        protected System.Web.UI.WebControls.Button btnIsFullText;
        protected System.Web.UI.WebControls.Button btnFull;
        protected System.Web.UI.WebControls.Button btnIn;

        //IsFullTextOpen 指示是否支持全文索引
        public bool IsFullTextOpen;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Read on postbacks too, so the toggle handler acts on the stored state rather than on
            // the button label.
            IsFullTextOpen = oNWTopicCollection.IsFullText();
            if (!IsPostBack)
            {
                if (IsFullTextOpen)
                {
                    btnIsFullText.Text = "关闭";
                }
                else
                {
                    btnIsFullText.Text = "开启";
                }
            }

        }
        /// <summary>
        /// sp_fulltext_table with start_full repopulates the whole index, while start_incremental
        /// below only picks up changed rows.
        /// </summary>
        protected void btnFull_Click(object sender, System.EventArgs e)
        {
            Obtetro.News.HelperCode.SqlHelper sqlHelperFull = new SqlHelper();
            string sqlFull = "exec sp_fulltext_table N'[dbo].[NWTopic]', N'start_full'";

            sqlHelperFull.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.Text, sqlFull);

            oStringHelper.MessageID = 60;
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);

        }

        protected void btnIn_Click(object sender, System.EventArgs e)
        {
            Obtetro.News.HelperCode.SqlHelper sqlHelperIn = new SqlHelper();
            string sqlIn = "exec sp_fulltext_table N'[dbo].[NWTopic]', N'start_incremental'";
            sqlHelperIn.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, System.Data.CommandType.Text, sqlIn);
            oStringHelper.MessageID = 61;
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnIsFullText_Click(object sender, System.EventArgs e)
        {

            SysCode.SiteService oSiteService = new SysCode.SiteService();
            SysCode.SiteServiceCollection oSiteServiceCollection = new SysCode.SiteServiceCollection();

            //对全文索引是否开启进行判断
            oSiteService.SiteServiceID = 302;
            // When switching on, the script runs before the service flag is saved; if a batch
            // fails, DoInputSQL ends the response and the flag stays unchanged.
            if (IsFullTextOpen)
            {
                oSiteService.IsOpen = 0;
            }
            else
            {
                oSiteService.IsOpen = 1;
                //若是第一次开启，则要建立全文索引
                string CatalogFileName = "FullText.sql";
                DoInputSQL(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CatalogFileName);

            }
            oSiteServiceCollection.UpdSiteServiceOpen(oSiteService.SiteServiceID, oSiteService.IsOpen);

            oStringHelper.MessageID = 57;
            Response.Redirect("FullTextMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoInputSQL(string DBConn, string SqlFile)
        {
            // The script folder is install\sqlscript under the configured site root.
            string aSqlPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\install\\sqlscript\\");

            string aSqlScript = aSqlPath + SqlFile;

            SqlHelper oSqlHelper = new SqlHelper();
            ArrayList SqlScriptList = GetSqlList(aSqlScript);
            // Batches run in file order on the same connection string. The first failure writes
            // the error and ends the response, so later batches never run.
            foreach (String SqlScript in SqlScriptList)
            {
                try
                {
                    oSqlHelper.ExecuteNonQuery(DBConn, CommandType.Text, SqlScript);
                }
                catch (Exception e)
                {
                    Response.Write("抱歉，发生错误：" + e.Message);
                    Response.End();
                }

            }
        }

        /// <summary>
        /// Splits a script at lines that are exactly "GO"; blank lines are dropped and every other
        /// line keeps a CRLF. For the lines "A", "", "GO", "B" the result is "A\r\n" and "B\r\n",
        /// and the last batch is kept because the text after the final GO is not blank. A separator
        /// in lower case or with extra spaces is not recognised.
        /// </summary>
        private ArrayList GetSqlList(string SqlScript)
        {

            // A missing file writes the error and ends the response before the reader is opened.
            if (!System.IO.File.Exists(SqlScript))
            {
                Response.Write("抱歉，发生错误：脚本文件：" + SqlScript + "文件丢失！");
                Response.End();
            }

            System.IO.StreamReader SqlFile = System.IO.File.OpenText(SqlScript);

            ArrayList list = new ArrayList();
            string cmdText = "";
            string line = "";

            while (SqlFile.Peek() > -1)
            {
                line = SqlFile.ReadLine();
                if (line == "")
                {
                    continue;
                }
                if (line != "GO")
                {
                    cmdText += line;
                    cmdText += "\r\n";
                }
                else
                {
                    list.Add(cmdText);
                    cmdText = "";
                }
            }
            if (cmdText.Trim() != "")
            {
                list.Add(cmdText);
            }
            SqlFile.Close();

            return list;
        }

    }

}
