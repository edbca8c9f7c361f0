/*
 * Hosts the module style list: it gives the page the DefaultMaster theme and pushes the page title
 * and centre header values to the master on each load.
 */
using System;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_ModelStyleList : System.Web.UI.Page
    {
        /// <summary>
        /// Shadows Page.Master with a typed property; the cast fails with InvalidCastException for
        /// any other master type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }

        private void Page_PreInit(object sender, System.EventArgs e)
        {
            Page.Theme = Obtetro.Help.DefaultMaster.Theme;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "模块样式管理";
            Master.strChpCenter3 = "模块样式管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
