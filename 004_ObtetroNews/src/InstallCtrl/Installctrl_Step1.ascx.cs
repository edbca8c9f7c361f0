/*
 * Runs the first installer step. On the first visit it checks four things and stores each result
 * as a 1 or 0 flag: the host application's Web.config exists, no Obtetro.config exists yet, the
 * site folder is writable, and the OS major version is at least 5. The send button is enabled only
 * when every flag is 1. Clicking it resets the session, records step 2 and reloads Default.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;

namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        //数据库基本信息
        public byte IsSql;   
        //操作系统基本信息
        public byte IsOS;
        //是否具备写入权限信息
        public byte IsPower;
        //库文件夹物理位置
        public string BasicClip;

        protected void Page_Load(object sender, EventArgs e)
        {
            //作为安装第一步页面首先检测要安装的数据库是否已存在 
            //如果存在则继续安装未安装过的数据表 不存在则提示不存在
            //
            //作为安装第二步页面首先检查是否执行过第一步条件
            //第一步内容是页面执行检查服务器的基本信息
            //第二步内容是显示服务器信息
            byte BID = 1;
            // The step number is stored in session as an int and read back through its string
            // form, so a value above 255 would make byte.Parse throw.
            if (Session["InstallStep"] != null)
            {
                BID = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                BID = 1;
            }
            if (BID == 1)
            {
                //执行第一步内容
                Session.Remove("ErrMsg");
                string configFile = Server.MapPath("/") + "Web.config";
                if (!System.IO.File.Exists(configFile))
                {
                    Session["ErrMsg"] = "错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
                    // Response.Redirect ends the request here, so the later checks never run when
                    // Web.config is absent.
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/MiniMessage.aspx");
                }

                string newsystem = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot)) + "\\Obtetro.config";
                // Obtetro.config is written when installation finishes, so its presence blocks a
                // second run.
                if (System.IO.File.Exists(newsystem))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Obtetro.config文件。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/MiniMessage.aspx");
                }

                //执行检查是否有权限写入库文件 以及库文件存放路径
                //写入临时日志 然后删除 执行服务器具备写入权限检测
                IOHelper oIOHelper = new IOHelper();
                BasicClip = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/");
                string LogFile = BasicClip + "log.txt";
                // Writing and then deleting log.txt in the site folder proves write access; a
                // failure in either call leaves IsPower at 0.
                try
                {
                    oIOHelper.WriteText(LogFile, "InstallTime:" + System.DateTime.Now, "gb2312");
                    System.IO.File.Delete(LogFile);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }
                //===============================
                //执行服务器操作系统版本检测
                int iOSMajor = System.Environment.OSVersion.Version.Major;
                if (iOSMajor >= 5)
                {
                    IsOS = 1;
                }
                else
                {
                    IsOS = 0;
                }
                //======================================
                //约定 1 是 ；0否
                //执行数据库确认
                //当前服务器默认Sqlserver 2000 2005
                IsSql = 1;
                // btnSend keeps its markup state unless all three checks pass.
                if (IsSql == 1 && IsOS == 1 && IsPower == 1)
                {
                    btnSend.Enabled = true;
                }
            }
        }



        protected void btnSend_Click(object sender, EventArgs e)
        {
            // Clearing the whole session also drops any ErrMsg from an earlier attempt before step
            // 2 is recorded.
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
        }
    }
}
