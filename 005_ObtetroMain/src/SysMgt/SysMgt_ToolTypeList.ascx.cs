/*
 * Loads the tool types in their order on every request, postbacks included, into the public
 * dtToolType table.
 */
#region

using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using ToolTypeCollection = Obtetro.AppPack.SysCode.ToolTypeCollection;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_ToolTypeList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtToolType = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            // The alias makes this the ToolTypeCollection from Obtetro.AppPack.SysCode, not one in
            // Obtetro.Main.SysCode.
            var oToolTypeCollection = new ToolTypeCollection();
            dtToolType = oToolTypeCollection.ListToolTypeByOrder();
        }
    }
}
