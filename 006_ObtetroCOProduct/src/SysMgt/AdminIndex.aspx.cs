/*
 * The admin home page. It applies the master's shared theme before controls are built, and on load
 * it asks the master for layout 1 with center panel 3 shown under the home title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SiteGeneral;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct;

namespace Obtetro.COProduct.SysMgt
{
    public partial class SysMgt_AdminIndex : System.Web.UI.Page
    {
        /// <summary>
        /// 用户权限ID
        /// </summary>
        public int UserPowerID;
        /// <summary>
        /// 绑定Master功能属性
        /// </summary>
        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }


        /// <summary>
        /// 页面预加载
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            // The theme can be set only in PreInit. The master's Load has not run yet at this
            // point, so the static field holds the value from an earlier request.
            this.Page.Theme = DefaultMaster.Theme;
        }

        /// <summary>
        /// 页面载入
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;//居中版式
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;

        }
    }
}
