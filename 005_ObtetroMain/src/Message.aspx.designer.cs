namespace Obtetro.Main
{
    public partial class _Message
    {
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected global::Obtetro.Main.UserSet.UserSet_UserSignIn_1 UserSignIn_1_1;
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
    }
}
