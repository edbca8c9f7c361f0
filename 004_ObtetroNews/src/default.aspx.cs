/*
 * Sets the SiteHead1 header's title from SiteHelper.GetSiteBasic(6) and its breadcrumb text on
 * every load. dtDefaultModel starts empty and is not filled in this class.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.HelperCode;

namespace Obtetro.News
{
    public partial class _Default : System.Web.UI.Page
    {
        protected SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        #region 全局变量
        public DataTable dtDefaultModel = new DataTable();     //默认内容模块
        public StringHelper oStringHelper = new StringHelper();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            this.SiteHead1.SiteTitle = SiteHelper.GetSiteBasic(6);
            this.SiteHead1.SiteLink = " > 首页";
        }


    }
}
