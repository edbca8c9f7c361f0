/*
 * Extracts every entry of a zip file into a folder with SharpZipLib's FastZip, creating the target
 * folder and any missing parent folders before extraction starts.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// 解压zip文件到指定目录，目录不存在时创建
    /// </summary>
    public class UnZipFloClass
    {
        public UnZipFloClass()
        {
        }

        /// <param name="TargetFile">zip文件</param>
        /// <param name="fileDir">解压到的目录</param>
        public void unZipFile(string TargetFile, string fileDir)
        {
            Directory.CreateDirectory(fileDir);
            FastZip oFastZip = new FastZip();
            oFastZip.ExtractZip(TargetFile, fileDir, null);
        }
    }
}
