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
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.BasicCode;
namespace Obtetro.Main.BasicMgt {
	/// <summary>
	/// 网站资讯
	/// </summary>
    public partial class BasicMgt_WebInfoList : System.Web.UI.Page {
        public new DefaultMaster Master
        {
            // An explicit cast to DefaultMaster: it throws InvalidCastException under other master
            // types and yields null without a master.
            get { return (DefaultMaster)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e) {
            //区中左边菜单选中状态 基本管理
            Master.Place = 1;
            // Sets the title to "website information list". Master.Page is this same page.
            Master.Page.Title = "网站信息列表";
            // This is the same string as the title, so the heading agrees with it.
            Master.strChpCenter3 = "网站信息列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            // This flag and the "1" values above are fixed and are read by DefaultMaster.
            Master.blChpCenter3 = true;
        }
	}
}
