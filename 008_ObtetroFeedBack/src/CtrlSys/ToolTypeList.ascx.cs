/*
 * Builds the permission-based tool menu. Page_Load takes the user's power ID from the session,
 * defaulting to 1. It loads the tool types and tools joined to that power ID, caching each table
 * under a key that ends with the power ID. It then keeps only the tool types in the current web
 * item's ID range. GetAppPath maps a tool ID to an application path using the web item table
 * Page_Load loaded, so it works only after Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack.CtrlSys
{
    public class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {
        public DataTable dtToolType = new DataTable();
        public DataRow[] drToolType;
        public DataTable dtTool = new DataTable();

        WebItemCollection oWebItemCollection = new WebItemCollection();
        DataTable dtWebItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            int PowerID = 1;
            if (Session["UserPowerID"] != null)
            {
                PowerID = (int)Session["UserPowerID"];
            }
            else
                PowerID = 1;

            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            ToolCollection oToolCollection = new ToolCollection();

            //权限菜单
            if (Cache["dtToolType" + PowerID] != null)
            {
                dtToolType = (DataTable)Cache["dtToolType" + PowerID];
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(PowerID);
                Cache["dtToolType" + PowerID] = dtToolType;
            }
            int WebItemID = Int32.Parse(Obtetro.FeedBack.HelperCode.SiteHelper.GetSiteBasic(5));

            if (WebItemID == 0)//如是框架主站点，显示顶级菜单
            {
                // Web item 0 shows only tool types with IDs below 100.
                drToolType = dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {
                // Both bounds are exclusive. For example, web item 3 selects IDs 301 to 399, and
                // 300 itself is left out.
                drToolType = dtToolType.Select("ToolTypeID>" + WebItemID * 100 + " and ToolTypeID<" + (WebItemID * 100 + 100), "");
            }
            //工具
            if (Cache["dtTool" + PowerID] != null)
            {
                dtTool = (DataTable)Cache["dtTool" + PowerID];
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(PowerID);
                Cache["dtTool" + PowerID] = dtTool;
            }
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        public string GetAppPath(int ToolID)
        {
            string strAppPath = "";
            // For a tool ID of three or more digits, the last two digits are dropped to get the
            // web item ID. For example, 305 becomes 3 and is looked up as that item's clip. An ID
            // of 42 gives "/Main".
            if (ToolID.ToString().Length > 2)
            {
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                strAppPath = GetItemClip(WebItemID);
            }
            else
            {
                strAppPath = "/Main";
            }
            return strAppPath;
        }
        private string GetItemClip(int WebItemID)
        {
            // Returns "/" plus the first matching row's ItemClip, or "/Main" when no row has that
            // web item ID.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
                return "/Main";
        }
    }
}
