/*
 * An entry page that only redirects. If the site config file is missing, it goes to the install
 * wizard; otherwise it goes to the admin index for a logged-in session, or to the main mini page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.COProduct.MiniCtrl;

namespace Obtetro.COProduct
{
    public partial class MiniDefault : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;

            //确定网站是否存在配置文件，如不存在，则转向到安装向导页面
            string SitePath = Server.MapPath("/COProduct\\") + "Obtetro.config";
            if (!File.Exists(SitePath))
            {
                Session.Remove("InstallStep");
                // InstallStep is cleared first so the wizard starts over. The true argument ends
                // the request at this point.
                Response.Redirect("/COProduct/Install/Default.aspx", true);
            }
            if (Session["UserInfoID"] != null)
            {
                Response.Redirect("/Main/SysMgt/AdminIndex.aspx");
            }
            else
            {
                Response.Redirect("/Main/MiniDefault.aspx");
            }
        }
    }
}
