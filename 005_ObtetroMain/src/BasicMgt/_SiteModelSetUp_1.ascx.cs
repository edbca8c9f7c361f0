/*
 * Installs a site model. It reads the model record named in the query string, then on the button
 * click walks the model's folder under /Main/SiteModel/{id}/ and acts on each subfolder. Scripts
 * in Sql_Data run against the MainBaseConn database; a SiteSkin folder becomes a new default skin
 * whose CSS is regenerated into /Main/Styles/main.css; every other folder is copied into the site
 * root. SQL scripts are split into batches on GO lines, and the skin placeholders are filled in
 * for the new skin. Finally the model is marked as the default and the user is redirected to the
 * model list.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_SiteModelSetUp_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        IOHelper oIOHelper = new IOHelper();

        SiteModelCollection oSiteModelCollection = new SiteModelCollection();
        SiteSkin oSiteSkin = new SiteSkin();
        SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();

        CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();

        /// <summary>
        /// Filled by BindInfo on every load. ModelName later names the new skin, so BindInfo must
        /// run before btnSetUp_Click.
        /// </summary>
        public int SiteModelID;
        public string ModelName;
        public byte IsDefault;
        public int IsDel;
        public int ListOrder;

        protected Button btnSetUp;

        //页面装载
        private void Page_Load(object sender, EventArgs e)
        {
            // Without a SiteModelID the redirect ends the response, so BindInfo never runs with id
            // 0.
            if (Request.QueryString["SiteModelID"] != null)
            {
                SiteModelID = int.Parse(Request.QueryString["SiteModelID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;//获取识别号（SiteModelID）失败！
                Response.Redirect("/Main/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindInfo();
        }

        //读取
        private void BindInfo()
        {
            SiteModel oSiteModel = new SiteModel();
            oSiteModel = oSiteModelCollection.SiteModel(SiteModelID);
            ModelName = oSiteModel.ModelName;
            IsDefault = oSiteModel.IsDefault;
            IsDel = oSiteModel.IsDel;
            ListOrder = oSiteModel.ListOrder;
        }

        //安装数据库
        protected void btnSetUp_Click(object sender, EventArgs e)
        {
            string StrVal = Server.MapPath("/Main/SiteModel/") + this.SiteModelID + "/";
            // The path is switched to backslashes before listing; for id 3 the subfolders of
            // ...\Main\SiteModel\3\ are listed.
            StrVal = StrVal.Replace("/", "\\");
            System.IO.DirectoryInfo dDirectoryInfo = new System.IO.DirectoryInfo(StrVal);
            System.IO.DirectoryInfo[] dirs = dDirectoryInfo.GetDirectories();//子文件夹
            for (int i = 0; i < dirs.Length; i++)
            {
                System.IO.DirectoryInfo dDirectoryInfo_Dir = dirs[i];
                if (dDirectoryInfo_Dir.Name == "Sql_Data")
                {
                    System.IO.FileInfo[] fileInfo = dDirectoryInfo_Dir.GetFiles();//文件集合
                    for (int f = 0; f < fileInfo.Length; f++)
                    {
                        System.IO.FileInfo oFileInfo = fileInfo[f];
                        // These scripts run with SiteSkinID 0, so GetSqlList leaves @SiteSkinID
                        // and @SiteSkinImg untouched.
                        DoInputSQL(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, oFileInfo.FullName, 0);//安装数据库

                    }
                }
                else if (dDirectoryInfo_Dir.Name == "SiteSkin")
                {
                    AddSiteSkin(dDirectoryInfo_Dir.FullName);//系统皮肤
                }
                else
                {
                    // Removing the \Main\SiteModel\{id} segment maps the folder into the site
                    // root: ...\Main\SiteModel\3\Images is copied to ...\Images.
                    oIOHelper.CopyDir(dDirectoryInfo_Dir.FullName, dDirectoryInfo_Dir.FullName.Replace("/", "\\").Replace("\\Main\\SiteModel\\" + SiteModelID, ""));//拷贝目录
                }
            }
            //更改整体风格
            oSiteModelCollection.UpdSiteModelDefault(SiteModelID, 1);
            // Reached only when every script has run, because DoInputSQL ends the response on the
            // first SQL error.
            oStringHelper.MessageID = 65;//恭喜您,网站整体风格更改成功！
            Response.Redirect("SiteModelList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //加入样式
        private void AddSiteSkin(string FullSkinClip)
        {
            // The skin record is created first because its new SiteSkinID is needed for the script
            // placeholders, the target folder and the CSS query; the new skin is then flagged as
            // the default.
            oSiteSkin.ImgExt = "jpg";
            oSiteSkin.IsDefault = 1;
            oSiteSkin.IsDel = 0;
            oSiteSkin.ListOrder = 0;
            oSiteSkin.SkinName = ModelName;
            oSiteSkin.SkinVersion = "";
            oSiteSkinCollection.Add(ref oSiteSkin);
            oSiteSkinCollection.UpdSiteSkinDefault(oSiteSkin.SiteSkinID, 1);
            //设置样式
            DoInputSQL(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, FullSkinClip + "\\Skin.sql", oSiteSkin.SiteSkinID);
            // The skin files go to /Main/SiteSkin/{SiteSkinID}/, one folder per skin record.
            oIOHelper.CopyDir(FullSkinClip, Server.MapPath("/Main\\SiteSkin\\") + oSiteSkin.SiteSkinID + "\\");
            SetStyle(oSiteSkin.SiteSkinID);
        }

        //生成CSS参数
        private void SetStyle(int SiteSkinID)
        {
            // Each row becomes one CSS rule: PropertyValue, six spaces, then FormCode formatted
            // with the comma-separated CodeValue parts. Example: PropertyValue "body", FormCode
            // "color:{0};background:{1};" and CodeValue "#000,#fff" give body
            // {color:#000;background:#fff;}.
            DataTable dt = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
            string FileLine = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int CssItemPropertyID = (int)dt.Rows[i]["CssItemPropertyID"];
                string CodeValue = dt.Rows[i]["CodeValue"].ToString();
                string NewFormat = CodeValue;
                string[] argsformat = NewFormat.Split(',');
                FileLine = FileLine + dt.Rows[i]["PropertyValue"].ToString() + "      ";
                // Split always returns at least one element, so every row gets a brace block. A
                // FormCode with more placeholders than values makes string.Format throw.
                if (argsformat.Length > 0)
                {
                    FileLine = FileLine + "{" + string.Format(dt.Rows[i]["FormCode"].ToString(), argsformat) + "}\r\n";
                }
            }
            DoCreatDefaultCSS(FileLine);//创建css
        }

        //创建css
        private void DoCreatDefaultCSS(string FileLine)
        {
            string TxtUri = Server.MapPath("/Main/") + "\\Styles\\main.css";
            try
            {
                // File.Delete does not throw when the file is absent, so a first install also
                // works; any write failure redirects with message 30.
                System.IO.File.Delete(TxtUri);
                oIOHelper.WriteText(TxtUri, FileLine, "UTF-8");
            }
            catch
            {
                //添加出错.生成文件时出错!
                oStringHelper.MessageID = 30;
                Response.Redirect("SiteModelSetUp.aspx?MessageID=" + oStringHelper.MessageID);
            }
        }

        //创建数据库
        #region 创建数据库

        //取得数组
        private ArrayList GetSqlList(string SqlScript, int SiteSkinID)
        {
            // Response.End stops the request here, so a missing script never reaches OpenText.
            if (!System.IO.File.Exists(SqlScript))
            {
                Response.Write("抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！");
                Response.End();
            }
            System.IO.StreamReader objReader = System.IO.File.OpenText(SqlScript);
            ArrayList ArraySql = new ArrayList();
            string StrSql = "";
            string StrLine = "";
            // Lines are grouped into batches. Blank lines are dropped, a line that is exactly "GO"
            // closes the current batch, and any other line is appended with CRLF. GO is a batch
            // separator for SQL tools rather than T-SQL, so it is never sent to the server. The
            // match is exact and case-sensitive, so a line such as "go" or "GO " stays inside the
            // batch.
            while (objReader.Peek() > -1)
            {
                StrLine = objReader.ReadLine();//隔行读取
                if (StrLine == "")//空格
                {
                    continue;//跳过
                }
                else if (StrLine != "GO")
                {
                    //更换内容
                    if (SiteSkinID != 0)
                    {
                        // The placeholders are replaced as plain text: for skin 12, @SiteSkinID
                        // becomes 12 and @SiteSkinImg becomes /SiteSkin/12/.
                        StrLine = StrLine.Replace("@SiteSkinID", SiteSkinID.ToString());
                        StrLine = StrLine.Replace("@SiteSkinImg", "/SiteSkin/" + SiteSkinID + "/");
                    }
                    StrSql = StrSql + StrLine;
                    StrSql += "\r\n";
                }
                else
                {
                    ArraySql.Add(StrSql);
                    StrSql = "";
                }
            }

            // A last batch with no closing GO is kept.
            if (StrSql != "")
            {
                ArraySql.Add(StrSql);
            }

            objReader.Close();//释放对象

            return ArraySql;
        }

        //安装数据库
        private void DoInputSQL(string DBConn, string SqlFile, int SiteSkinID)
        {
            SqlHelper oSqlHelper = new SqlHelper();
            ArrayList ArraySql = GetSqlList(SqlFile, SiteSkinID);
            // Batches run in file order, each as its own command. The first failure writes the
            // error and ends the response, so later batches and the caller's redirect are skipped.
            foreach (string SqlScript in ArraySql)
            {
                try
                {
                    oSqlHelper.ExecuteNonQuery(DBConn, CommandType.Text, SqlScript);
                }
                catch (Exception ex)
                {
                    Response.Write("抱歉，发生错误：" + ex.Message);
                    Response.End();
                }
            }
        }

        #endregion

    }
}
