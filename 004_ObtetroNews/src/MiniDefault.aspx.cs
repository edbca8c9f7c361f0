/*
 * Sends the visitor to the installer when the site config file is missing. Otherwise it forwards
 * signed-in users to the admin home and everyone else to the mini default page.
 */
using System;
using System.IO;
using System.Web.UI;

namespace Obtetro.News
{
    public class MiniDefault : System.Web.UI.Page
    {
        protected MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;

        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;
            String strCfgPath = Server.MapPath("/News"+"\\") + "Obtetro.config";
            if (File.Exists(strCfgPath) == false)
            {
                Session.Remove("InstallStep");
                // Passing true ends the response here, so the session-based redirects below never
                // run for a site that has no config file.
                Response.Redirect("/News/Install/Default.aspx", true);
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
