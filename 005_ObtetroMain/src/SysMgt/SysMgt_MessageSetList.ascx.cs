/*
 * Reloads every message set on each request, postbacks included, into the public dtMessageSet
 * table, with no filtering or paging in this control.
 */
#region

using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_MessageSetList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtMessageSet = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            var oMessageSetCollection = new MessageSetCollection();
            // Overwrites the empty table set up when the field was declared.
            dtMessageSet = oMessageSetCollection.MessageSets();
        }
    }
}
