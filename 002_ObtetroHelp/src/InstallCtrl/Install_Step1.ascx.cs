/*
 * Runs the first install wizard step. While the session step is 1, each load refuses to continue
 * if the main site's Web.config is missing or Obtetro.config already exists. It then tests write
 * access to the plugin folder and checks the OS version. The flags IsSql, IsOS and IsPower decide
 * whether btnSend is enabled. Clicking btnSend resets the session and moves the wizard to step 2
 * by redirecting to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;
namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        protected Button btnSend;
        /// <summary>
        /// Each flag is 1 for pass and 0 for fail; Page_Load sets IsSql to 1 without any check.
        /// </summary>
        public byte IsSql = 0;
        public byte IsOS = 0;
        public byte IsPower = 0;
        public string BasicClip = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            byte intStep = 1;
            // A missing InstallStep starts the wizard at 1; a non-numeric or out-of-byte value
            // makes byte.Parse throw.
            if (Session["InstallStep"] != null)
            {
                intStep = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                intStep = 1;
            }
           
            if (intStep == 1)
            {
                // Clearing ErrMsg first means only this load's checks can set it.
                Session.Remove("ErrMsg");
                //判断主程序是否已经安装
                string strMainWeb = Server.MapPath("/") + "Web.config";
                if (!File.Exists(strMainWeb))
                {
                    Session["ErrMsg"] = "错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
                    // Response.Redirect with one argument ends the request, so none of the later
                    // checks run after a failed one.
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/MiniMessage.aspx");
                }
                //判断是否已经安装
                string strFile = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName)) + "\\Obtetro.config";
                // Step6 writes Obtetro.config to this same path, so a finished install blocks this
                // step from running again.
                if (File.Exists(strFile))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Qihezi.config文件。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/MiniMessage.aspx");
                }
                //文件读写权限
                IOHelper oIOHelper = new IOHelper();
                BasicClip = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/");
                string logFile = BasicClip + "log.txt";
                // Writing and then deleting log.txt tests both rights on the plugin folder; an
                // exception in either call leaves IsPower at 0.
                try
                {
                    oIOHelper.WriteText(logFile, "InstallTime:" + DateTime.Now, "gb2312");
                    File.Delete(logFile);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }
                //操作系统验检
                string strOSVersion = System.Environment.OSVersion.Version.ToString();
                // Dots are dropped and one is put back after the major version digits. Example:
                // "5.2.3790.0" becomes "5237900", then "5.237900", which parses to 5.2379.
                strOSVersion = strOSVersion.Replace(".", "");
                strOSVersion = strOSVersion.Insert(System.Environment.OSVersion.Version.Major.ToString().Length, ".");
                double OSVersion = double.Parse(strOSVersion);
                // A version such as 4.0.1381 becomes 4.01381, which is below 5.0 and fails.
                if (OSVersion >= 5.0)
                {
                    IsOS = 1;
                }
                else
                {
                    IsOS = 0;
                }
                IsSql = 1;
                // btnSend is enabled only here; if any flag is 0, the button keeps whatever
                // Enabled value it already had.
                if (IsSql == 1 && IsOS == 1 && IsPower == 1)
                {
                    btnSend.Enabled = true;
                }

            }
        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            // RemoveAll drops every session value before step 2 is stored, so InstallStep is the
            // only value carried into the next step.
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            // The current time in the query string makes each redirect URL distinct.
            Response.Redirect("Default.aspx?t=" + DateTime.Now);
        }
    }
}
