/*
 * Code-behind for the menu list page. PreInit sets the theme held by DefaultMaster, and Load picks
 * menu section 1 and hands the title, an identical heading and fixed flags to the master.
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
    public partial class BasicMgt_SiteMenuList :System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // The cast throws InvalidCastException for any master other than DefaultMaster, and
            // returns null without a master.
            get { return (DefaultMaster)base.Master; }
        }

        //设置页面主题
        private void Page_PreInit(object sender, EventArgs e) {
            // Page.Theme must be assigned in PreInit; ASP.NET rejects it later with
            // InvalidOperationException.
            this.Page.Theme = DefaultMaster.Theme;
        }
        //页面加载事件
        private void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "menu list" via Master.Page, which is this same page.
            Master.Page.Title = "菜单列表";
            // The heading repeats the title text so both show the same words.
            Master.strChpCenter3 = "菜单列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
