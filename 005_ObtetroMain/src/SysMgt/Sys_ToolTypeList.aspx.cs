/*
 * Page shell for the tool-type list. On load it sets the master's title and header fields, and the
 * list is rendered by the ToolTypeList_1_1 control. This page sets no theme itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_ToolTypeList : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected SysMgt_ToolTypeList_1 ToolTypeList_1_1;
        /// <summary>
        /// Typed access to the master page; the cast throws if the page runs under any other master
        /// type.
        /// </summary>
        public new DefaultMaster Master
        {
            get
            {
                return (DefaultMaster)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "功能组列表";
            Master.strChpCenter3 = "功能组列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
