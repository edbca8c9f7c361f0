/*
 * Page shell for the statistics home control. It applies the shared theme in PreInit, the only
 * stage where ASP.NET allows a theme change, and sets the master page's title and navigation
 * fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.NetStatsMgt
{
    public class NetStatsMgt_NetStatsIndex : System.Web.UI.Page
    {
        protected NetStatsMgt_NetStatsIndex_1 NetStatsIndex_1_1;

        /// <summary>
        /// 预初始化页面
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }
        public DefaultMaster Master
        {
            get { return ((DefaultMaster)base.Master); }
        }

        private void Page_Load(object sender, EventArgs e) //初始化导航目录
        {
            Master.Place = 1;
            Master.Page.Title = "统计首页";
            Master.strChpCenter3 = "统计首页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
