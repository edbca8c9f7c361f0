/*
 * Code-behind for the template installation page. PreInit applies the DefaultMaster theme, and
 * Load marks menu section 1 and gives the master the title, the same heading text and constant
 * flags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
//导入代码
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.BasicCode;
namespace Obtetro.Main.BasicMgt {
    public partial class BasicMgt_SiteModelSetUp : System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // The cast throws InvalidCastException under any other master type, and gives null
            // when the page has no master.
            get { return (DefaultMaster)base.Master; }
        }

        //设置页面主题
        private void Page_PreInit(object sender, EventArgs e) {
            // Page.Theme is only writable in PreInit; later writes throw
            // InvalidOperationException.
            this.Page.Theme = DefaultMaster.Theme;
        }
        //页面加载事件
        private void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "template installation". Master.Page is this same page.
            Master.Page.Title = "模版安装";
            // This is the same text as the title, so the heading matches.
            Master.strChpCenter3 = "模版安装";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
