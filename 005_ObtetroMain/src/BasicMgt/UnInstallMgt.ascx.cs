/*
 * Removes a project, either by flagging it deleted through PreDelete or outright through Delete,
 * depending on which query key opened the page. In both cases the project's Obtetro.config file is
 * removed, the cached project list is reloaded and the user is sent to the install list. BindInfo
 * runs in Page_Load on every request, so ItemClip, which locates the config file, is known before
 * either button handler runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_UnInstallMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private WebItem oWebItem = new WebItem();
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        public int WebItemID;
        public string ItemName;
        public string ItemClip;
        public int ListOrder;
        public int IsDel;
        public byte IsModel;
        public byte IsMenu;
        protected Button btnUninstall;
        protected Button btnDel;
        private void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["DelID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["DelID"]);
                btnUninstall.Visible = false;
                btnDel.Visible = true;
            }

            // Checked after DelID, so when both keys are present WebItemID wins and the page shows
            // the uninstall button instead of the delete button.
            if (Request.QueryString["WebItemID"]!=null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
                btnUninstall.Visible = true;
                btnDel.Visible = false;
            }
            BindInfo();
        }

        private void DoDel(int WebItemID)
        {
            oWebItemCollection.Delete(WebItemID);

            //8.0之后增加 UI配置文件的删除
            string path = Server.MapPath("/" + this.ItemClip) + "\\Obtetro.config";
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            // The cache is refilled only after both the database row and the config file are gone,
            // so the stored list reflects the removal.
            Cache["WebItem"] = oWebItemCollection.ListWebItemOrd();
            oStringHelper.MessageID = 53;
            Response.Redirect("InstallList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void BindInfo()
        {
            oWebItem = oWebItemCollection.WebItem(WebItemID);
            ItemName = oWebItem.ItemName;
            ItemClip = oWebItem.ItemClip;
            ListOrder = oWebItem.ListOrder;
            IsDel = oWebItem.IsDel;
            IsModel = oWebItem.IsModel;
            IsMenu = oWebItem.IsMenu;
        }

        protected void btnUninstall_Click(object sender, EventArgs e)
        {
            //删除项目
            oWebItem.WebItemID = WebItemID;
            oWebItem.IsDel = 1;
            // oWebItem still holds the record that BindInfo loaded, so PreDelete receives the full
            // record with only IsDel changed to 1. DoDel, by contrast, passes just the ID to
            // Delete.
            oWebItemCollection.PreDelete(oWebItem);

            //8.0之后增加 UI配置文件的删除
            string path = Server.MapPath("/" + this.ItemClip) + "\\Obtetro.config";
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            Cache["WebItem"] = oWebItemCollection.ListWebItemOrd();
            oStringHelper.MessageID = 62;
            Response.Redirect("InstallList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            DoDel(WebItemID);
        }
    }
}
