/*
 * Finishes installation when the session step is 6. It copies the CopyFile folder under the site
 * into /Main, writes Obtetro.config from the Obtetro.config.xml template, clears cached data and
 * ends the session. Copying is recursive. An existing js or css file is replaced only when a
 * six-digit number near the start of the source is larger than the target's. Writing
 * Obtetro.config is what makes Step1 refuse any later install.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using System.IO;


namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        private IOHelper oIOHelper = new IOHelper();

        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (Session["InstallStep"] != null)
            {
                byte IStep = byte.Parse(Session["InstallStep"].ToString());
                if (IStep == 6)
                {
                    #region CopyFile
                    // Session.Abandon takes effect only when the request ends, so DBConn can still
                    // be read below.
                    Session.Abandon();
                    Session.Remove("InstallStep");
                    if (Session["DBConn"] != null)
                    {
                        DoCopyFile();
                        string DBConn = Session["DBConn"].ToString();
                        DoConfig(DBConn);
                        // This runs after the config file is written, so values cached before
                        // installation are discarded.
                        Cachehelper oCache = new Cachehelper();
                        oCache.DoCacheClearAll();//清空系统所有Session;Application;Cache；
                        #region Clear Session
                        Session.Clear();
                        Session.Abandon();
                        #endregion
                    }
                    #endregion
                }
            }
        }

        private void DoCopyFile()
        {
            string srcPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) + "\\CopyFile\\");
            string aimPath = Server.MapPath("/Main\\");
            if (Directory.Exists(srcPath))
            {
                CopyDir(srcPath, aimPath);
            }
        }

        private void CopyDir(string srcPath, string aimPath)
        {
            // A trailing separator is added so target paths can be built by plain concatenation.
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;
            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);
            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            foreach (string file in fileList)
            {
                // A subfolder is copied into a same-named folder under the target, which the
                // recursive call creates if it is missing.
                if (Directory.Exists(file))
                    CopyDir(file, aimPath + Path.GetFileName(file));
                else
                {
                    if (IsCopy(file, aimPath + Path.GetFileName(file)))
                    {
                        File.Copy(file, aimPath + Path.GetFileName(file), true);
                    }
                }
            }
        }

        private bool IsCopy(string srcFilePath, string aimFilePath)
        {
            bool isType = false;
            try
            {
                if (File.Exists(aimFilePath))
                {
                    if (srcFilePath.ToLower().EndsWith("js") || srcFilePath.ToLower().EndsWith("css"))
                    {
                        string dFileCont = oIOHelper.ReadText(srcFilePath, "UTF-8");
                        string destNum = "";
                        if (dFileCont.Length > 10)
                        {
                            destNum = dFileCont.Substring(2, 6);
                        }

                        string sFileCont = oIOHelper.ReadText(aimFilePath, "UTF-8");
                        string sourceNum = "";
                        if (sFileCont.Length > 10)
                        {
                            sourceNum = sFileCont.Substring(2, 6);
                        }

                        if (int.Parse(destNum) > int.Parse(sourceNum))
                        {
                            isType = true;
                        }
                        else
                        {
                            isType = false;
                        }
                    }
                    else
                    {
                        isType = true;
                    }
                }
                else
                {
                    isType = true;
                }
            }
            catch
            {
            }
            return isType;
        }

        /// <summary>
        /// 配置文件处理
        /// </summary>
        private void DoConfig(string DBConn)
        {
            // Any existing Obtetro.config is overwritten with the template text, read and written
            // as UTF-8.
            string aspPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) + "\\Obtetro.config.xml";
            string configPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) + "\\Obtetro.config";

            string xfileContent = oIOHelper.ReadText(aspPath, "UTF-8");
            oIOHelper.WriteText(configPath, xfileContent, "UTF-8");
        }

    }
}
