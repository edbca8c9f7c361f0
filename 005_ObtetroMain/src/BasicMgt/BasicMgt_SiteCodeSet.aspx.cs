/*
 * Code-behind for the code settings page. PreInit applies the DefaultMaster theme, and Load
 * selects menu section 1 and gives the master the page title, the same heading text and the fixed
 * display flags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.BasicCode;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.BasicMgt {
	public partial class BasicMgt_SiteCodeSet : System.Web.UI.Page {
		public new DefaultMaster Master
		{
		    // The cast throws InvalidCastException under any master other than DefaultMaster, and
		    // gives null when there is no master.
		    get { return (DefaultMaster)base.Master; }
		}

        private void Page_PreInit(object sender, EventArgs e) {
            // Page.Theme has to be set during PreInit; a later assignment throws
            // InvalidOperationException.
            this.Page.Theme = DefaultMaster.Theme;
        }
        //页面加载事件
        private void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "code settings". Master.Page is this same page.
            Master.Page.Title = "代码设置";
            // This is the same string as the title, so the heading matches.
            Master.strChpCenter3 = "代码设置";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
	}
}
