/*
 * Reads the installer's setup.xml and turns each program entry in it into a row of a four-column
 * string table. That table is kept in session under dtProg for the database step, which runs each
 * row's ProgFile script. Page_Load runs on every request, including the button postback, so the
 * table is rebuilt before btnSend_Click moves the session to Step4. A missing setup.xml sends the
 * user to MiniMessage.aspx with an error instead.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.IO;
using System.Xml;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        protected Button btnSend;
        protected HtmlForm Form1;

        /// <summary>
        /// One helper instance is reused; getXmlHelper reloads it from the file on every call.
        /// </summary>
        XmlHelper oXmlHelper = new XmlHelper();
        public DataTable dtProg = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {

            // The file is looked for under /<site web name>/Install/ inside the web root, with the
            // site name taken from the site settings.
            String SqlScript = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/") + "setup.xml";

            if (File.Exists(SqlScript))
            {
                BindProg(SqlScript);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/MiniMessage.aspx");
            }
        }

        private void BindProg(String XmlFile)
        {
            // dtProg is a new field for each page instance, so these text columns are added once
            // per request.
            dtProg.Columns.Add("ProgName", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgVer", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgSoft", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgFile", Type.GetType("System.String"));

            String ProgName = "";
            String ProgSoft = "";
            String ProgVer = "";
            String ProgFile = "";

            // Each child of the node returned for Obtetro is one program; its child elements 名称,
            // 标识, 版本 and 文件 are matched by name onto ProgName, ProgSoft, ProgVer and ProgFile.
            foreach (XmlNode xnProg in getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                DataRow dr = dtProg.NewRow();
                foreach (XmlNode xn in xnProg.ChildNodes)
                {
                    if (xn.Name == "名称")
                    {
                        // Empty elements are skipped. A program with an empty 版本 therefore keeps
                        // DBNull in ProgVer, not an empty string or the previous program's value.
                        if (xn.InnerText != "")
                        {
                            ProgName = xn.InnerText;
                            dr["ProgName"] = ProgName;
                        }
                    }
                    if (xn.Name == "标识")
                    {
                        if (xn.InnerText != "")
                        {
                            ProgSoft = xn.InnerText;
                            dr["ProgSoft"] = ProgSoft;
                        }
                    }
                    if (xn.Name == "版本")
                    {
                        if (xn.InnerText != "")
                        {
                            ProgVer = xn.InnerText;
                            dr["ProgVer"] = ProgVer;
                        }
                    }
                    if (xn.Name == "文件")
                    {
                        if (xn.InnerText != "")
                        {
                            ProgFile = xn.InnerText;
                            dr["ProgFile"] = ProgFile;
                        }
                    }
                }
                dtProg.Rows.Add(dr);
            }
            Session["dtProg"] = dtProg;

        }

        private XmlHelper getXmlHelper(String Path)
        {
            oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
            return oXmlHelper;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.Remove("ErrMsg");
            Session["InstallStep"] = RStep.Step4;
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }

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
    }
}
