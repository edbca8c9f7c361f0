/*
 * Loads every site service into dtSiteService on each request. It also maps each service's open
 * flag to a display label: 0 becomes closed, 1 becomes open, and any other value an empty string.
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
    public class BasicMgt_SiteServiceList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSiteService = new DataTable();

        #region 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }
        #endregion

        /// <summary>
        /// A fresh collection is created on every call, so no collection state carries over between
        /// requests.
        /// </summary>
        private void BindList()
        {
            SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
            dtSiteService = oSiteServiceCollection.SiteServices();
        }
        #region 页面方法
        /// <summary>
        /// IsOpen comes from the service row; only 0 and 1 have labels.
        /// </summary>
        public string GetOpenName(byte IsOpen)
        {
            string Output = "";
            switch (IsOpen)
            {
                case 0:
                    Output = "关闭";
                    break;
                case 1:
                    Output = "开启";
                    break;
            }
            return Output;
        }
        #endregion
    }
}
