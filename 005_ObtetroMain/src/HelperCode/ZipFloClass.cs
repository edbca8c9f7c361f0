/*
 * Packs a folder, its subfolders and empty folders into a new zip file; ZipFile takes the source
 * folder first, while FastZip.CreateZip takes the zip path first.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// 压缩文件夹：将目录下的所有文件（含子目录）打包为一个zip文件
    /// </summary>
    public class ZipFloClass
    {
        public ZipFloClass()
        {
        }

        /// <param name="strFile">要压缩的目录</param>
        /// <param name="strZip">生成的zip文件</param>
        public void ZipFile(string strFile, string strZip)
        {
            FastZip oFastZip = new FastZip();
            oFastZip.CreateEmptyDirectories = true;
            oFastZip.CreateZip(strZip, strFile, true, null);
        }
    }
}
