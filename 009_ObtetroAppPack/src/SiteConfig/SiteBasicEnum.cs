/*
 * Names GetSiteBasic item numbers as byte constants; for example, AppPackName is 7.
 */
namespace Obtetro.AppPack.SiteConfig
{
    /// <summary>
    /// SiteHelper.GetSiteBasic 的参数项
    /// </summary>
    public class SiteBasicEnum
    {
        public const byte MiniVersion = 3;
        public const byte CacheKey = 5;
        public const byte AppPackName = 7;
    }
}
