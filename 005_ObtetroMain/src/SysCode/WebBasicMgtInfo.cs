/*
 * Holds three byte constants; because they are const, their values are compiled into every caller
 * that reads them.
 */
namespace Obtetro.Main.SysCode
{
    /// <summary>
    /// SiteHelper.GetSiteBasic 的参数项
    /// </summary>
    public class WebBasicMgtInfo
    {
        public const byte SiteVersion = 2;
        public const byte WebItemID = 5;
        public const byte WebItemName = 7;
    }
}
