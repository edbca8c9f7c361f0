namespace Obtetro.Hire.SiteGeneral
{
    public partial class SiteGeneral_PageTool
    {
    }
}
