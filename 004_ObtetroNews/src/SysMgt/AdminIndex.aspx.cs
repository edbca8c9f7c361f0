/*
 * Admin home page. It sets its theme before the page is built, then fills the master page's header
 * fields with the home page values: place, title, centre caption and its style flags.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using Obtetro.News.HelperCode;


namespace Obtetro.News.SysMgt
{
    public class SysMgt_AdminIndex : System.Web.UI.Page
    {
        public int UserPowerID = 0;
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
        
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }
        /// <summary>
        /// Page.Theme may only be set during PreInit, so the theme is taken from DefaultMaster here
        /// rather than in Page_Load.
        /// </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            Page.Theme = DefaultMaster.Theme;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "后台主页";
            Master.strChpCenter3 = "后台主页";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
