/*
 * Never renders itself and always redirects onward. If Obtetro.config is missing from the folder
 * mapped from /SiteStats, the visitor goes to the installer. Otherwise a session holding
 * UserInfoID goes to the admin index, and any other visitor goes to /Main/MiniDefault.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.SiteStats.SysCode;

namespace Obtetro.SiteStats
{
    public class MiniDefault : System.Web.UI.Page
    {
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;

        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;
            if (File.Exists(Server.MapPath("/SiteStats\\") + "Obtetro.config") == false)
            {
                Session.Remove("InstallStep");
                // Passing true ends the response here, so the session check below only runs once
                // the config file exists.
                Response.Redirect("/SiteStats/Install/Default.aspx", true);
            }
            if (Session["UserInfoID"] != null)
            {
                Response.Redirect("/Main/SysMgt/AdminIndex.aspx");
            }
            else
            {
                Response.Redirect("/Main/MiniDefault.aspx");
            }
        }
    }
}
