/*
 * Code-behind for the user permission list page. Load selects menu section 1 on DefaultMaster and
 * gives it the title, an identical heading and the fixed display flags.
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
    public partial class BasicMgt_UserPowerList : System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // The cast throws InvalidCastException if the master is not DefaultMaster, and gives
            // null if the page has no master, which would make the next write to Master.Place
            // fail.
            get { return (DefaultMaster)base.Master; }
        }


        //页面加载事件
        protected void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "user permission list" via Master.Page, which is this page.
            Master.Page.Title = "用户权限列表";
            // This is the same text as the title, so the master heading matches.
            Master.strChpCenter3 = "用户权限列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
