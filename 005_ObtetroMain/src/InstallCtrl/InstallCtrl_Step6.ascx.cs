/*
 * Final step: when InstallStep is 6 and a connection string is in session, it writes Web.config
 * from Web.config.xml with the connection string in place of the MainDBConn placeholder, copies
 * each program's Obtetro.config.xml to Obtetro.config, restores main.css from main_bak.css, clears
 * the cache and ends the session. Once Web.config exists, Step1 refuses to run again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        IOHelper oIOHelper = new IOHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                byte bytStep = byte.Parse(Session["InstallStep"].ToString());
                if (bytStep == 6)
                {
                    // Abandon takes effect only after the request ends, so DBConn and dtProg can
                    // still be read below.
                    Session.Abandon();
                    Session.Remove("InstallStep");
                    if (Session["DBConn"] != null)
                    {
                        string strDBConn = Session["DBConn"].ToString();
                        DoConfig(strDBConn);
                        DoMainCss();


                        //删除缓存                 
                        Cachehelper objCache = new Cachehelper();
                        objCache.DoCacheClearAll();

                        Session.Clear();
                        Session.Abandon();

                    }
                }
            }
        }
        private void DoConfig(string DBConn)
        {
            string readPath = Server.MapPath("/") + "Web.config.xml";
            string writePath = Server.MapPath("/") + "Web.config";
            string text;

            text = oIOHelper.ReadText(readPath, "UTF-8");
            // Replaces every occurrence of MainDBConn in the template.
            text = text.Replace("MainDBConn", DBConn);
            oIOHelper.WriteText(writePath, text, "UTF-8");

            //初始化文件

            if (Session["dtProg"] != null)
            {
                DataTable dtProg = (DataTable)Session["dtProg"];
                for (int i = 0; i < dtProg.Rows.Count; i++)
                {
                    // ProgSoft names a folder under the site root, e.g. "Blog" copies
                    // /Blog\Obtetro.config.xml to /Blog\Obtetro.config; a DBNull ProgSoft becomes
                    // an empty string and points at the root itself.
                    readPath = Server.MapPath("/" + dtProg.Rows[i]["ProgSoft"].ToString()) + "\\Obtetro.config.xml";
                    writePath = Server.MapPath("/" + dtProg.Rows[i]["ProgSoft"].ToString()) + "\\Obtetro.config";
                    text = oIOHelper.ReadText(readPath, "UTF-8");
                    oIOHelper.WriteText(writePath, text, "UTF-8");
                }
            }


        }

        /// <summary>
        /// Overwrites main.css with the contents of main_bak.css.
        /// </summary>
        private void DoMainCss()
        {
            string readPath = Server.MapPath("/") + @"Main\Styles\main_bak.css";
            string writePath = Server.MapPath("/") + @"Main\Styles\main.css";
            string text;
            text = oIOHelper.ReadText(readPath, "UTF-8");
            oIOHelper.WriteText(writePath, text, "UTF-8");

        }
    }
}
