namespace Obtetro.Main
{
    public partial class _Default
    {
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeadModel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RightModel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LeftModel;
        protected global::Obtetro.Main.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
    }
}
