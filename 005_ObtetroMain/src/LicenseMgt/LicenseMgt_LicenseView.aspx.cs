/*
 * Page shell for displaying a license: it applies the master page's theme and fills the master's
 * title and heading fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.Main.LicenseMgt
{
    public class LicenseMgt_LicenseView : System.Web.UI.Page
    {
        protected LicenseMgt_LicenseView_1 LicenseView_1_1;

        #region Master
        /// <summary> Master </summary>
        public new DefaultMaster Master
        {
            // The typed cast exposes the master's own fields. It throws if the page runs under a
            // master of another type.
            get { return (DefaultMaster)base.Master; }
        }
        #endregion

        #region Theme
        /// <summary> Theme </summary>
        private void Page_PreInit(object sender, EventArgs e)
        {
            // The theme has to be assigned here because ASP.NET rejects theme changes after
            // PreInit.
            this.Page.Theme = DefaultMaster.Theme;
        }
        #endregion

        #region Page_load
        /// <summary> Page_load </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            //栏目层次
            Master.Place = 1;
            Master.Page.Title = "证书显示";

            //栏目标题
            Master.strChpCenter3 = "证书显示";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
        #endregion
    }
}
