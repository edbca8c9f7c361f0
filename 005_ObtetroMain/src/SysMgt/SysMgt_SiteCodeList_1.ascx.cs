/*
 * Loads the data for a list of site codes filtered by web item. On every request it fetches the
 * web item table through ListWebItemCache and the site codes for the WebItemID query value, and it
 * leaves both tables and two label helpers in public members.
 */
using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.SysMgt
{
    public class SysMgt_SiteCodeList_1 : System.Web.UI.UserControl
    {

        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSiteCode = new DataTable();

        private WebItemCollection oWebItemCollection = new WebItemCollection();
        public DataTable dtWebItem = new DataTable();
                
        public int WebItemID;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindWebItem();

            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
            }
            else
            {
                // Without the parameter, the list is requested for web item 0.
                WebItemID = 0;
            }

            BindList(WebItemID);
        }


        private void BindWebItem()
        {
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        private void BindList(int WebItemID)
        {
            SiteCodeCollection oSiteCodeCollection = new SiteCodeCollection();
            dtSiteCode = oSiteCodeCollection.ListSiteCodeByNo( WebItemID);            
        }


        /// <summary>
        /// Maps 0 to the label for closed and 1 to the label for open; any other value returns an
        /// empty string.
        /// </summary>
        public string GetOpenStatusName(byte OpenStatus)
        {
            string StrValue = "";
            switch (OpenStatus)
            {
                case 0:
                    StrValue = "关闭";
                    break;
                case 1:
                    StrValue = "开启";
                    break;
            }
            return StrValue;
        }

        /// <summary>
        /// Follows the same pattern, with 1 meaning yes and 0 meaning no; other values give an
        /// empty string.
        /// </summary>
        public string GetIsRuleName(byte IsRule)
        {
            string StrValue = "";
            switch (IsRule)
            {
                case 0:
                    StrValue = "否";
                    break;
                case 1:
                    StrValue = "是";
                    break;
            }
            return StrValue;
        }
    }
}
