/*
 * Code-behind for the service items page. PreInit sets the theme from DefaultMaster, and Load
 * selects menu section 1 and sets the title, a matching heading and fixed display flags on the
 * master.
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

namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// 服务类型
	/// </summary>
    public partial class BasicMgt_SiteServiceItem : System.Web.UI.Page
    {
        public new DefaultMaster Master
        {
            // The cast throws InvalidCastException if the master is not DefaultMaster, and returns
            // null if there is none.
            get { return (DefaultMaster)base.Master; }
        }

        //设置页面主题
        private void Page_PreInit(object sender, EventArgs e)
        {
            // The theme must be applied in PreInit; ASP.NET throws InvalidOperationException for a
            // later Page.Theme assignment.
            this.Page.Theme = DefaultMaster.Theme;
        }
        //页面加载事件
        private void Page_Load(object sender, EventArgs e)
        {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "service items" via Master.Page, which is this page.
            Master.Page.Title = "服务项目";
            // This repeats the title so the heading and the tab title agree.
            Master.strChpCenter3 = "服务项目";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
