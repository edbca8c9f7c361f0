/*
 * Install step 3: on every load it reads setup.xml from the site's Install folder into a
 * four-column module table and saves that table in Session["dtProg"] for step 4. If the file is
 * absent, it stores an error and redirects to MiniMessage.aspx. The button only moves
 * Session["InstallStep"] to 4, and relies on the table that the load saved during the same
 * postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.InstallCtrl
{
    public class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        protected Button btnSend;
        protected HtmlForm Form1;
        /// <summary>
        /// Filled by BindProg. Each request builds a new control instance, so this table starts
        /// empty and gets its columns once per request.
        /// </summary>
        public DataTable dtProg = new DataTable();
        private XmlHelper oXmlHelper = new XmlHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            string path;
            path = Server.MapPath("/" +SiteHelper.GetSiteBasic(7) + "/Install/") + "setup.xml";
            if (System.IO.File.Exists(path))
            {
                BindProg(path);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                // Redirect(string) ends the response, so btnSend_Click never runs on a postback
                // when the file is missing.
                Response.Redirect("/" +SiteHelper.GetSiteBasic(7)+ "/MiniMessage.aspx");
            }
        }

        #region BindProg
        private void BindProg(string XmlFile)
        {
            // The columns go onto the field table, so BindProg can run only once per instance; a
            // second Add with the same name would throw.
            dtProg.Columns.Add("ProgName", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgVer", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgSoft", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgFile", System.Type.GetType("System.String"));
            string ProgName = "";
            string ProgSoft = "";
            string ProgVer = "";
            string ProgFile = "";
            // Each child of the first "Obtetro" node is one module, and its child elements fill
            // the four columns by element name. An empty element leaves its column DBNull.
            // Elements with other names are ignored.
            foreach (XmlNode GeneralNode in getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                // A row is added for each module even when none of its elements match, which
                // leaves an all-DBNull row; step 4 turns that row's DBNull ProgFile into an empty
                // file name.
                DataRow myProgRow = dtProg.NewRow();
                foreach (XmlNode ProgNode in GeneralNode.ChildNodes)
                {
                    if (ProgNode.Name == "名称")
                    {
                        if (ProgNode.InnerText != "")
                        {
                            ProgName = ProgNode.InnerText;
                            myProgRow["ProgName"] = ProgName;
                        }
                    }
                    if (ProgNode.Name == "标识")
                    {
                        if (ProgNode.InnerText != "")
                        {
                            ProgSoft = ProgNode.InnerText;
                            myProgRow["ProgSoft"] = ProgSoft;
                        }
                    }
                    if (ProgNode.Name == "版本")
                    {
                        if (ProgNode.InnerText != "")
                        {
                            ProgVer = ProgNode.InnerText;
                            myProgRow["ProgVer"] = ProgVer;
                        }
                    }
                    if (ProgNode.Name == "文件")
                    {
                        if (ProgNode.InnerText != "")
                        {
                            ProgFile = ProgNode.InnerText;
                            myProgRow["ProgFile"] = ProgFile;
                        }
                    }
                }
                dtProg.Rows.Add(myProgRow);
            }
            // Step 4 reads this entry and sends the user back to step 3 when it is missing.
            Session["dtProg"] = dtProg;
        }
        #endregion

        /// <summary>
        /// Reloads the one shared XmlHelper from disk on every call and returns it, so the caller
        /// walks the freshly loaded document.
        /// </summary>
        private XmlHelper getXmlHelper(string Path)
        {
            oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
            return oXmlHelper;
        }

        /// <summary>
        /// Page_Load has already run again on this postback and refreshed Session["dtProg"] before
        /// this handler fires.
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.Remove("ErrMsg");
            Session["InstallStep"] = 4;
            Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
        }
    }
}
