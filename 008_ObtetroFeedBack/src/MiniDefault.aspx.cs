/*
 * Entry page that sends the visitor on. It goes to the installer when Obtetro.config is missing
 * from the FeedBack folder, to the admin index when a user id is in the session, and otherwise to
 * the main login page.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

using Obtetro.FeedBack;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack
{
    /// <summary>
    /// name:MiniDefault.aspx
    /// createtime:2005-12-08
    /// Description:跳转到后台主页或登录界面
    /// </summary>
    public class MiniDefault : System.Web.UI.Page
    {
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;

        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;

            // 将网站设置为隐藏状态，访问到此文件时，检查是否已经上传Qihezi文件夹
            string FlgConfig= Server.MapPath("/FeedBack\\") + "Obtetro.config";
            if (!System.IO.File.Exists(FlgConfig))
            {
                Session.Remove("InstallStep");
                // The true argument ends the response here, so the session check below never runs
                // for an uninstalled site; the InstallStep session value is removed before the
                // redirect.
                Response.Redirect("/FeedBack/Install/Default.aspx", true);
            }

            //根据session是否为空进行跳转，为空则跳转到登陆界面；
            //反之亦然。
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
