/*
 * Fetches the icon list on every request, postbacks included, and stores it in the public dtIcon
 * table; nothing else is done here.
 */
#region

using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_IconList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtIcon = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            var IconCollection = new IconCollection();
            // Replaces the empty table created when the field was declared.
            dtIcon = IconCollection.ListIconByType();
        }
    }
}
