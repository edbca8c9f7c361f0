namespace Obtetro.Help.HelperCode
{
    /// <summary>
    /// SiteHelper.GetSiteBasic 的项目编号。GetSiteBasic maps only 1 to 7, so SiteLicenseUser and
    /// SiteLicenseComp give an empty string.
    /// </summary>
    public class SiteConfig
    {
        public const byte SiteWebName = 7;
        public const byte SiteLicenseUser = 8;
        public const byte SiteLicenseComp = 9;
    }
}
