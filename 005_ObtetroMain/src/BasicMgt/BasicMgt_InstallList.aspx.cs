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
using Obtetro.Main.BasicCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.BasicMgt {
	/// <summary>
	/// 插件列表
	/// </summary>
    public partial class BasicMgt_InstallList : System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // The explicit cast to DefaultMaster throws InvalidCastException under any other
            // master type. When the page has no master, it returns null.
            get { return (DefaultMaster)base.Master; }
        }

        //设置页面主题
        private void Page_PreInit(object sender, EventArgs e) {
            // The theme has to be set in PreInit; setting Page.Theme after that stage throws
            // InvalidOperationException.
            this.Page.Theme = DefaultMaster.Theme;
        }
        //页面加载事件
        private void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "installation list". Master.Page points to this same page.
            Master.Page.Title = "安装清单";
            // The master's heading gets the same text as the title, so the two stay in step.
            Master.strChpCenter3 = "安装清单";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            // This flag and the two "1" strings above are consumed by DefaultMaster; this page
            // assigns fixed values only.
            Master.blChpCenter3 = true;
        }
    }
}
