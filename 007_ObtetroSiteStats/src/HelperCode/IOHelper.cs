/*
 * Small file-system helpers with no fields, so one instance can serve any number of calls. Each
 * public method except CopyDir forwards to a private method with the same name plus an _m suffix.
 * GetFullUri and ExDir together give a numbered folder for an item and make sure that folder
 * exists. The other methods check an extension against a list, write or read a whole text file in
 * a named encoding, and copy a directory tree.
 */
using System;
using System.Web;
using System.IO;
using System.Text;

namespace  Obtetro.SiteStats.HelperCode
{
    /// <summary>
    /// 上传下载类
    /// </summary>
	public class IOHelper
	{
		public IOHelper()
		{

		}

        public string GetFullUri(int ClipID, int ClipUnit) 
        {
            return GetFullUri_m(ClipID, ClipUnit);
        }

        private string GetFullUri_m(int ClipID, int ClipUnit) 
        {
            int floCount = 0;

            // The division is rounded up so that each folder holds ClipUnit items. ClipID 25 with
            // ClipUnit 10 gives 25 % 10 = 5, so the result is 2 + 1 = 3, while ClipID 20 gives
            // exactly 2. A ClipUnit of 0 throws DivideByZeroException.
            if ((ClipID % ClipUnit) == 0)
            {
                floCount = ClipID / ClipUnit;
            }
            else
            {
                floCount = ClipID / ClipUnit + 1;
            }

            // PadLeft only widens the text, so 3 becomes "000003/", but a count longer than six
            // digits is returned in full.
            return floCount.ToString().PadLeft(6, '0') + "/";
        }

        public void ExDir(string FullUri) 
        {
            ExDir_m(FullUri);
        }

        private void ExDir_m(string FullUri) 
        {
 
            DirectoryInfo UriIo = new DirectoryInfo(FullUri);

            if (UriIo.Exists == false)
            {
                UriIo.Create();
            }
        }

        public bool ChkFileExt(string RightExts, string FileExt)
        {
            return ChkFileExt_m(RightExts, FileExt);
        }

        private bool ChkFileExt_m(string RightExts, string FileExt)
        {
 
            bool isUpload = false;

            // Matching is exact and case-sensitive with no trimming, so "jpg,gif" accepts "gif"
            // but not "GIF" or ".gif".
            String[] exts = RightExts.Split(',');

            for (int i = 0; i < exts.Length; i++)
            {
                if (exts[i] == FileExt)
                {
                    isUpload = true;
                }
            }

            return isUpload;
        }

        public void WriteText(string TextUri, string FileLine, string EncodingName)
        {
            WriteText_m(TextUri, FileLine, EncodingName);
        }

        private void WriteText_m(string TextUri, string FileLine, string EncodingName)
        {
            // The false argument overwrites any existing file instead of appending to it. An
            // unknown encoding name throws before anything is written.
            using (StreamWriter sw = new StreamWriter(TextUri, false, Encoding.GetEncoding(EncodingName)))
            {
                sw.Write(FileLine);
            }        
        }

        public string ReadText(string TextUri, string EncodingName) 
        {
            return ReadText_m(TextUri, EncodingName);
        }

        private string ReadText_m(string TextUri, string EncodingName) 
        {
            string textStr = "";
            using (StreamReader sr = new StreamReader(TextUri, Encoding.GetEncoding(EncodingName)))
            {
                textStr = sr.ReadToEnd();
            }
 
            return textStr;
        }

        public void CopyDir(string srcPath, string aimPath)
        {
            // The trailing separator lets the lines below build child paths by plain
            // concatenation. An empty aimPath throws here.
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;

            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);

            string[] fileList = Directory.GetFileSystemEntries(srcPath);

            foreach (string file in fileList)
            {
                // Subdirectories recurse into a child folder of the same name, and files overwrite
                // any existing copy.
                if (Directory.Exists(file))
                    CopyDir(file, aimPath + Path.GetFileName(file));
                else
                    File.Copy(file, aimPath + Path.GetFileName(file), true);
            }
        }
    }
}
