namespace Obtetro.Hire.SiteGeneral
{


    public partial class SiteGeneral_SiteHead
    {

        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        /// MessageInfo1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Obtetro.Hire.SiteGeneral.SiteGeneral_MessageInfo MessageInfo1;
    }
}
