/*
 * Loads the tool categories and tools that the current user's power level may see and keeps both
 * tables in the application cache, one copy per power level. It then narrows the categories to the
 * ID band of one configured top-level group. GetAppPath turns a tool ID into a site folder by
 * dropping the tool ID's last two digits and looking that number up in the web-item table.
 * Page_Load must run before GetAppPath is called, because the lookup reads the web-item table that
 * Page_Load fills.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.CtrlSys
{
    public class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Category rows left after the group filter in Page_Load; null until Page_Load runs.
        /// </summary>
        public DataRow[] drToolType;
        public DataTable dtToolType = new DataTable();
        public DataTable dtTool = new DataTable();
        private SysCode.WebItemCollection oWebItemCollection = new SysCode.WebItemCollection();
        private DataTable dtWebItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session value falls back to 1; the cast in the branch below needs the
            // session to hold a boxed int.
            int UserPowerID = 1; ///取得用户权限
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }

            SysCode.ToolTypeCollection oToolTypeCollection = new SysCode.ToolTypeCollection();
            SysCode.ToolCollection oToolCollection = new SysCode.ToolCollection();
            // The key joins the table name with the power ID, so each power level has its own
            // entry; power 3, for example, uses "dtToolType3". No expiry is given, so a cached
            // table is reused until the entry is evicted or removed.
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                dtToolType = ((DataTable)Cache["dtToolType" + UserPowerID]);
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType;
            }
            ///取得一级类别所对应2级类别
            int ToolTypeGrpID = int.Parse(HelperCode.SiteHelper.GetSiteBasic(5));
            // Group 0 keeps IDs below 100. Group N keeps IDs strictly between N*100 and N*100+100,
            // so group 2 gives 201 to 299 and ID 200 itself is left out.
            if (ToolTypeGrpID == 0)
            {
                drToolType = dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {
                drToolType = dtToolType.Select("ToolTypeID>" + ToolTypeGrpID * 100 + " and ToolTypeID<" + (ToolTypeGrpID * 100 + 100));
            }

            ///取得2级类别工具信息
            if (Cache["dtTool" + UserPowerID] != null)
            {
                dtTool = ((DataTable)Cache["dtTool" + UserPowerID]);
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool;
            }
            // The web-item table is fetched on every load, not from the per-power cache above.
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 取得访问路径
        /// </summary>
        public string GetAppPath(int ToolID)
        {
            string sPath = "";
            // For tool 305 the text "305" loses its last two characters, leaving web item 3. Tools
            // with one or two digits always map to "/Main".
            if (ToolID.ToString().Length > 2)
            {
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                sPath = GetItemClip(WebItemID);
            }
            else
            {
                sPath = "/Main";
            }

            return sPath;
        }
        /// <summary>
        /// 取得项目路径
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
            // Only the first matching row is used. When no item matches, the result falls back to
            // "/Main", the same as for short tool IDs.
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID);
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
