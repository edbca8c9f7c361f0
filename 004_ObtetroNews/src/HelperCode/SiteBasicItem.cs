/*
 * Names two GetSiteBasic item numbers: 5 selects the WebItemID case, 7 the folder name.
 */
namespace Obtetro.News.HelperCode
{
    /// <summary>
    /// SiteHelper.GetSiteBasic 的参数项
    /// </summary>
    public class SiteBasicItem
    {
        public const byte ModelStyleItem = 5;
        public const byte SiteRoot = 7;
    }
}
