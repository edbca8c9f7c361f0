/*
 * Loads the tool types and tools that a user's power level allows, narrows the types to the
 * platform's range of type IDs, and maps tool IDs to application paths. Page_Load reads
 * UserPowerID from the session and defaults to 1. It takes both tables from the cache, or loads
 * and caches them per power level, and filters the types by ToolSys. GetAppPath then uses the
 * web-item table loaded at the end of Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.COProduct.UserCode;
using Obtetro.COProduct.SysCode;

using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.CtrlSys
{
    public class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {
        public DataRow[] drToolType;
        public DataTable dtToolType = new DataTable();
        public DataTable dtTool = new DataTable();

        WebItemCollection oWebItemCollection = new WebItemCollection();
        DataTable dtWebItem = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            int UserPowerID = 1;
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }

            // Both tables are cached per power level, for example under the key "dtToolType1", so
            // each level keeps its own copy.
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            ToolCollection oToolCollection = new ToolCollection();



            //类别信息
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                dtToolType = (DataTable)Cache["dtToolType" + UserPowerID];
            }
            else
            {

                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType;
            }

            //平台类型
            int ToolSys = int.Parse(SiteHelper.GetSiteBasic(5));
            if (ToolSys == 0)
            {
                drToolType = dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {

                // Both bounds are exclusive: ToolSys 2 selects IDs 201 to 299. With ToolSys 0 the
                // filter above selects every ID below 100.
                drToolType = dtToolType.Select("ToolTypeID>" + (ToolSys * 100) + " and ToolTypeID<" + (ToolSys * 100 + 100), "");
            }


            //工具信息
            if (Cache["dtTool" + UserPowerID] != null)
            {
                dtTool = (DataTable)Cache["dtTool" + UserPowerID];
            }
            else
            {

                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool;
            }


            //栏目栏目信息
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        public string GetAppPath(int ToolID)
        {
            string AppPath = "";
            if (ToolID.ToString().Length > 2)
            {

                // Drops the last two digits: tool 1203 gives web item 12. IDs of one or two digits
                // map to /Main.
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                AppPath = GetItemClip(WebItemID);
            }
            else
            {
                AppPath = "/Main";
            }
            return AppPath;
        }


        private string GetItemClip(int WebItemID)
        {
            // Relies on dtWebItem from Page_Load. An unknown web item also falls back to /Main.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length > 0)
            {
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                return "/Main";
            }
        }




    }
}
