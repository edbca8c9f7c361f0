/*
 * Acts only as a router and never shows its own content. It sends the visitor to the installer
 * when the configuration file is missing, to the admin index when a user is logged in, and to the
 * public mini home page otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.MiniCtrl;

namespace Obtetro.HtmlCreater
{
    public class MiniDefault : System.Web.UI.Page
    {
        protected new MiniCtrl_MiniHead MiniHead1;
        protected new MiniCtrl_MiniMessage MiniMessage1;
        protected new MiniCtrl_MiniLeft MiniLeft1;
        protected new MiniCtrl_MiniFoot MiniFoot1;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;
            string DbFileName = Server.MapPath("/HtmlCreater\\") + "Obtetro.config";
            if (!System.IO.File.Exists(DbFileName))
            {
                Session.Remove("InstallStep");
                // Passing true ends the request here, so the login test below never runs before
                // setup is done.
                Response.Redirect("/HtmlCreater/Install/Default.aspx",true);
            }

            // A UserInfoID in session is all that counts as logged in here; nothing else is
            // checked.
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
