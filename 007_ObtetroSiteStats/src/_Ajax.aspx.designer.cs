namespace Obtetro.SiteStats
{
    public partial class _Ajax
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl AjaxCallBackForm;
    }
}
