/*
 * Builds the tool-type and tool tables that the page markup reads, limited to the current user's
 * power level and the current site. Page_Load takes UserPowerID from Session, defaulting to 1. It
 * then fills dtToolType and dtTool from the Cache, or from the collections with the result cached
 * per level. It filters the tool types into drToolType by site range and loads dtWebItem.
 * GetAppPath and GetItemClip later turn a tool ID into an application path by looking it up in
 * dtWebItem, so they depend on Page_Load having run first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Help.CtrlSys
{
    /// <summary>
    /// 增加日期:2009年10月31日
    /// 增加描述:帮助系统,顶部工具条
    /// </summary>
    public partial class CtrlSys_ToolTypeList : System.Web.UI.UserControl
    {
        //定义集合,给aspx页面读取的参数
        public System.Data.DataRow[] drToolType;//工具集合
        public System.Data.DataTable dtToolType=new DataTable ();//工具集合
        public System.Data.DataTable dtTool = new DataTable();//工具集合

        Obtetro.Help.SysCode.WebItemCollection oWebItemCollection = new Obtetro.Help.SysCode.WebItemCollection();

        System.Data.DataTable dtWebItem = new DataTable();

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
            Obtetro.Help.SysCode.ToolTypeCollection oToolTypeCollection = new Obtetro.Help.SysCode.ToolTypeCollection();
            Obtetro.Help.SysCode.ToolCollection oToolCollection = new Obtetro.Help.SysCode.ToolCollection();
            //进行一次判断,如果类型表已经存在,那么就不用重复读取,否则就进行一次读取
            if (Cache["dtToolType" + UserPowerID] != null)
            {
                // The cache key includes UserPowerID, so each power level keeps its own table; for
                // example, level 3 uses "dtToolType3".
                dtToolType = (System.Data.DataTable)Cache["dtToolType" + UserPowerID];
            }
            else
            {
                dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
                Cache["dtToolType" + UserPowerID] = dtToolType ;
            }

            #region 选取分站

            int SiteID = int.Parse(Obtetro.Help.HelperCode.SiteHelper.GetSiteBasic(5));
            // Site 0 keeps types below 100. Site N keeps IDs strictly between N*100 and N*100+100;
            // for example, site 3 gives ToolTypeID>300 and ToolTypeID<400, so 300 and 400
            // themselves are excluded.
            if (SiteID == 0)
            {
                drToolType = dtToolType.Select("ToolTypeID<100","");
            }
            else
            {
                drToolType = dtToolType.Select("ToolTypeID>"+SiteID*100+" and ToolTypeID<"+(SiteID*100+100),"");
            }

            #endregion

            //进行一次判断,如果工具明细表已经存在,那么就不用重复读取,否则就进行一次读取
            if (Cache["dtTool" + UserPowerID] != null)
            {
                dtTool = (System.Data.DataTable)Cache[ "dtTool"+UserPowerID];
            }
            else
            {
                dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
                Cache["dtTool" + UserPowerID] = dtTool ;
            }

            dtWebItem = oWebItemCollection.ListWebItemCache();
        }


        public string GetAppPath(int ToolID)
        {
            string AppPath = "";
            // IDs with three or more digits drop their last two digits to get the WebItemID, so
            // 1205 becomes 12 and maps to that item's clip. One- and two-digit IDs always map to
            // /Main.
            if (ToolID.ToString().Length > 2)
            {
                int WebItemID = int.Parse(ToolID.ToString().Remove(ToolID.ToString().Length - 2, 2));
                AppPath = GetItemClip(WebItemID);
            }
            else
            {
                string ItemClip = "/Main";//主站
                AppPath =ItemClip  ;
            }
            return AppPath;
        }


        /// <summary>
        /// 获取应用路径
        /// 帮助系统1.0,增加根据功能主键获取应用路径
        /// </summary>
        /// <param name="WebItemID">功能主键</param>
        /// <returns>应用路径,例如:"/Admin"</returns>
        private string GetItemClip(int WebItemID)
        {
            // Returns "/" plus the ItemClip of the first matching row, or /Main when dtWebItem has
            // no row for the ID.
            System.Data.DataRow [] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID ,"");
            if (drWebItem.Length > 0)
            {
                //如果查到数据,那么就显示信息
                return "/" + drWebItem[0]["ItemClip"].ToString();
            }
            else
            {
                //否则就跳转到公用页面
                return "/Main";
            }
        }

    }

}
