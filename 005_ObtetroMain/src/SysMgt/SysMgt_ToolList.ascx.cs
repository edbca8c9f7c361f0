/*
 * Lists the tools of one tool type, given by the ToolTypeID query parameter, in list order,
 * storing them in the public dtTool table on every request.
 */
#region

using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_ToolList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtTool = new DataTable();
        public int ToolTypeID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ToolTypeID"] != null)
            {
                // A non-numeric value makes int.Parse throw.
                ToolTypeID = int.Parse(Request.QueryString["ToolTypeID"]);
            }
            else
            {
                // Without ToolTypeID the user is sent to the shared MiniMessage page with code 4.
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindList();
        }

        private void BindList()
        {
            var oToolCollection = new ToolCollection();
            dtTool = oToolCollection.ListToolByToolTypeIDListOrder(ToolTypeID);
        }
    }
}
