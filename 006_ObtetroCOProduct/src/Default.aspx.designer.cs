namespace Obtetro.COProduct
{
    public partial class _Default
    {
        protected global::Obtetro.COProduct.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected global::Obtetro.COProduct.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
    }
}
