namespace Obtetro.COProduct
{
    public partial class DefaultMaster
    {
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter2;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter3;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter4;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter5;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter6;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpCenter7;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCenter7;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ChpRight1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbRight1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ChpRight2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbRight2;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ChpRight3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbRight3;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft0;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft0;
        protected global::Obtetro.COProduct.CtrlSys.CtrlSys_ToolTypeList_2 ToolTypeList_2_1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft2;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft3;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft4;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder chpLeft5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbLeft5;
        protected global::System.Web.UI.HtmlControls.HtmlForm DefaultForm;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Label lblVersion;
    }
}
