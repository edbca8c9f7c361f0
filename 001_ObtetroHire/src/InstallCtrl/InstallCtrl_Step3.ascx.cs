/*
 * Lists the modules to install. It reads setup.xml from the Install folder under the site path and
 * turns each module entry into a row of dtProg. The table is saved in Session["dtProg"], where
 * step 4 picks it up and runs each row's SQL file. If setup.xml is missing, the page stores an
 * error in Session["ErrMsg"] and redirects to MiniMessage.aspx. The button moves InstallStep to 4
 * and reloads Default.aspx.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;
using Obtetro.Hire.SysCode;

#endregion

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_Step3 : System.Web.UI.UserControl
    {
        #region Fields

        /// <summary>
        /// Each request gets a new table, so BindProg can add its four columns without clashing
        /// with earlier ones.
        /// </summary>
        public DataTable dtProg = new DataTable();


        XmlHelper oXmlHelper = new XmlHelper();

        protected Button btnSend;
        protected HtmlForm Form1;

        #endregion

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Example: if SitePath is Setup, this maps /Setup/Install/ and appends setup.xml.
            string FindPath = Server.MapPath(("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/")) + "setup.xml";
            if (System.IO.File.Exists(FindPath))
            {
                BindProg(FindPath);
            }
            else
            {
                Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/MiniMessage.aspx");
            }
        }
        #region 绑定安装模块

        /// <summary>
        /// One row per child of the first Obtetro node, in file order, which is the order step 4
        /// runs the scripts.
        /// </summary>
        private void BindProg(string XmlFile)
        {
            dtProg.Columns.Add("ProgName", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgVer", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgSoft", System.Type.GetType("System.String"));
            dtProg.Columns.Add("ProgFile", System.Type.GetType("System.String"));

            string ProgName = "";
            string ProgSoft = "";
            string ProgVer = "";
            string ProgFile = "";

            // Each child of the first Obtetro node is one module. Its child elements 名称, 标识, 版本
            // and 文件 fill ProgName, ProgSoft, ProgVer and ProgFile.
            foreach (XmlNode prod in getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
            {
                DataRow dr = dtProg.NewRow();
                foreach (XmlNode cnode in prod.ChildNodes)
                {
                    if (cnode.Name == "名称")
                    {
                        // An empty or absent element leaves that column DBNull in the row.
                        if (cnode.InnerText != "")
                        {
                            ProgName = cnode.InnerText;
                            dr["ProgName"] = ProgName;
                        }
                    }
                    if (cnode.Name == "标识")
                    {
                        if (cnode.InnerText != "")
                        {
                            ProgSoft = cnode.InnerText;
                            dr["ProgSoft"] = ProgSoft;
                        }
                    }
                    if (cnode.Name == "版本")
                    {
                        if (cnode.InnerText != "")
                        {
                            ProgVer = cnode.InnerText;
                            dr["ProgVer"] = ProgVer;
                        }
                    }
                    if (cnode.Name == "文件")
                    {
                        if (cnode.InnerText != "")
                        {
                            ProgFile = cnode.InnerText;
                            dr["ProgFile"] = ProgFile;
                        }
                    }

                }
                // The row is added even when none of the four elements was found.
                dtProg.Rows.Add(dr);
            }
            Session["dtProg"] = dtProg;
        }

        private XmlHelper getXmlHelper(string Path)
        {
            // The one shared helper reloads the file from disk on each call.
            oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
            return oXmlHelper;
        }

        #endregion

        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.Remove("ErrMsg");
            // Step 4 checks Session["dtProg"] and sends the user back to step 3 when it is absent.
            Session["InstallStep"] = 4;
            // The t value is the current time, so each redirect URL differs.
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }
    }
}
