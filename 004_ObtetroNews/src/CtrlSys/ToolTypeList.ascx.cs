/*
 * Loads the tool types and tools allowed for the current user's power level, narrows the types to
 * the current site item, and turns tool IDs into link paths for the markup. Both tables are kept
 * in the application Cache under one key per power ID, so all users with the same power share one
 * copy. Tool type IDs carry the site item: IDs below 100 belong to item 0, and item n owns the IDs
 * strictly between n*100 and n*100+100. GetAppPath drops the last two digits of a tool ID and
 * looks up that item's folder in dtWebItem.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;
namespace Obtetro.News.CtrlSys
{
    /// <summary>
    /// CtrlSys_ToolTypeList_2 的摘要说明
    /// 创建时间：2011-8-8
    /// </summary>
    public partial class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
    {
        public DataTable dtToolType = new DataTable();
        public DataTable dtTool = new DataTable();
        WebItemCollection oWebItemCollection = new WebItemCollection();
        DataTable dtWebItem = new DataTable();
        /// <summary>
        /// Holds the dtToolType rows for the current site item; Page_Load sets it, and the markup
        /// reads it.
        /// </summary>
        public DataRow[] drToolType;

        protected void Page_Load(object sender, EventArgs e)
        {
            int UserPowerID=1;
            // A missing session value falls back to power 1. A stored value must be a boxed int,
            // because the cast below throws for any other type.
            if(Session["UserPowerID"]!=null)
            {
                UserPowerID=(int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID=1;
            }
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            ToolCollection oToolCollection = new ToolCollection();
            // The key adds the power ID to the name, e.g. "dtToolType3" for power 3.
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                dtToolType = (DataTable)Cache["dtToolType" + UserPowerID];
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType;
            }

            int WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            if (WebItemID == 0)
            {
                // Site item 0 gets only the type IDs below 100.
                drToolType = dtToolType.Select("ToolTypeID<100", "");
            }
            else
            {
                // Example: WebItemID 2 builds "ToolTypeID>200 and ToolTypeID<300", which matches
                // 201 to 299.
                drToolType = dtToolType.Select("ToolTypeID>" + (WebItemID * 100) + " and ToolTypeID<" + (WebItemID * 100 + 100), "");

            }
            if (Cache["dtTool" + UserPowerID] != null)
            {
                dtTool = (DataTable)Cache["dtTool" + UserPowerID];
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool;
            }
            // GetItemClip searches this table, so GetAppPath gives correct results only after
            // Page_Load has run.
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 获取链接路径
        /// </summary>
        /// <param name="ToolID"></param>
        /// <returns></returns>
        public string GetAppPath(int ToolID)
        {
            string path = "";
            // Example: tool 305 becomes "3" and so item 3, and tool 1204 becomes item 12. IDs of
            // two digits or fewer map to "/Main".
            if (ToolID.ToString().Length > 2)
            {
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                path = GetItemClip(WebItemID);
            }
            else
            {
                path = "/Main";
            }
            return path;
        }

        /// <summary>
        /// 获取模块名
        /// </summary>
        /// <param name="WebItemID"></param>
        /// <returns></returns>
        private string GetItemClip(int WebItemID)
        {
            // If no row matches, the fallback is "/Main", the same as for short tool IDs.
            DataRow[] dr = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (dr.Length > 0)
            {
                return "/"+dr[0]["ItemClip"].ToString();
            }
            else {
                return "/Main";
            }
        }       

    }
}
