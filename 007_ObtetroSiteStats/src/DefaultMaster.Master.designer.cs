namespace Obtetro.SiteStats
{
    public partial class DefaultMaster
    {
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter2;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter4;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter5;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter6;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter6;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpCenter7;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbCenter7;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight2;
        protected System.Web.UI.WebControls.ContentPlaceHolder ChpRight3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbRight3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft0;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft0;
        protected Obtetro.SiteStats.CtrlSys.CtrlSys_ToolTypeList_2 ToolTypeList_2_1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft1;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft2;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft3;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft4;
        protected System.Web.UI.WebControls.ContentPlaceHolder chpLeft5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbLeft5;
        protected System.Web.UI.HtmlControls.HtmlForm DefaultForm;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected System.Web.UI.WebControls.Label lblVersion;
    }
}
