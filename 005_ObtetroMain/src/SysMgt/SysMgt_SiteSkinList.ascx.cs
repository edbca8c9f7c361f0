/*
 * Loads the site skin management list on every request, postbacks included, into the public
 * dtSiteSkin table; this control only fetches the data.
 */
#region

using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_SiteSkinList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtSiteSkin = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            var oSiteSkinCollection = new SiteSkinCollection();
            // Replaces the empty table created at declaration.
            dtSiteSkin = oSiteSkinCollection.ListSiteSkinMgt();
        }
    }
}
