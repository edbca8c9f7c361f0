///<reference path="../../../MasterPage/Default.Master" />
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
using Obtetro.Main.BasicCode;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.BasicMgt {
    public partial class BasicMgt_UnInstallMgt : System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // Casting to DefaultMaster throws InvalidCastException for other master types and
            // gives null when no master is set.
            get { return (DefaultMaster)base.Master; }
        }

        //设置页面主题
        private void Page_PreInit(object sender, EventArgs e) {
            // The theme is only accepted in PreInit; assigning Page.Theme later throws
            // InvalidOperationException.
            this.Page.Theme = DefaultMaster.Theme;
        }

        //页面加载事件
        private void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "plugin uninstall" via Master.Page, which is this page.
            Master.Page.Title = "插件卸载";
            // The heading repeats the title text so both read the same.
            Master.strChpCenter3 = "插件卸载";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            // DefaultMaster decides what this flag and the "1" strings do; here they are
            // constants.
            Master.blChpCenter3 = true;
        }
    }
}
