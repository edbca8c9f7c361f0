/*
 * Hosts the account-information control. It applies the theme in PreInit, the latest stage ASP.NET
 * accepts a theme, then fills the master page's title and header fields on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserInfoMgt : System.Web.UI.Page
    {
        private void Page_PreInit(object sender, EventArgs e)
        {
            this.Page.Theme = Obtetro.Main.DefaultMaster.Theme;
        }

        public DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }    

        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "信息修改";
            Master.strChpCenter3 = "信息修改";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
    }
}
