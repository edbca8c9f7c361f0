/*
 * Hosts the single-page generation control: it applies the shared theme before the page is built,
 * and on load it sets the title and the DefaultMaster properties that label this screen.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.HtmlCreater.SysCode;
using Obtetro.HtmlCreater.HelperCode;
using DefaultMaster = Obtetro.Main.DefaultMaster;

namespace Obtetro.HtmlCreater.BasicMgt
{
    public class BasicMgt_HtmlCreatPage : System.Web.UI.Page
    {
        protected Obtetro.HtmlCreater.BasicMgt.BasicMgt_HtmlCreatPage_1 HtmlCreatPage_1_1;



        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        /// <summary>
        /// Casts base.Master, which throws InvalidCastException if this page's master is not a
        /// DefaultMaster.
        /// </summary>
        new public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }
        #endregion

        /// <summary>
        /// The theme has to be assigned in PreInit, because ASP.NET throws if Page.Theme is set any
        /// later.
        /// </summary>
        void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = DefaultMaster.Theme;
        }


        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = 1;
            this.Master.Page.Title = "单页生成";
            Master.strChpCenter3 = "单页生成";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }

    }
}
