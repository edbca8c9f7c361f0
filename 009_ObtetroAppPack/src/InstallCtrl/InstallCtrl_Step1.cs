/*
 * Runs the first install step. On load it checks that the main site exists, that no previous
 * install left its config file, and that the app folder is writable and the OS version is high
 * enough. Only when every check passes does it enable the button, which records step 2 in
 * Session["InstallStep"]. Progress is carried in that session value, and Session["ErrMsg"] holds
 * the message to show after a redirect.
 */
namespace Obtetro.AppPack.InstallCtrl
{
    using System;
    using System.IO;
    using Obtetro.AppPack.HelperCode;
    using System.Web.UI;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        
        protected System.Web.UI.WebControls.Button btnSend;
        
        public byte IsSql;
        
        public byte IsOS;
        
        public byte IsPower;
        
        public string BasicClip;
        
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A missing session value means a fresh visit, so the wizard starts at step 1.
            byte AStep = 1;
            if (Session["InstallStep"] != null)
            {
                AStep = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                AStep = 1;
            }
            if (AStep == 1)
            {
                Session.Remove("ErrMsg");
                // Response.Redirect ends the request, so a missing root Web.config stops the
                // remaining checks and shows ErrMsg on MiniMessage.aspx.
                string FileName = Server.MapPath("/") + "Web.config";
                if (System.IO.File.Exists(FileName) == false)
                {
                    Session["ErrMsg"] = "错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/MiniMessage.aspx");
                }
                // An existing config file in the app folder means installation already ran, so the
                // step refuses to continue.
                string file_obtetro = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName)) + "\\Obtetro.config";
                if (System.IO.File.Exists(file_obtetro))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Qihezi.config文件。";
                    Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/MiniMessage.aspx");
                }
                IOHelper oIOHelp = new IOHelper();
                BasicClip = this.Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/");
                string FilePath = BasicClip + "log.txt";
                // Write permission is probed by writing and then deleting log.txt; any failure
                // sets IsPower to 0.
                try
                {
                    oIOHelp.WriteText(FilePath, ("InstallTime:" + System.DateTime.Now), "gb2312");
                    System.IO.File.Delete(FilePath);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }
                string osVersionText = System.Environment.OSVersion.Version.ToString();
                osVersionText = osVersionText.Replace(".", "");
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
                // IsSql is always 1, so only the OS and permission checks decide, and nothing here
                // disables the button.
                IsSql = 1;
                if ((IsSql == 1) 
                            && ((IsOS == 1) && (IsPower == 1)))
                {
                    btnSend.Enabled = true;
                }
            }
        }
        
        /// <summary>
        /// RemoveAll clears any earlier state and message before step 2 is recorded.
        /// </summary>
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
        }
    }
}
