/*
 * Supplies the tool menu with the tool types and tools that a user's power level may see, limited
 * to the current platform item. Page_Load takes the power ID from session, or 1 when it is absent.
 * It fills dtToolType and dtTool from the cache or the database, caching them per power ID,
 * filters the types into drToolType, and loads the item table that GetAppPath uses later.
 * GetAppPath is called from the markup after Page_Load, because it depends on dtWebItem.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.CtrlSys
{
    public partial class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {

        /// <summary>
        /// 工具类型DataTable
        /// </summary>
        public DataTable dtToolType = new DataTable();
        /// <summary>
        /// 工具DataTable
        /// </summary>
        public DataTable dtTool = new DataTable();
        /// <summary>
        /// 基本模块集合
        /// </summary>
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        /// <summary>
        /// 基本模块DataTable
        /// </summary>
        private DataTable dtWebItem = new DataTable();
        /// <summary>
        /// 工具类型DataRow[]
        /// </summary>
        public DataRow[] drToolType;
        protected void Page_Load(object sender, EventArgs e)
        {
            int UserPowerID = 1;
            if (Session["UserPowerID"] != null)
            {

                // This is a direct cast, so the session value must be a boxed int; any other type
                // throws InvalidCastException.
                UserPowerID = (int)Session["UserPowerID"];

            }
            else
            {
                UserPowerID = 1;
            }
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            ToolCollection oToolCollection = new ToolCollection();
            // The key includes the power ID, so each power level gets its own cached table.
            // Entries set through the indexer have no expiry and are shared by every user of that
            // level.
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                this.dtToolType = (System.Data.DataTable)(Cache["dtToolType" + UserPowerID]);
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType;
            }
            int WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            if (WebItemID == 0)
            {
                // Item 0 keeps only type IDs below 100.
                this.drToolType = this.dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {
                // For any other item, type IDs are banded by item with both bounds exclusive: item
                // 3 keeps 301 through 399, so 300 itself is dropped.
                drToolType = this.dtToolType.Select("ToolTypeID>" + WebItemID*100 + " and ToolTypeID<" + (WebItemID * 100 + 100), "");
            }

            if (Cache["dtTool" + UserPowerID] != null)
            {
                this.dtTool = (System.Data.DataTable)(Cache["dtTool" + UserPowerID]);
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool;
            }
            this.dtWebItem = this.oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 得到应用路径
        /// </summary>
        public string GetAppPath(int ToolID)
        {
            string AppPath = "";
            // The item is read from every digit of the tool ID except the last two: for 305,
            // stripping "05" leaves item 3, and the result is the path of item 3's clip.
            if (ToolID.ToString().Length > 2)
            {
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                AppPath = GetItemClip(WebItemID);
            }
            else
            {
                // One- and two-digit IDs, for example 42, map to the main site.
                AppPath = "/Main";
            }
            return AppPath;
        }

        private string GetItemClip(int WebItemID)
        {
            DataRow[] myRow = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (myRow.Length > 0)
            {
                // Only the first match is used; an unknown item ID also falls back to "/Main".
                return "/" + myRow[0]["ItemClip"].ToString();
            }
            else
            {
                return "/Main";
            }
        }
    }
}
