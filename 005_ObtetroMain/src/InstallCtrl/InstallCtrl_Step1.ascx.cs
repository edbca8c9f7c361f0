/*
 * First installer step: on each load while InstallStep is 1 it refuses to run when a Web.config
 * already exists, then checks that a file can be written and deleted in the site root and that the
 * OS major.minor version is at least 5, enabling Next only when every check passes. Next clears
 * the session, sets InstallStep to 2 and reloads the installer page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.Main.HelperCode;
using System.Data.SqlClient;


namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step1 : System.Web.UI.UserControl
    {
        protected Button btnSend;
        /// <summary>
        /// Pass flags for the markup, 1 meaning passed; IsSql is always set to 1.
        /// </summary>
        public byte IsSql;
        public byte IsOS;
        public byte IsPower;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing InstallStep is stored as 1, so a fresh session starts here.
            byte bytStep = 1;
            if (Session["InstallStep"] != null)
            {
                bytStep = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                bytStep = 1;
            }
            if (bytStep == 1)
            {
                Session.Remove("ErrMsg");
                string LastPath = Server.MapPath("/") + "Web.config";
                const string strCFGFile = "log.config";
                if (File.Exists(LastPath))
                {
                    Session["ErrMsg"] = "错误，禁止执行安装，如想重新安装，请删除Web.config文件。";
                    Response.Redirect("/Main/MiniDefault.aspx");
                }
                IOHelper objIOHelper = new IOHelper();
                string strPath = Server.MapPath("/");
                string strFile = strPath + strCFGFile;
                // Any exception writing or deleting the probe file marks the root as not writable.
                try
                {
                    objIOHelper.WriteText(strFile, "InstallTime:" + DateTime.Now, "gb2312");
                    File.Delete(strFile);
                    IsPower = 1;
                }
                catch
                {
                    IsPower = 0;
                }
                // E.g. "6.1.7601.65536" loses its dots to "61760165536", then a dot goes after the
                // major's digit count (1) giving "6.1760165536", about 6.18, which passes;
                // "10.0.19041.0" becomes "10.0190410".
                string strOSVersion = System.Environment.OSVersion.Version.ToString();

                strOSVersion = strOSVersion.Replace(".", "");
                strOSVersion = strOSVersion.Insert(System.Environment.OSVersion.Version.Major.ToString().Length, ".");

                double osVersion;
                osVersion = double.Parse(strOSVersion);
                if (osVersion >= 5)
                {
                    IsOS = 1;
                }
                else
                {
                    IsOS = 0;
                }
                
                IsSql = 1;
                if (IsSql == 1 && IsOS == 1 && IsPower == 1)
                {
                    btnSend.Enabled = true;
                }
            }
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            Session.RemoveAll();
            Session["InstallStep"] = 2;
            // The t value is the current time, so each redirect URL differs.
            Response.Redirect("Default.aspx?t=" + DateTime.Now);

        }
    }
}
