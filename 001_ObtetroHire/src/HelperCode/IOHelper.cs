/*
 * File and folder helpers. Each public method forwards to a private twin ending in _m, and no
 * state is kept between calls. The class maps a numeric ID to a six-digit bucket folder name,
 * creates folders on demand, checks a file extension against a comma list, reads and writes whole
 * text files in a named encoding, and copies a folder tree recursively.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Drawing.Imaging;




namespace Obtetro.Hire.HelperCode 
{
	///<summary>
	///IOHelper 的摘要说明
	///</summary>	
	public class IOHelper
	{
	    public IOHelper()
	    {
	    }

        /// <summary>
		/// 提供合理的文件存放文件夹地址。
		/// </summary>
		/// <returns>FullUri</returns>
        public String GetFullUri(int ClipID, int ClipUnit)
		{
            return GetFullUri_m(ClipID, ClipUnit);
		}
		/// <summary>
		/// 提供合理的文件存放文件夹地址。
		/// </summary>
		/// <returns>FullUri</returns>
		private string GetFullUri_m(int ClipID, int ClipUnit)
		{
            // Computes the bucket number by ceiling division, ClipID / ClipUnit rounded up. For
            // example, ClipID 250 with ClipUnit 100 gives 250 % 100 = 50, so 2 + 1 = 3, which
            // becomes "000003/". ClipID 200 gives exactly 2, so "000002/". A ClipUnit of 0 throws
            // DivideByZeroException.
            int SeriNo=0;
            if (ClipID % ClipUnit ==0)
            {
                 SeriNo = ClipID / ClipUnit;
             }
            else
            {
                 SeriNo = ClipID/ClipUnit +1;
             }
            // PadLeft only pads, so a bucket number of seven or more digits is returned in full.
            // The trailing slash lets callers append a file name directly.
            return SeriNo.ToString().PadLeft(6, '0') + "/";
        }

        public void ExDir(String FullUri)
        {
            ExDir_m(FullUri);
        }
        /// <summary>
		/// 判断磁盘里是否存在目标文件夹。
		/// </summary>
		/// <param name="FullUri">文件夹地址</param>
		/// <returns></returns>
		private void ExDir_m(String FullUri)
        {
            // DirectoryInfo.Create also builds any missing parent folders, so a deep path is
            // created in one call.
            System.IO.DirectoryInfo fifa = new System.IO.DirectoryInfo(FullUri);
            //判断目标文件夹是否存在
            if (!fifa.Exists)
            {
                //目标文件夹不存在，则创建
                fifa.Create();
            }
        }


        public bool ChkFileExt(String RightExts, String FileExt)
        {
            return ChkFileExt_m(RightExts, FileExt);

        }
        /// <summary>
		///判断上传文件格式是否正确
		/// </summary>
		/// <param name="RightExts">文件格式清单</param>
		/// <param name="FileExt">后缀名</param>
		/// <returns></returns>
		private Boolean ChkFileExt_m(String RightExts, String FileExt)
        {
            Boolean TorF = false;
            // Matching is exact and case-sensitive, and entries are not trimmed. With "jpg, gif"
            // the entry " gif" will not match "gif". An empty list splits to one empty entry, so
            // only an empty FileExt matches it.
            String[] stringArray = RightExts.Split(',');
            //for-each
            for (int w = 0; w < stringArray.Length; w++)
            {
                if (stringArray[w] == FileExt)
                {
                    TorF = true;
                }
            }
            //判断文件格式。
            return TorF;
        }
        
        public void WriteText(string TextUri,string FileLine,string EncodingName)
        {
            WriteText_m(TextUri, FileLine, EncodingName);
        }        
		///<summary>
		///写文本文件。
		///</summary>
		///<param name="TextUri">文本物理地址。</param>
		///<param name="FileLine">写入的字符串</param>
		///<param name="EncodingName">编码方式</param>
		private void WriteText_m(string TextUri,string FileLine,string EncodingName)
        {
            // The false argument truncates and overwrites an existing file rather than appending.
            // An unknown EncodingName makes Encoding.GetEncoding throw before the file is opened.
            using (StreamWriter sw = new StreamWriter(TextUri, false, System.Text.Encoding.GetEncoding(EncodingName)))
            {
                sw.Write(FileLine);
            }
        }


		///<summary>
		///读取文本文件中的字符串。
		///</summary>
		///<param name="TextUri">文本物理地址。</param>
		///<param name="EncodingName">uft-8, GB2312</param>
		public string ReadText(string TextUri,string EncodingName)
        {
            return ReadText_m(TextUri, EncodingName);
		}		
		///<summary>
		///读取文本文件中的字符串。
		///</summary>
		///<param name="TextUri">文本物理地址。</param>
		///<param name="EncodingName">uft-8, GB2312</param>
		private string ReadText_m(string TextUri,string EncodingName)
        {
            String TxtString="";

            // This StreamReader constructor also honours a byte order mark, which overrides
            // EncodingName. A missing file throws FileNotFoundException.
            using (StreamReader sr = new StreamReader(TextUri, System.Text.Encoding.GetEncoding(EncodingName)))
            {
                TxtString = sr.ReadToEnd();
            }
			return TxtString;
		}

        /// <summary>
        /// 复制一个文件夹里面的东西到另一个文件夹里
        /// </summary>
        /// <param name="srcPath">源路径</param>
        /// <param name="aimPath">目标路径</param>
        public void CopyDir(String srcPath, String aimPath)
        {

            // A separator is appended so that the concatenations below form child paths inside
            // aimPath. An empty aimPath makes this index throw.
            if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                aimPath += System.IO.Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(aimPath))
                System.IO.Directory.CreateDirectory(aimPath);
            // GetFileSystemEntries returns both files and subfolders. Subfolders recurse into a
            // same-named target folder, and files overwrite any existing copy because of the true
            // argument.
            String[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);
            foreach (String file in fileList)
                if (System.IO.Directory.Exists(file))
                    CopyDir(file, aimPath + System.IO.Path.GetFileName(file));
                else
                    System.IO.File.Copy(file, aimPath + System.IO.Path.GetFileName(file), true);

        }

}
}
