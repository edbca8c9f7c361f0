/*
 * Runs the first install step: while the session step is 1 it stops with an error if the site's
 * root Web.config is missing or Obtetro.config already exists in the site folder. It then probes
 * the server and enables the continue button only when every check passes. The continue handler
 * clears the session and sets the step to 2 before reloading Default.aspx. InstallCtrl_XieYi is an
 * empty page class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using System.Data.SqlClient;
using System.IO;


namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button btnSend;

        #region SysCheck
        /// <summary>
        /// Each check flag is 1 for pass and 0 for fail; IsSql is always set to 1, so only IsOS and
        /// IsPower can keep the button disabled.
        /// </summary>
        public byte IsSql;
        public byte IsOS;
        public byte IsPower;
        public string BasicClip;
        #endregion


        protected void Page_Load(object sender, System.EventArgs e)
        {
            byte IStep = 1;

            // A missing step value starts the installer at step 1 and stores it, so later requests
            // always find a value.
            if (Session["InstallStep"] != null)
            {
                IStep = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                IStep = 1;
            }
            if (IStep == 1)
            {
                Session.Remove("ErrMsg");
                #region 是否全新安装版本？必须先安装主程序再安装附加控件！
                // Response.Redirect ends the request, so a failed check here stops the rest of
                // Page_Load.
                string ConfigPath = Server.MapPath("/") + "Web.config";
                if (!File.Exists(ConfigPath))
                {
                    Session["ErrMsg"] = "错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx");
                }
                // This is the same path Step6 writes at the end of installation, so its presence
                // marks a finished install.
                string ConfigPathDel = Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) + "\\Obtetro.config";
                if (File.Exists(ConfigPathDel))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Qihezi.config文件。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/MiniMessage.aspx");
                }
                #endregion
                #region 检查服务器
                IOHelper oIOHelper = new IOHelper();
                BasicClip = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "/");
                string LogFile = BasicClip + "log.txt";//写入权限检查
                // Writing and then deleting a throwaway log file shows the site folder is
                // writable; an exception from either call sets IsPower to 0.
                try
                {
                    oIOHelper.WriteText(LogFile, "InstallTime:" + DateTime.Now, "gb2312");
                    File.Delete(LogFile);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }
                // A major OS version of 5 or more passes; for example, 6 passes and 4 fails.
                int v = System.Environment.OSVersion.Version.Major;
                if (v >= 5)
                    IsOS = 1;
                else
                    IsOS = 0;
                IsSql = 1;
                if (IsSql == 1 && IsOS == 1 && IsPower==1)
                {
                    btnSend.Enabled = true;
                }
                #endregion
            }
        }

        #region ShowSuccess
        protected void btnSend_Click(object sender, EventArgs e)
        {
            // Clearing the whole session drops ErrMsg and every other value before step 2; the
            // timestamp in the query string makes each redirect URL different.
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }
        #endregion

    }

    public class InstallCtrl_XieYi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
