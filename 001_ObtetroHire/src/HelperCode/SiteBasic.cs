/*
 * Names three site settings by fixed, non-contiguous numeric codes.
 */
namespace Obtetro.Hire.HelperCode
{
    /// <summary>
    /// SiteHelper.GetSiteBasic 的项目编号
    /// </summary>
    public enum SiteBasic
    {
        SiteVersion = 2,
        SiteIsCheckPower = 5,
        SitePath = 7
    }
}
