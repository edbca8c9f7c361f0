/*
 * Reads the installer's setup.xml from the site's Install folder into a four-column table of
 * package name, identifier, version and file, and keeps that table in Session["dtProg"]. Page_Load
 * runs on every request, including the button postback, so the file is read again and the session
 * table rebuilt before btnSend_Click moves the install step to 4. When setup.xml is missing, the
 * page sets Session["ErrMsg"] and redirects to MiniMessage.aspx instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.News.InstallCtrl
{
    public class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// A single helper instance is reused, and getXmlHelper loads the file into it before each
        /// query.
        /// </summary>
        HelperCode.XmlHelper oXmlHelper = new HelperCode.XmlHelper();
        /// <summary>
        /// Created fresh with each page instance, so BindProg adds its columns to an empty table on
        /// every request.
        /// </summary>
        public DataTable dtProg = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The physical path is the site root's Install folder, mapped through Server.MapPath,
            // with setup.xml appended.
            string XmlFilePath = Server.MapPath("/" + HelperCode.SiteHelper.GetSiteBasic(HelperCode.SiteBasicItem.SiteRoot) + "/Install/") + "setup.xml";
            if (System.IO.File.Exists(XmlFilePath))
            {
                BindProg(XmlFilePath);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                Response.Redirect("/" + HelperCode.SiteHelper.GetSiteBasic(HelperCode.SiteBasicItem.SiteRoot) + "/MiniMessage.aspx");
            }
        }

        /// <summary>
        /// 绑定程序包信息
        /// </summary>
        /// <param name="XmlFile"></param>
        private void BindProg(string XmlFile)
        {
            //创建表头
            dtProg.Columns.Add("ProgName", typeof(string));
            dtProg.Columns.Add("ProgVer", typeof(string));
            dtProg.Columns.Add("ProgSoft", typeof(string));
            dtProg.Columns.Add("ProgFile", typeof(string));

            // These locals keep the last non-empty value seen across nodes, but a row only gets a
            // value when its own node has that element.
            string ProgName = "";
            string ProgSoft = "";
            string ProgVer = "";
            string ProgFile = "";

            // Each child of the first "Obtetro" node becomes one row, even when none of its
            // elements match.
            foreach (System.Xml.XmlNode Node in getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                DataRow NewRow = dtProg.NewRow();
                foreach (System.Xml.XmlNode childNode in Node.ChildNodes)
                {
                    // Element names are compared exactly: 名称 fills ProgName, 标识 ProgSoft, 版本
                    // ProgVer and 文件 ProgFile. An absent or empty element leaves that column
                    // DBNull.
                    if (childNode.Name == "名称")
                    {
                        if (childNode.InnerText != "")
                        {
                            ProgName = childNode.InnerText;
                            NewRow["ProgName"] = ProgName;
                        }
                    }
                    if (childNode.Name == "标识")
                    {
                        if (childNode.InnerText != "")
                        {
                            ProgSoft = childNode.InnerText;
                            NewRow["ProgSoft"] = ProgSoft;
                        }
                    }
                    if (childNode.Name == "版本")
                    {
                        if (childNode.InnerText != "")
                        {
                            ProgVer = childNode.InnerText;
                            NewRow["ProgVer"] = ProgVer;
                        }
                    }
                    if (childNode.Name == "文件")
                    {
                        if (childNode.InnerText != "")
                        {
                            ProgFile = childNode.InnerText;
                            NewRow["ProgFile"] = ProgFile;
                        }
                    }
                }
                dtProg.Rows.Add(NewRow);
            }

            Session["dtProg"] = dtProg;
        }
        private HelperCode.XmlHelper getXmlHelper(string Path)
        {
            oXmlHelper.LoadXML(Path, HelperCode.XmlHelper.LoadType.FromLocalFile);
            return oXmlHelper;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.Remove("ErrMsg");
            Session["InstallStep"] = 4;
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }
    }
}
