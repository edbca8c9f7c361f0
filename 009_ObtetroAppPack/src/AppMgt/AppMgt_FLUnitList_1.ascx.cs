/*
 * Reads the required FLItemID from the query string and loads that item's FL units into the public
 * dtFLUnit table on every load. A missing ID sends the browser to the mini message page with
 * message 4 instead. GetTarget turns a stored target mode byte into its display label.
 */
using System;
using System.Data;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.App_Code;

namespace Obtetro.AppPack.AppMgt
{
    public partial class AppMgt_FLUnitList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtFLUnit = new DataTable();
        public int FLItemID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["FLItemID"] != null)
            {
                // int.Parse throws on a non-numeric or out-of-range value, so only a well-formed
                // ID reaches BindList.
                FLItemID = int.Parse(Request.QueryString["FLItemID"]);
               
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/AppPack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindList();
        }

        private void BindList()
        {
            FLUnitCollection FLUnitCollection = new FLUnitCollection();
            dtFLUnit = FLUnitCollection.ListFLUnitMgt(FLItemID);
        }

        public string GetTarget(byte TargetMode)
        {
            string strTarget = "";
            // Only 0 maps to "本页"; every other byte, 1 through 255, yields "新窗".
            if (TargetMode == 0)
            {
                strTarget = "本页";
            }
            else
            {
                strTarget = "新窗";
            }
            return strTarget;

        }
    }
}
