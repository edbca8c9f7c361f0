/*
 * Opens or closes a site service from a link, and otherwise lists all services. An OID query value
 * sets the service's open flag to 1, and a CID value sets it to 0. Each path then redirects with
 * message 57, which ends the request, so a request carrying both only handles OID. With neither
 * present, the service table is loaded into dtSiteService.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using SiteServiceCollection = Obtetro.AppPack.SysCode.SiteServiceCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SiteServiceItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSiteService = new DataTable();
        private SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        private int SiteServiceID;

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["OID"] != null)
            {
                // int.Parse throws on a non-numeric ID, so no update runs for malformed input.
                SiteServiceID = int.Parse(Request.QueryString["OID"]);
                oSiteServiceCollection.UpdSiteServiceOpen(SiteServiceID, 1);

                oStringHelper.MessageID = 57;
                Response.Redirect("SiteServiceItem.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["CID"] != null)
            {
                SiteServiceID = int.Parse(Request.QueryString["CID"]);
                oSiteServiceCollection.UpdSiteServiceOpen(SiteServiceID, 0);

                oStringHelper.MessageID = 57;
                Response.Redirect("SiteServiceItem.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Reached only when neither OID nor CID is present, because both branches end in a
            // redirect.
            BindList();
        }
        #endregion

        private void BindList()
        {
            dtSiteService = oSiteServiceCollection.SiteServices();
        }
    }
}
