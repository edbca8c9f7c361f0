/*
 * Back-office home page that only configures the shared master: it picks the layout and opens a
 * titled center panel 3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.SiteStats.SysCode;
using Obtetro.SiteStats.LogCode;

namespace Obtetro.SiteStats.SysMgt
{
    public partial class SysMgt_AdminIndex : System.Web.UI.Page
    {
        public int UserPowerID;//用户组ID

        #region override


        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// Typed access to the master; the cast throws if the page runs under a different master
        /// type.
        /// </summary>
        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        /// <summary>
        /// PreInit is the last point at which Page.Theme can be set; it reads the static Theme,
        /// which this request's master has not yet refreshed.
        /// </summary>
        private void Page_PreInit(Object sender, EventArgs e)
        {
            this.Page.Theme = Obtetro.SiteStats.DefaultMaster.Theme;
        }

        /// <summary>
        /// 写页面输出内容
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //主控制场地、输出头尾
            Master.Place = 1;                                               //站点场地选择
            // These assignments run before the master's Page_Load, where SetPlace and TableVisible
            // read them; Place 1 gives the 20%/79%/1% layout.
            Master.Page.Title = "后台主页";                                 //页头
            Master.strChpCenter3 = "后台主页";                                //输出标题
            Master.cssChpCenter3 = "1";                                     //输出修饰
            Master.bgChpCenter3 = "1";                                      //输出背景
            Master.blChpCenter3 = true;                                     //场地使用
        }
    }
}
