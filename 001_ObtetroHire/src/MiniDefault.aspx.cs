/*
 * Entry page that always redirects. It sends the request to the installer when the config file is
 * missing; otherwise it goes to the admin index or the mini default page, depending on login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire
{
    /// <summary>
    /// 无框架主界面页（首页）
    /// </summary>
    public partial class MiniDefault : System.Web.UI.Page
    {
        protected Obtetro.Hire.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
        #region 页面装载（首先判断配置文件是否存在，不存在则转至安装页，随后根据登陆状态跳转至不同页面）
        protected void Page_Load(object sender, EventArgs e)
        {
            this.MiniFoot1.Visible = true;
            string FilePathName = Server.MapPath(@"/Hire\") + "Obtetro.config";
            if (!(System.IO.File.Exists(FilePathName)))
            {
                Session.Remove("InstallStep");
                // Passing true ends the response here, so the login check below never runs before
                // installation.
                Response.Redirect("/Hire/Install/Default.aspx", true);
            }
            // Login is judged only by a non-null UserInfoID session value.
            if (Session["UserInfoID"] != null)
            {
                Response.Redirect("/Main/SysMgt/AdminIndex.aspx");
            }
            else
            {
                Response.Redirect("/Main/MiniDefault.aspx");
            }
        }
        #endregion
    }
}
