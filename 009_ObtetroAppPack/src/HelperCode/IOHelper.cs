/*
 * Gathers small file-system helpers: turning a numeric ID into a zero-padded folder-style name
 * ending in a slash, creating a missing folder, checking an extension against a comma list,
 * writing and reading whole text files in a named encoding, and copying a directory tree. Each
 * public method except CopyDir forwards unchanged to a private twin, and nothing is kept between
 * calls.
 */
using System;
using System.Web;
using System.IO;
using System.Xml.Serialization;

namespace Obtetro.AppPack.HelperCode {
    public class IOHelper {
        public IOHelper() { }

        #region 获取文件路径
        public string GetFullUri(int ClipID, int ClipUnit) {
            return GetFullUri_m(ClipID, ClipUnit);
        }
        /// <summary>
        /// Rounds ClipID / ClipUnit up and pads the result to six digits plus a slash. For example,
        /// ClipID 1001 with ClipUnit 500 gives 2 remainder 1, so 3 and "000003/", while ClipID 1000
        /// gives exactly 2 and "000002/". A ClipUnit of 0 throws DivideByZeroException, and numbers
        /// longer than six digits are not cut.
        /// </summary>
        private string GetFullUri_m(int ClipID, int ClipUnit) {
            int ClipNo = 0;
            if(ClipID % ClipUnit == 0) {
                ClipNo = ClipID / ClipUnit;
            }
            else {
                ClipNo = (ClipID / ClipUnit) + 1;
            }
            return ClipNo.ToString().PadLeft(6, '0') + "/";
        }
        #endregion

        #region 建立文件夹
        public void ExDir(string FullUri) {
            ExDir_m(FullUri);
        }
        private void ExDir_m(string FullUri) {
            DirectoryInfo MyDir = new DirectoryInfo(FullUri);
            if (!MyDir.Exists) {
                MyDir.Create();
            }
        }
        #endregion

        #region 检查文件类型
        public bool ChkFileExt(string RightExts, string FileExt) {
            return ChkFileExt_m(RightExts, FileExt);
        }
        /// <summary>
        /// Compares exact, case-sensitive strings with no trimming, so the list "jpg, png" does not
        /// accept "png" because of the space.
        /// </summary>
        private bool ChkFileExt_m(string RightExts, string FileExt) {
            bool mResult = false;
            string[] Exts = RightExts.Split(',');
            for(int i = 0; i < Exts.Length; i++) {
                if(Exts[i] == FileExt) {
                    mResult = true;
                }
            }
            return mResult;
        }
        #endregion

        #region 写文件
        public void WriteText(string TextUri, string FileLine, string EncodingName) {
            WriteText_m(TextUri, FileLine, EncodingName);
        }
        private void WriteText_m(string TextUri, string FileLine, string EncodingName) {
            // Passing false creates or overwrites the file rather than appending. An unknown
            // EncodingName makes GetEncoding throw before anything is written.
            using(StreamWriter objStreamWriter = new StreamWriter(TextUri, false, System.Text.Encoding.GetEncoding(EncodingName))) {
                objStreamWriter.Write(FileLine);
            }
        }
        #endregion

        #region 读文件
        public string ReadText(string TextUri, string EncodingName) {
            return ReadText_m(TextUri, EncodingName);
        }
        private string ReadText_m(string TextUri, string EncodingName) {
            string FileLine = "";
            using(StreamReader objStreamReader = new StreamReader(TextUri, System.Text.Encoding.GetEncoding(EncodingName))) {
                FileLine = objStreamReader.ReadToEnd();
            }
            return FileLine;
        }
        #endregion

        #region 复制目录
        /// <summary>
        /// 复制目录
        /// </summary>
        /// <param name="srcPath">来源目录</param>
        /// <param name="aimPath">目标目录</param>
        public void CopyDir(string srcPath, string aimPath) {
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;
            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);
            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            // Directory entries recurse into a matching subfolder, and files are copied with
            // overwrite set, so existing files in the target are replaced.
            foreach (string file in fileList) {
                if (Directory.Exists(file))
                    CopyDir(file, aimPath + Path.GetFileName(file));
                else
                    File.Copy(file, aimPath + Path.GetFileName(file), true);
            }
        }

        #endregion


    }
}
