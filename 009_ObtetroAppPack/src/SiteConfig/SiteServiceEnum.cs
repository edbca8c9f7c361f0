/*
 * Names site service IDs; only HtmlCreat, 10601, is defined.
 */
namespace Obtetro.AppPack.SiteConfig
{
    /// <summary>
    /// 站点服务ID（SiteService.SiteServiceID）
    /// </summary>
    public enum SiteServiceEnum
    {
        HtmlCreat = 10601
    }
}
