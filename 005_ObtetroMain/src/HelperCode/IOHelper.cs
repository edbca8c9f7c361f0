/*
 * Handles small file-system tasks: turning a numeric ID into a zero-padded folder name, creating a
 * directory only when it is absent, matching an extension against a comma-separated list, writing
 * and reading whole text files in a named encoding, and copying a directory tree recursively.
 * Every public method except CopyDir forwards to a private twin with the same arguments. No state
 * is kept, so an instance can be reused freely.
 */
using System;
using System.IO;
using System.Text; 


namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// 帮助文件工具
    /// </summary>
    public class IOHelper
    {
        public IOHelper()
        {
        }
        public string GetFullUri(int ClipID ,int ClipUnit)
        {
            return  GetFullUri_m(ClipID,ClipUnit);
        }
        /// <summary>
        /// Groups IDs into buckets of ClipUnit by rounding the quotient up. With ClipID 2500 and
        /// ClipUnit 1000 the remainder is 500, so ClipNum is 2 + 1 = 3; ClipID 2000 gives exactly
        /// 2. A ClipUnit of zero throws DivideByZeroException.
        /// </summary>
        private string GetFullUri_m(int ClipID, int ClipUnit)
        {
            int ClipNum = 0;
            if (ClipID % ClipUnit == 0)
            {
                ClipNum = ClipID / ClipUnit;
            }
            else
            {
                ClipNum = ClipID / ClipUnit + 1;
            }
            // The result is padded to six digits and ends with a slash, so 3 becomes "000003/".
            // PadLeft never truncates, so a bucket number above 999999 yields a longer segment.
            return ClipNum.ToString().PadLeft(6, '0') + "/";
        }
        /// <summary>
        /// 新建目录
        /// </summary>
        public void ExDir(string FullUri)
        {
            ExDir_m(FullUri);
        }
        private void ExDir_m(string FullUri)
        {
            DirectoryInfo d = new DirectoryInfo(FullUri);
            if (!d.Exists)
            {
                d.Create();
            }
        }
        /// <summary>
        /// 检查文件扩展名
        /// </summary>
        /// <param name="RightExts"></param>
        /// <param name="FileExt"></param>
        public bool ChkFileExt(string RightExts, string FileExt)
        {
            return ChkFileExt_m( RightExts,  FileExt);
        }
        private bool ChkFileExt_m(string RightExts, string FileExt)
        {
            bool IsRight = false;
            // Matching is exact and case-sensitive, and no spaces are trimmed, so the list "jpg,
            // gif" does not accept "gif". An empty FileExt matches only when the list contains an
            // empty item.
            string[] VeriAry = RightExts.Split(',');
            for (int i = 0; i < VeriAry.Length; i++)
            {
                if (VeriAry[i] == FileExt)
                {
                    IsRight = true;
                }
            }
            return IsRight;
        }
        public void WriteText(string TextUri, string FileLine, string EncodingName)
        {
            WriteText_m( TextUri,  FileLine,  EncodingName);
        }
        private void WriteText_m(string TextUri, string FileLine, string EncodingName)
        {
            // Passing false for append replaces any existing file. GetEncoding throws for a name
            // it does not know.
            using (StreamWriter sw = new StreamWriter(TextUri, false, Encoding.GetEncoding(EncodingName)))
            {
                sw.Write(FileLine);
            }
        }
        /// <summary>
        /// 读文本文件
        /// </summary>
        /// <param name="TextUri"></param>
        /// <param name="EncodingName"></param>
        public string ReadText(string TextUri, string EncodingName)
        {
            return ReadText_m(TextUri,  EncodingName);
        }
        private string ReadText_m(string TextUri, string EncodingName)
        {
            string strHTML = "";
            using (StreamReader sr = new StreamReader(TextUri, Encoding.GetEncoding(EncodingName)))
            {
                strHTML = sr.ReadToEnd();
            }
            return strHTML;
        }
        /// <summary>
        /// 文件夹复制
        /// </summary>
        /// <param name="srcPath">原始路径</param>
        /// <param name="aimPath">目标路径</param>
        public void CopyDir(string srcPath, string aimPath)
        {
            // 检查目标目录是否以目录分割字符结束如果不是则添加之
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;
            // 判断目标目录是否存在如果不存在则新建之
            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);
            // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            //遍历所有的文件和目录
            foreach (string file in fileList)
            {
                //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件

                if (Directory.Exists(file))
                    CopyDir(file, aimPath + Path.GetFileName(file));
                //否则直接Copy文件
                else
                    System.IO.File.Copy(file, aimPath + Path.GetFileName(file), true);
            }

        }
    }


}
