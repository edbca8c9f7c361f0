/*
 * Loads one HtmlCreat record, chosen by the HtmlCreatID query value, and copies its settings into
 * public fields of the control. Page_Load reads the identifier first, and BindInfo then fetches
 * the record through HtmlCreatCollection. All fields are refreshed from storage on every request,
 * postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using HtmlCreat = Obtetro.AppPack.SysCode.HtmlCreat;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_HtmlCreatPage_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public int HtmlCreatID;
        public string PageName;
        public string BasePage;
        public string PageParam;
        public byte PageMode;
        public string TtlConSql;
        public string PageRule;
        public string LookFor;
        public string SendTo;
        public int LastID;
        public DateTime LastTime;
        public int WebItemID;
        public int IsDel;
        public int ListOrder;
        private void Page_Load(object sender, EventArgs e)
        {
            // Without an HtmlCreatID the request goes to the shared message page with message 4.
            // Response.Redirect ends the request there, so BindInfo never runs with the default
            // identifier of 0.
            if (Request.QueryString["HtmlCreatID"]!=null)
            {
                // int.Parse throws on a value that is not a whole number, so only numeric
                // identifiers reach BindInfo.
                HtmlCreatID = int.Parse(Request.QueryString["HtmlCreatID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindInfo();
        }

        private void BindInfo()
        {
            HtmlCreat oHtmlCreat = new HtmlCreat();
            HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
            // One lookup by identifier. Every field below is a straight copy from that single
            // record, with no conversion or defaulting.
            oHtmlCreat = oHtmlCreatCollection.HtmlCreat(HtmlCreatID);
            PageName = oHtmlCreat.PageName;
            BasePage = oHtmlCreat.BasePage;
            PageParam = oHtmlCreat.PageParam;
            PageMode = oHtmlCreat.PageMode;
            TtlConSql = oHtmlCreat.TtlConSql;
            PageRule = oHtmlCreat.PageRule;
            LookFor = oHtmlCreat.LookFor;
            SendTo = oHtmlCreat.SendTo;
            LastID = oHtmlCreat.LastID;
            LastTime = oHtmlCreat.LastTime;
            WebItemID = oHtmlCreat.WebItemID;
            IsDel = oHtmlCreat.IsDel;
            ListOrder = oHtmlCreat.ListOrder;
        }
    }
}
