/*
 * Finishes installation once the session holds step value 6. It copies the contents of the
 * CopyFile folder under the site root into /Main, writes Obtetro.config from the
 * Obtetro.config.xml template, clears all caches and ends the session. The copy walks directories
 * recursively. For script and style files that already exist at the target, it compares a number
 * read near the start of both files, and only a higher-numbered source overwrites.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;

namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step6 : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                byte BID = byte.Parse(Session["InstallStep"].ToString());
                if (BID == 6)
                {
                    // Session.Abandon takes effect only when the request ends, so DBConn can still
                    // be read below.
                    Session.Abandon();
                    Session.Remove("InstallStep");
                    if (Session["DBConn"] != null)
                    {
                        // This runs only when the database step stored DBConn. Files are copied
                        // before Obtetro.config is written, and that file's presence makes step
                        // one refuse a new install.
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

        IOHelper oIOHelper = new IOHelper();

        private void DoCopyFile()
        {
            string SqlPath = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\CopyFile\\");
            string AimPath = Server.MapPath("/Main\\");

            if (System.IO.Directory.Exists(SqlPath))
            {
                CopyDir(SqlPath, AimPath);
            }
        }

        private void CopyDir(string srcPath, string aimPath)
        {
            // A trailing separator is added so entry names can be appended directly, and the
            // target folder is created when absent.
            if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                aimPath += System.IO.Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(aimPath))
                System.IO.Directory.CreateDirectory(aimPath);
            string[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);
            //遍历所有的文件和目录 
            foreach (string file in fileList)
            {
                //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件 
                if (System.IO.Directory.Exists(file))
                {
                    // Each subfolder recurses with the same-named subfolder of the target as its
                    // destination.
                    CopyDir(file, aimPath + System.IO.Path.GetFileName(file));
                }
                //否则直接Copy文件 
                else
                {
                    if (IsCopy(file, aimPath + System.IO.Path.GetFileName(file)))
                    {
                        System.IO.File.Copy(file, aimPath + System.IO.Path.GetFileName(file), true);
                    }
                }
            }
        }

        private bool IsCopy(string srcFilePath, string aimFilePath)
        {
            bool IsCopy = false;

            try
            {
                if (System.IO.File.Exists(aimFilePath))
                {
                    // Only existing .js or .css targets are compared; any other existing file is
                    // overwritten, and a missing target is copied.
                    if (srcFilePath.ToLower().EndsWith("js") || srcFilePath.ToLower().EndsWith("css"))
                    {
                        string txtSrc = oIOHelper.ReadText(srcFilePath, "UTF-8");
                        string txtSrcId = "";
                        if (txtSrc.Length > 10)
                        {
                            txtSrcId = txtSrc.Substring(2, 6);
                        }
                        string txtAim = oIOHelper.ReadText(aimFilePath, "UTF-8");
                        string txtAimId = "";
                        if (txtAim.Length > 10)
                        {
                            txtAimId = txtAim.Substring(2, 6);
                        }
                        // When either file has 10 characters or fewer, its number stays empty and
                        // int.Parse throws. The catch then leaves IsCopy false, so the target is
                        // kept; non-numeric text behaves the same way.
                        if (int.Parse(txtSrcId) > int.Parse(txtAimId))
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
                    IsCopy = true;
                }
            }
            catch
            {
            }

            return IsCopy;
        }

        private void DoConfig(string DBConn)
        {
            string file = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot)) + "\\Obtetro.config.xml";
            string outfile = Server.MapPath("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot)) + "\\Obtetro.config";
            // The template text is written unchanged to Obtetro.config.
            string WebConfig = oIOHelper.ReadText(file, "UTF-8");
            oIOHelper.WriteText(outfile, WebConfig, "UTF-8");
        }
    }
}
