/*
 * First installer step: checks that the install can run and enables the next-step button only when
 * it can. On step 1 it clears the previous error. It redirects to the message page if the root
 * Web.config is missing or if Obtetro.config already exists under the site path. It then sets
 * IsPower, IsOS and IsSql for the markup to show. The button click wipes the session and moves the
 * install to step 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        public byte IsSql;
        public byte IsOS;
        public byte IsPower;
        public string BasicClip;
        protected Button btnSend;
        protected void Page_Load(object sender, EventArgs e)
        {
            byte Step = 1;
            if (Session["InstallStep"] != null)
            {
                // The checks run only while the session is on step 1, so the control does nothing
                // on other steps.
                Step = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                Step = 1;
            }
            if (Step == 1)
            {
                Session.Remove("ErrMsg");


                //检测Main主文件存不存在配置配置文件

                string XmlFile = Server.MapPath("/") + "Web.config";
                if (!System.IO.File.Exists(XmlFile))
                {
                    Session["ErrMsg"] = "错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/MiniMessage.aspx");
                }

                //检查插件是否可以安装
                string XmlFile2 = Server.MapPath("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath))+ "\\Obtetro.config";
                // An existing Obtetro.config blocks a second install; that file has to be deleted
                // before reinstalling.
                if (System.IO.File.Exists(XmlFile2))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Obtetro.config文件。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/MiniMessage.aspx");
                }

                IOHelper oIOHelper = new IOHelper();
                BasicClip = Server.MapPath("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/");
                //检查目录权限
                string logFilePath = BasicClip + "log.txt";
                try
                {
                    // Writing and then deleting log.txt in the site folder tests that the process
                    // can create and delete files there. Any exception marks the permission check
                    // as failed.
                    oIOHelper.WriteText(logFilePath, "InstallTime:" + System.DateTime.Now, "gb2312");
                    System.IO.File.Delete(logFilePath);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }

                //检测操作系统

                string osVersionText = System.Environment.OSVersion.Version.ToString();
                osVersionText = osVersionText.Replace(".", "");
                // Example: version "6.1.7601.65536" loses its dots to become "61760165536". A dot
                // is then inserted after the major version's digits, giving 6.1760165536, which
                // passes the >= 5 test.
                osVersionText = osVersionText.Insert(System.Environment.OSVersion.Version.Major.ToString().Length, ".");
                double osVersion = double.Parse(osVersionText);
                if (osVersion >= 5)
                {
                    IsOS = 1;
                }
                else
                {
                    IsOS = 0;
                }

                IsSql = 1;

                if ((IsSql == 1 && IsOS == 1) && IsPower == 1)
                {
                    // Otherwise the button keeps the Enabled state the markup gave it.
                    btnSend.Enabled = true;
                }
            }

        }
        protected void btnSend_Click(object sender, EventArgs e)
        {

            // Clears every session value, including ErrMsg and any earlier install data, before
            // setting the next step.
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            // The timestamp only makes each redirect URL different.
            Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
        }
    }
}
