/*
 * Builds the tool-type and tool tables that the control's markup shows for the current user's
 * power level. Page_Load reads the power ID from session and loads both tables from the
 * application cache, or from the collections when they are not cached. It then narrows the tool
 * types to the ID band of the current site part, which it picks from the first segment of the
 * request path. GetAppPath and GetItemClip map a tool ID to its part's URL prefix through
 * dtWebItem, which is filled at the end of Page_Load, so they only work after it has run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using ToolTypeCollection = Obtetro.AppPack.SysCode.ToolTypeCollection;

namespace Obtetro.Main.CtrlSys
{
    public partial class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {
        WebItemCollection oWebItemCollection = new WebItemCollection();

        public DataTable dtToolType = new DataTable();
        /// <summary>
        /// Top-level tool types of the current part, selected from dtToolType in Page_Load.
        /// </summary>
        public DataRow[] drToolType;
        public DataTable dtTool = new DataTable();
        private DataTable dtWebItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A request with no power ID in session is treated as power 1. The cache keys include
            // this ID, so each power level keeps its own cached tables.
            int UserPowerID = 1;
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            ToolCollection oToolCollection = new ToolCollection();
            //获取ToolType
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                dtToolType = (DataTable)Cache["dtToolType" + UserPowerID];
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType;
            }

            //进行模块筛选
            int WebItemID = int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID));
            //under this master a part's pages (HtmlCreater) show that part's tool types
            DataRow[] drWebItem = oWebItemCollection.ListWebItemCache().Select("ItemClip='" + System.Text.RegularExpressions.Regex.Match(Request.FilePath, @"(?<=^/)\w*(?=/)").Value + "'");
            if (drWebItem.Length > 0) { WebItemID = (int)drWebItem[0]["WebItemID"]; }
            // Each part owns a band of 100 IDs. Part 0 keeps IDs below 100, and part 3 keeps IDs
            // strictly between 300 and 400, so 300 itself is left out.
            if (WebItemID == 0)
            {
                drToolType = dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {
                //筛选一级节点
                drToolType = dtToolType.Select("ToolTypeID>" + WebItemID * 100 + " and ToolTypeID<" + (WebItemID * 100 + 100) + "", "");
            }

            //获取Tool
            if (Cache["dtTool" + UserPowerID] != null)
            {
                dtTool = (DataTable)Cache["dtTool" + UserPowerID];
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool;
            }
            dtWebItem = oWebItemCollection.ListWebItemCache();


        }
        /// <summary>
        /// 获取应用路径
        /// </summary>
        public string GetAppPath(int ToolID)
        {
            string AppPath = "";
            // The part number is the tool ID without its last two digits. Tool 305 gives part 3
            // and that part's ItemClip path, while tool 42 has only two digits and goes to
            // "/Main".
            if (ToolID.ToString().Length > 2)
            {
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
            // A part ID with no web-item row also falls back to "/Main".
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID + "", "");
            if (dr.Length > 0)
            {
                return "/" + dr[0]["ItemClip"].ToString();
            }
            else
            {
                return "/Main";
            }
        }
    }
}
