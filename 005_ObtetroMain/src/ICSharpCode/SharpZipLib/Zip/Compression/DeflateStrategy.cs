/*
 * Lists the strategies a deflater can be told to use, with fixed values 0 to 2.
 */
using ICSharpCode.SharpZipLib.Checksums;

namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    /// <summary>
    /// Strategies available to the deflater.
    /// </summary>
    public enum DeflateStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2
    }
}
