/*
 * Loads the data for the generation list: every web item for the filter, and the generation
 * entries of the chosen item. Both go into public tables used when the control renders. When the
 * request carries a MessageId, as every redirect from the edit control does, the "HtmlCreat" cache
 * is also cleared.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.HelperCode;
using Obtetro.HtmlCreater.App_Code;
using Obtetro.HtmlCreater.SysCode;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.HtmlCreater.SysMgt
{
    public class SysMgt_HtmlCreatList_1 : UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public System.Data.DataTable dtHtmlCreat = new System.Data.DataTable();
        public DataTable dtWebItem = new System.Data.DataTable();
        public int WebItemID = 0;
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        new protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without WebItemID the list uses item 0, the value the edit control gives its "系统"
            // entry.
            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
            }
            else
            {
                WebItemID = 0;
            }
            BindWebItem();
            BindList();
            // Adds, edits, deletes and reorders all come back with MessageId, so the cache is
            // dropped after each of them.
            if (Request.QueryString["MessageId"] != null)
            {
                Cachehelper oCache = new Cachehelper();
                oCache.DoCacheClear("HtmlCreat");
            }

        }

        private void BindWebItem()
        {
            WebItemCollection ltWebItem = new WebItemCollection();
            dtWebItem = ltWebItem.ListWebItemCache();
        }

        private void BindList()
        {
            HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
            dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatByItemMgt(WebItemID);
        }
    }
}
