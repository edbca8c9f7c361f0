/*
 * Admin list page whose code picks the theme before controls are built and then sets the shared
 * master's title, header text and flags on load.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;

namespace Obtetro.AppPack.BasicMgt
{
    /// <summary>
    /// ModelStyleList 的摘要说明。
    /// </summary>
    public partial class BasicMgt_ModelStyleList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }
        
        /// <summary>
        /// 搞定页面的皮肤
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // PreInit is the last stage where Page.Theme may be set without an exception.
            this.Page.Theme = DefaultMaster.Theme;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, since nothing checks IsPostBack.
            Master.Place = 1;
            Master.Page.Title = "模块样式管理";
            Master.strChpCenter3 = "模块样式管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
