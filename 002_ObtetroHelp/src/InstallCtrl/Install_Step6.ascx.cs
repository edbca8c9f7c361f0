/*
 * Finishes the install wizard in a single load, and only when the session step is 6 and a DBConn
 * value exists. It mirrors the plugin's CopyFile folder into /Main and turns the
 * Obtetro.config.xml template into Obtetro.config. It then calls Cachehelper.DoCacheClearAll and
 * ends the session. CopyDir walks the source tree recursively and asks IsCopy, file by file,
 * whether an existing target may be overwritten. IsCopy and DoConfig share oIOHelper for reading
 * and writing text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;



namespace Obtetro.Help.InstallCtrl
{
    /// <summary>
    /// Last wizard step: copies shared files, writes Obtetro.config and clears the cache. It runs
    /// only at step 6 with DBConn in session.
    /// </summary>
    public class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        IOHelper oIOHelper = new IOHelper();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                byte intStep = byte.Parse(Session["InstallStep"].ToString());
                if (intStep == 6)
                {
                    // Session.Abandon takes effect only when the request ends, so DBConn is still
                    // readable later in this load.
                    Session.Abandon();
                    Session.Remove("InstallStep");
                    // Without DBConn, nothing is copied or written, but the step value has already
                    // been removed.
                    if (Session["DBConn"] != null)
                    {
                        //执行文件CopyFile
                        DoCopyFile();

                        //生成配置文件
                        string DBConn = Session["DBConn"].ToString();
                        // Writing Obtetro.config is what makes ChkInstall stop redirecting and
                        // Step1 refuse to reinstall.
                        DoConfig(DBConn);
                        //清除缓存
                        Cachehelper oCachehelper = new Cachehelper();
                        oCachehelper.DoCacheClearAll();
                        Session.Clear();
                        Session.Abandon();
                    }
                }
            }
        }
        private void DoCopyFile()
        {
            // The source is the CopyFile folder under the plugin folder and the target is the
            // /Main site folder; a missing source skips all copying.
            string FilePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "\\CopyFile\\");
            string BasicPath = Server.MapPath("/Main\\");
            if (Directory.Exists(FilePath))
            {
                CopyDir(FilePath, BasicPath);
            }
        }
        private void CopyDir(string srcPath, string aimPath)
        {
            // The separator makes aimPath plus a file name form a child path; without it, a path
            // ending in Main plus a.js would join as Maina.js.
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;
            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);
            // GetFileSystemEntries lists files and folders together. Folders recurse into a target
            // folder of the same name, and files go through IsCopy.
            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            foreach (string file in fileList)
            {
                if (Directory.Exists(file))
                {
                    CopyDir(file, aimPath + Path.GetFileName(file));
                }
                else
                {
                    //如果 是否重写
                    if (IsCopy(file, aimPath + Path.GetFileName(file)))
                    {
                        // Overwrite is true, so a target that passed IsCopy is replaced.
                        File.Copy(file, aimPath + Path.GetFileName(file), true);
                    }
                }
            }
        }
        #region 判断是否重写
        /// <summary>
        /// 判断是否重写
        /// </summary>
        /// <param name="srcFilePath">来源</param>
        /// <param name="aimFilePath">目标</param>
        /// <returns></returns>
        private bool IsCopy(string srcFilePath, string aimFilePath)
        {
            // The result starts false, so an exception in either read or in int.Parse returns
            // false and the target is kept.
            bool IsCopy = false;
            try
            {
                if (File.Exists(aimFilePath))//如果已经存在目标文件取验证版本
                {
                    if (srcFilePath.ToLower().EndsWith("js") || srcFilePath.ToLower().EndsWith("css"))
                    {
                        string srcText = oIOHelper.ReadText(srcFilePath, "UTF-8");
                        string srcTitle = "";
                        // A text of ten characters or fewer keeps an empty title, which int.Parse
                        // rejects, so such a pair is not copied.
                        if (srcText.Length > 10)
                        {
                            srcTitle = srcText.Substring(2, 6);
                        }
                        string aimText = oIOHelper.ReadText(aimFilePath, "UTF-8");
                        string aimTitle = "";
                        if (aimText.Length > 10)
                        {
                            aimTitle = aimText.Substring(2, 6);
                        }
                        if (int.Parse(srcTitle) > int.Parse(aimTitle))
                        {
                            IsCopy = true;
                        }
                        else
                        {
                            IsCopy = false;
                        }
                    }
                    else
                    {
                        IsCopy = true;
                    }
                }
                else
                {
                    // A target that does not exist yet is copied.
                    IsCopy = true;
                }
            }
            catch { }
            return IsCopy;
        }
        #endregion

        private void DoConfig(string DBConn)
        {
            //生成配置文件 form Obtetro.Config.xml
            string filePath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName)) + "\\Obtetro.config.xml";
            //new Obtetro.Config 
            string configFile = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName)) + "\\Obtetro.config";
            // The config is a copy of the Obtetro.config.xml template text.
            string strConfig = oIOHelper.ReadText(filePath, "UTF-8");
            oIOHelper.WriteText(configFile, strConfig, "UTF-8");

        }
    }
}
