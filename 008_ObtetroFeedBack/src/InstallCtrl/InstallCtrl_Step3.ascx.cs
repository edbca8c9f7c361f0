/*
 * Lists the programs to be installed by reading Install/setup.xml under the site folder into
 * dtProg, with one row per child of the first Obtetro node, and stores the table in session under
 * dtProg. A missing setup.xml stores an error and redirects to MiniMessage.aspx. The continue
 * button only advances the session to step 4.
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
using Obtetro.FeedBack.HelperCode;
using System.IO;


namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private XmlHelper oXmlHelper = new XmlHelper();
        /// <summary>
        /// This table is rebuilt on every request, postbacks included, because Page_Load calls
        /// BindProg each time the file exists.
        /// </summary>
        public DataTable dtProg = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string FilePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/Install/") + "setup.xml";
            if (File.Exists(FilePath))
            {
                BindProg(FilePath);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx");
            }
        }

        private void BindProg(string XmlFile)
        {
            // All four columns are strings; a column whose tag is missing or empty stays DBNull in
            // that row.
            dtProg.Columns.Add("ProgName", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgVer", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgSoft", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgFile", System.Type.GetType("System.String"));
            // These locals keep the last non-empty value across rows, but each is written to the
            // row only in the branch that sets it, so no value carries into the next row.
            string __ProgName = "";
            string __ProgSoft = "";
            string __ProgVer = "";
            string __ProgFile = "";
            // Each child element becomes one row; its own child tags are matched by exact name,
            // and tags with any other name are ignored.
            foreach (XmlNode criteriaElement in this.getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                System.Data.DataRow dr = dtProg.NewRow();
                foreach (XmlNode item in criteriaElement.ChildNodes)
                {
                    if (item.Name == "名称")
                    {
                        if (item.InnerText != "")
                        {
                            __ProgName = item.InnerText;
                            dr["ProgName"] = __ProgName;
                        }
                    }
                    if (item.Name == "标识")
                    {
                        if (item.InnerText != "")
                        {
                            __ProgSoft = item.InnerText;
                            dr["ProgSoft"] = __ProgSoft;
                        }
                    }
                    if (item.Name == "版本")
                    {
                        if (item.InnerText != "")
                        {
                            __ProgVer = item.InnerText;
                            dr["ProgVer"] = __ProgVer;
                        }
                    }
                    if (item.Name == "文件")
                    {
                        if (item.InnerText != "")
                        {
                            __ProgFile = item.InnerText;
                            dr["ProgFile"] = __ProgFile;
                        }
                    }
                }
                dtProg.Rows.Add(dr);
            }
            Session["dtProg"] = dtProg;
        }

        /// <summary>
        /// Each call reloads the shared oXmlHelper from the given local file, so the returned
        /// helper reflects that file.
        /// </summary>
        private XmlHelper getXmlHelper(string Path)
        {
            this.oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
            return this.oXmlHelper;
        }

        #region ShowSuccess
        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.Remove("ErrMsg");
            Session["InstallStep"] = 4;
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }
        #endregion

    }
}
