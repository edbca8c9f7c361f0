/*
 * Finishes installation on load, but only when Session["InstallStep"] is 6 and Session["DBConn"]
 * is present. It mirrors the app's CopyFile folder into the site's Main folder, writes the app's
 * config file from its .xml template, and clears the cache through Cachehelper. Writing that
 * config file is what makes step 1 refuse a later install.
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
    
    
    public class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        
        IOHelper oIOHelper = new IOHelper();
        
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
            if (Session["InstallStep"] != null)
            {
                byte AStep = byte.Parse(Session["InstallStep"].ToString());
                if (AStep == 6)
                {
                    // Abandon takes effect only when the request ends, so the session values read
                    // just below are still available.
                    Session.Abandon();
                    Cache.Remove("InstallStep");
                    if (Session["DBConn"] != null)
                    {
                        DoCopyFile();
                        string DBConn = Session["DBConn"].ToString();
                        DoConfig(DBConn);
                        Cachehelper oCache = new Cachehelper();
                        oCache.DoCacheClearAll();
                        Session.Clear();
                        Session.Abandon();
                    }
                }
            }
        }
        
        private void DoCopyFile()
        {
            // Nothing is copied when the CopyFile folder does not exist.
            string CopyFilePath = (this.Server.MapPath("/" + (SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "\\CopyFile\\")));
            string WebInfoFilePath = this.Server.MapPath("/Main\\");
            if (System.IO.Directory.Exists(CopyFilePath))
            {
                CopyDir(CopyFilePath, WebInfoFilePath);
            }
        }
        
        /// <summary>
        /// Recursively mirrors srcPath into aimPath and creates target folders as needed. A
        /// trailing separator is added so names can be appended, and each file is copied with
        /// overwrite only when IsCopy allows it.
        /// </summary>
        private void CopyDir(string srcPath, string aimPath)
        {
            if (aimPath[(aimPath.Length - 1)] != System.IO.Path.DirectorySeparatorChar)
            {
                aimPath = (aimPath + System.IO.Path.DirectorySeparatorChar);
            }
            if (System.IO.Directory.Exists(aimPath) == false)
            {
                System.IO.Directory.CreateDirectory(aimPath);
            }
            string[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);
            foreach (string file in fileList)
            {
                if (System.IO.Directory.Exists(file))
                {
                    CopyDir(file, (aimPath + System.IO.Path.GetFileName(file)));
                }
                else
                {
                    if (IsCopy(file, (aimPath + System.IO.Path.GetFileName(file))))
                    {
                        System.IO.File.Copy(file, (aimPath + System.IO.Path.GetFileName(file)), true);
                    }
                }
            }
        }
        
        private bool IsCopy(string srcFilePath, string aimFilePath)
        {
            bool isCopy = false;
            try
            {
                if (System.IO.File.Exists(aimFilePath) == true)
                {
                    if (srcFilePath.ToLower().EndsWith("js") || srcFilePath.ToLower().EndsWith("css"))
                    {
                        string src_str = oIOHelper.ReadText(srcFilePath, "UTF-8");
                        string src_ver = "";
                        if (src_str.Length > 10)
                        {
                            src_ver = src_str.Substring(2, 6);
                        }
                        string aim_str = oIOHelper.ReadText(aimFilePath, "UTF-8");
                        string aim_ver = "";
                        if (aim_str.Length > 10)
                        {
                            aim_ver = aim_str.Substring(2, 6);
                        }
                        if (int.Parse(src_ver) > int.Parse(aim_ver))
                        {
                            isCopy = true;
                        }
                        else
                        {
                            isCopy = false;
                        }
                    }
                    else
                    {
                        isCopy = true;
                    }
                }
                else
                {
                    isCopy = true;
                }
            }
            catch
            {
            }
            return isCopy;
        }
        
        /// <summary>
        /// Reads the template and writes its text to the config file, both as UTF-8.
        /// </summary>
        private void DoConfig(string DBConn)
        {
            string ConfigFile = (this.Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName)) + "\\Obtetro.config.xml");
            string FileName = (this.Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName)) + "\\Obtetro.config");
            string Cont = oIOHelper.ReadText(ConfigFile, "UTF-8");
            oIOHelper.WriteText(FileName, Cont, "UTF-8");
        }
    }
}
