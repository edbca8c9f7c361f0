/*
 * Manages database backups stored as files under /Main/SqlBackUp/. Page_Load ensures the folder
 * exists and reads the database name from Web.config. It then handles a delete, download or
 * restore request named in the query string, and finally lists the backup files into
 * dtSqlBackFile. The backup button handler runs after Page_Load, so the list is already filled
 * when DoBackUp checks the age of the last backup. Each action ends with a redirect carrying a
 * message ID, which ends the request.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.IO;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SqlDataMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        protected System.Web.UI.WebControls.Button btnBackUp;

        #region 自用变量

        /// <summary>
        /// Physical path of the backup folder, set at the start of every Page_Load.
        /// </summary>
        private string SqlClip;
        public DataTable dtSqlBackFile = new DataTable();
        private IOHelper oIOHelper = new IOHelper();

        /// <summary>
        /// Database name taken from Web.config; it is the target of both BACKUP and RESTORE.
        /// </summary>
        private string DataBase;

        private SqlHelper oSqlHelper = new SqlHelper();

        #endregion

        #region 自用方法

        private void DelFile(string FileName)
        {
            // Path.GetFileName drops any directory part of the query value, so only a file
            // directly inside SqlClip is addressed. Message 53 follows a deletion and message 10 a
            // missing file.
            string FilePath = SqlClip + Path.GetFileName(FileName) + ".rar";
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
                oStringHelper.MessageID = 53;
                Response.Redirect("SqlDataMgt.aspx?MessageId=" + oStringHelper.MessageID);
            }
            else
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("SqlDataMgt.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void DownFile(string FileName)
        {
            string DownFile = "http://" + Request.ServerVariables["Server_Name"] + this.ResolveUrl("/Main/SqlBackUp/") + FileName + ".rar";
            Response.Redirect(DownFile, true);
            Response.End();
        }

        private void RestoreFile(string FileName)
        {
            // A temporary backup, marked by the "_t" suffix, is taken before the restore.
            DoBackUp(true);

            // Any "]" in the name is doubled so the name stays one bracketed identifier. RESTORE
            // reads from the backup device of that name, which sp_addumpdevice registered in
            // DoBackUp.
            string strSql = "USE master " +
                   "\r\nexec killspid '" + DataBase + "'" +
                   "\r\nRESTORE DATABASE " + DataBase + " FROM [" + FileName.Replace("]", "]]") + "] with replace";
            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strSql);

            oStringHelper.MessageID = 64;
            Response.Redirect("SqlDataMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// Adds the table's columns on each call, then adds one row per .rar file. Each row holds
        /// the name without the extension, the last write time and the size in bytes cast to int.
        /// </summary>
        private void BindList(string SqlClip)
        {
            dtSqlBackFile.Columns.Add("SqlName", Type.GetType("System.String"));
            dtSqlBackFile.Columns.Add("SqlTime", Type.GetType("System.DateTime"));
            dtSqlBackFile.Columns.Add("SqlSize", Type.GetType("System.Int32"));

            DirectoryInfo di = new DirectoryInfo(SqlClip);
            FileInfo[] Files = di.GetFiles("*.rar");
            for (int i = 0; i < Files.Length; i++)
            {
                FileInfo fi = Files[i];
                DataRow dro = dtSqlBackFile.NewRow();
                // Replace removes every ".rar" in the name, not only the extension.
                dro["SqlName"] = fi.Name.Replace(".rar", "");
                dro["SqlTime"] = fi.LastWriteTime;
                dro["SqlSize"] = (int)fi.Length;

                dtSqlBackFile.Rows.Add(dro);
            }
        }

        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            SqlClip = Server.MapPath("/Main/SqlBackUp/");
            oIOHelper.ExDir(SqlClip);

            string FileInfo = Server.MapPath("/") + "Web.config";
            string FileLine = oIOHelper.ReadText(FileInfo, "UTF-8");
            // Takes the text after the first lowercase "catalog=" up to the next semicolon, so
            // "...initial catalog=ShopDb;..." gives "ShopDb". The match is case-sensitive.
            Regex oRegex = new Regex("(?<=catalog=)[^;]*");
            Match oMatch = oRegex.Match(FileLine);
            DataBase = oMatch.Value;

            string DelID;
            if (Request.QueryString["DelID"] != null)
            {
                DelID = Request.QueryString["DelID"];
                DelFile(DelID);
            }
            if (Request.QueryString["DownID"] != null)
            {
                DelID = Request.QueryString["DownID"];
                DownFile(DelID);
            }
            if (Request.QueryString["ReID"] != null)
            {
                DelID = Request.QueryString["ReID"];
                RestoreFile(DelID);
            }

            BindList(SqlClip);
        }

        protected void btnBackUp_Click(object sender, EventArgs e)
        {

            DoBackUp(false);
            oStringHelper.MessageID = 63;
            Response.Redirect("SqlDataMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }

        #endregion

        private void DoBackUp(bool IsTemp)
        {
            // If the newest file by SqlTime is 60 seconds old or less, the redirect with message
            // 28 stops the request before any backup runs.
            if (dtSqlBackFile.Rows.Count > 0)
            {
                DataRow[] Drs = dtSqlBackFile.Select("", "SqlTime desc");
                DateTime LastTime = (DateTime)Drs[0]["SqlTime"];
                if ((int)(DateTime.Now.Subtract(LastTime).TotalSeconds) <= 60)
                {
                    oStringHelper.MessageID = 28;
                    Response.Redirect("SqlDataMgt.aspx?MessageId=" + oStringHelper.MessageID);
                }
            }

            DateTime dt = DateTime.Now;
            // The name is "obtetro_" plus the year, month and day without zero padding, followed
            // by the SEncryptString result of the hour, minute and second digits joined together.
            string FileName = "obtetro_" + dt.Year + "_" + dt.Month + "_" + dt.Day + "_" + SecurityHelper.SEncryptString(dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
            if (IsTemp) FileName += "_t";
            string FilePath = SqlClip + FileName + ".rar";

            // sp_addumpdevice registers a disk backup device whose logical name is FileName and
            // whose file is FilePath, and BACKUP DATABASE writes to that device. The .rar
            // extension is only part of the file name.
            string strSql = "USE master " +
                   "\r\nEXEC sp_addumpdevice 'disk', '" + FileName + "', '" + FilePath + "'" +
                   "\r\n BACKUP DATABASE " + DataBase + " TO " + FileName;

            oSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, strSql);
        }

        /// <summary>
        /// Converts bytes to megabytes with three decimals; 0.1 * 10 leaves the value unchanged, so
        /// 1572864 gives "1.500".
        /// </summary>
        public string GetSize(int Input)
        {
            return (((float)Input) * 0.1 * 10 / 1024 / 1024).ToString("0.000");
        }
    }
}
