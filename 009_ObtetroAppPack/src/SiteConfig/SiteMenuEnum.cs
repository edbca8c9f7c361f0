/*
 * Enumerates SiteMenu ShowMode values; no member is defined for 0.
 */
namespace Obtetro.AppPack.SiteConfig
{
    /// <summary>
    /// 站点菜单显示位置（SiteMenu.ShowMode）
    /// </summary>
    public enum SiteMenuEnum
    {
        MenuMiddle = 1,
        MenuDown = 2
    }
}
