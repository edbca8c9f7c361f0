/*
 * Finishes the install when Session["InstallStep"] is 6 and step 4 has left Session["DBConn"]. It
 * copies the CopyFile folder under the site path into /Main, writes Obtetro.config from its
 * template, clears the cache through Cachehelper and ends the session. An existing target file is
 * replaced unless it is a .js or .css file whose version number is not older than the source's,
 * taken from a fixed spot in each file's text.
 */
#region Using Directives

using Obtetro.Hire.App_Code;
using Obtetro.Hire.HelperCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

#endregion

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        #region Fields

        private IOHelper oIOHelper = new IOHelper();

        #endregion

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                // byte.Parse throws if the stored step is not a whole number from 0 to 255.
                byte InstallStep = byte.Parse(Session["InstallStep"].ToString());
                if (InstallStep == 6)
                {
                    // Abandon takes effect when the request ends, so DBConn can still be read
                    // below.
                    Session.Abandon();
                    Session.Remove("InstallStep");
                    if (Session["DBConn"] != null)
                    {
                        // Files are copied before the config is rewritten and the cache is
                        // cleared.
                        DoCopyFile();
                        string DBConn = Session["DBConn"].ToString();
                        DoConfig(DBConn);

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
            string InstallPath = Server.MapPath("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\CopyFile\\");
            string MainPath = Server.MapPath("/Main\\");

            // Without a CopyFile folder nothing is copied, and the config step still runs.
            if (System.IO.Directory.Exists(InstallPath))
            {
                CopyDir(InstallPath, MainPath);
            }
            
        }

        private void CopyDir(string srcPath, string aimPath)
        {
            // A trailing separator lets entry names be appended directly to the target path.
            if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                aimPath += System.IO.Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(aimPath))
                System.IO.Directory.CreateDirectory(aimPath);

            string[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);

            foreach (string file in fileList)
            {
                if (System.IO.Directory.Exists(file))
                {
                    // Subfolders recurse, and each target folder is created before its entries are
                    // copied.
                    CopyDir(file, aimPath + System.IO.Path.GetFileName(file));
                }
                else
                {
                    if (IsCopy(file, aimPath + System.IO.Path.GetFileName(file)))
                    {
                        // Overwrite is true because IsCopy has already decided that replacing is
                        // wanted.
                        System.IO.File.Copy(file, aimPath + System.IO.Path.GetFileName(file), true);
                    }
                }
            }
        }

        /// <summary>
        /// 如果目标文件和复制的文件都大于一定长度则判断是不是较新的文件，否则返回非重复真
        /// </summary>
        /// <param name="srcFilePath">源文件</param>
        /// <param name="aimFilePath">目标文件</param>
        /// <returns></returns>
        private bool IsCopy(string srcFilePath, string aimFilePath)
        {
            // Any exception leaves this false, so the file is skipped. Examples are unreadable
            // text or a version that int.Parse rejects.
            bool Copyfile = false;
            try
            {
                if (System.IO.File.Exists(aimFilePath))
                {
                    // Matches names ending in js or css in any case. All other existing files are
                    // always replaced.
                    if (srcFilePath.ToLower().EndsWith("js") || srcFilePath.ToLower().EndsWith("css"))
                    {
                        string srcFileText = oIOHelper.ReadText(srcFilePath, "UTF-8");
                        string srcVersion = "";
                        if (srcFileText.Length > 10)
                        {
                            srcVersion = srcFileText.Substring(2, 6);
                        }

                        string aimFileText = oIOHelper.ReadText(aimFilePath, "UTF-8");
                        string aimVersion = "";
                        if (aimFileText.Length > 10)
                        {
                            aimVersion = aimFileText.Substring(2, 6);
                        }
                        // An equal version keeps the existing target file.
                        if (int.Parse(srcVersion) > int.Parse(aimVersion))
                        {
                            Copyfile = true;
                        }
                        else
                        {
                            Copyfile = false;
                        }
                    }
                    else
                    {
                        Copyfile = true;
                    }
                }
                else
                {
                    Copyfile = true;
                }
            }
            catch
            { 
            
            }
            return Copyfile;
        }

        /// <summary>
        /// Overwrites Obtetro.config with the template text unchanged.
        /// </summary>
        private void DoConfig(string DBConn)
        {
            /*--------------1、复制配置文件模版更新安装文件夹版本的配置文件----------*/

            //配置文件模板位置
            string sourceFilePath = Server.MapPath(("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath))) + "\\Obtetro.config.xml";
            //更新的文件位置
            string targetFilePath = Server.MapPath(("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath))) + "\\Obtetro.config";
            //复制文件
            String Configstr = oIOHelper.ReadText(sourceFilePath, "UTF-8");
            // WriteText replaces the whole target file with the template text.
            oIOHelper.WriteText(targetFilePath, Configstr, "UTF-8");
        }
    }
}
