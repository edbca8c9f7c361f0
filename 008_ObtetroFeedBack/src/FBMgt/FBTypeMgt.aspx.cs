/*
 * Type management page. PreInit applies the theme name the master stored in its static Theme
 * field. Page_Load sets Place 1 and turns on centre panel 3 with its title and styles before the
 * master's own Load lays out the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack;

namespace Obtetro.FeedBack.FBMgt
{
    /// <summary>
    /// 发送反馈/内部服务/反馈类型管理
    /// name:FBTypeMgt
    /// module:easyUse
    /// version:1.0
    /// createtime:2006-11-28
    /// </summary>
    public class FBMgt_FBTypeMgt : System.Web.UI.Page
    {
        protected FBMgt_FBTypeMgt_1 FBTypeMgt_1_1;

        /// <summary>
        /// Hides Page.Master with a typed cast, so the master's public layout fields can be set
        /// directly.
        /// </summary>
        public new DefaultMaster Master
        {
            get { return ((DefaultMaster)base.Master); }
        }


        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "类型管理";
            Master.strChpCenter3 = "类型管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
