/*
 * Reads Main/Install/setup.xml on every load and turns each child of its first Obtetro node into
 * one row of name, version, identifier and file, stored in Session["dtProg"] where the final step
 * reads the ProgSoft column to pick folders. A missing setup.xml puts an error in session and
 * redirects away. Next clears the error and moves InstallStep to 4.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Xml;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Shared by getXmlHelper, which reloads the file into it on each call.
        /// </summary>
        private XmlHelper oXmlHelper = new XmlHelper();
        public DataTable dtProg = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            string xmlFile = Server.MapPath("/Main/Install/") + "setup.xml";
            if (File.Exists(xmlFile))
            {
                BindProg(xmlFile);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                Response.Redirect("/Main/MiniDefault.aspx");
            }

        }
        private void BindProg(string XmlFile)
        {
            // The control is rebuilt each request, so the columns are added to an empty table
            // every time; Step6 depends on the name ProgSoft.
            dtProg.Columns.Add("ProgName", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgVer", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgSoft", Type.GetType("System.String"));
            dtProg.Columns.Add("ProgFile", Type.GetType("System.String"));

            string strProgName = "";
            string strProgSoft = "";
            string strProgVer = "";
            string strProgFile = "";

            // Child elements are matched by four fixed names and others are ignored; an element
            // with empty text leaves its cell DBNull, e.g. an empty file element gives a row with
            // no ProgFile. The str variables are assigned only just before use, so no value
            // carries into the next row.
            foreach (XmlNode root in getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                DataRow dr = dtProg.NewRow();

                foreach (XmlNode TextNode in root.ChildNodes)
                {

                    if (TextNode.Name == "名称")
                    {
                        if (TextNode.InnerText != "")
                        {
                            strProgName = TextNode.InnerText;
                            dr["ProgName"] = strProgName;
                        }
                    }
                    if (TextNode.Name == "标识")
                    {
                        if (TextNode.InnerText != "")
                        {
                            strProgSoft = TextNode.InnerText;
                            dr["ProgSoft"] = strProgSoft;
                        }
                    }
                    if (TextNode.Name == "版本")
                    {
                        if (TextNode.InnerText != "")
                        {
                            strProgVer = TextNode.InnerText;
                            dr["ProgVer"] = strProgVer;
                        }
                    }
                    if (TextNode.Name == "文件")
                    {
                        if (TextNode.InnerText != "")
                        {
                            strProgFile = TextNode.InnerText;
                            dr["ProgFile"] = strProgFile;
                        }
                    }
                }
                dtProg.Rows.Add(dr);
            }
            // Rewritten on every load, postbacks included, so the session always holds the latest
            // parse.
            Session["dtProg"] = dtProg;
        }
        private XmlHelper getXmlHelper(string Path)
        {
            oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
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
