/*
 * Turns the help categories selected by the user into site menu entries. Page_Load splits the
 * posted HPSortID on commas and calls DoTableAdd once per ID. Each call refills the single
 * oSiteMenu field with the category's name, link and fixed defaults, then adds it. After all
 * additions there is one redirect carrying the last new menu's ID. Without a selection, the two
 * Bind methods fill the public DataTables the markup reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.SysCode;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
    {
        // 实例化帮助类
        public StringHelper oStringHelper = new StringHelper();

        // 实例化对应数据表的操作对象和类对象
        HPSortCollection oHPSortCollection = new HPSortCollection();
        /// <summary>
        /// One instance is reused for every ID in the loop. Each DoTableAdd overwrites its fields
        /// before Add, and the redirect reads SiteMenuID from the last one added.
        /// </summary>
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();

        // 声明返回数据表
        public DataTable dtSiteMenu = new DataTable();

        // 选择类目数据表
        public DataTable dtHPSort = new DataTable();
        public DataTable dtWebInfo = new DataTable();

        #region 加载模块发送的数据||protected void Page_Load(object sender, EventArgs e)
        /// <summary>  
        /// 加载模块发送的数据  
        /// </summary>  
        /// <param name="sender">sender</param>  
        /// <remarks></remarks>  
        protected void Page_Load(object sender, EventArgs e)       // 加载时执行
        {
            bool AddItem = false;               // 是否添加记录

            #region 如果是帮助类目传送过来||--------------------------------------------------
            if (Request.Params["HPSortID"] != null)     // 如果是子项选择
            {
                // For example, "4,9" gives two IDs and two menu entries. An empty element such as
                // in "4,,9" makes int.Parse throw.
                string[] HPSortArray = Request.Params["HPSortID"].Split(',');
                if (Request.Params["HPSortID"].Length > 0)
                {
                    AddItem = true;
                    for (int i = 0; i < HPSortArray.Length; i++)
                    {
                        int WebItemID = 102;
                        string TableName = "HPSort";
                        int TableID = int.Parse(HPSortArray[i]);

                        DoTableAdd(WebItemID, TableName, TableID);      // 添加表中数据
                    }
                }
            }
            // The redirect comes after the loop, so a multi-ID post produces a single redirect.
            if (AddItem == true)
            {
                oStringHelper.MessageID = 51;
                Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
            }
            #endregion

            #region  默认加载
            BindSiteMenu();             // 绑定菜单表

            BindHPSort();               // 绑定帮助类目表
            #endregion

        }
        #endregion


        #region 从选择中新建明细表||private void DoTableAdd(int WebItemID, string TableName, int TableID)
        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            #region 声明变量
            string LinkUrl = "";         // 菜单连接
            #endregion


            #region 定义菜单名称||------------------------
            // Only "HPSort" is handled; the name and link are written straight onto oSiteMenu.
            switch (TableName)
            {
                case "HPSort":                          // 帮助助手
                    oSiteMenu.MenuName = GetMenuName(TableName, TableID);

                    // Same rule as elsewhere: ParentID 0 or a failed lookup links to HelpIndex,
                    // and anything else links to HelpList.
                    if (IsTopLevel(TableID, TableName))
                    {
                        oSiteMenu.LinkUrl = "/Topic/HelpIndex.aspx?S=" + TableID;
                    }
                    else
                    {
                        oSiteMenu.LinkUrl = "/Topic/HelpList.aspx?S=" + TableID;
                    }
                    break;
            }


            #endregion

            try                 // 添加站点菜单表
            {

                // Fixed defaults shared by every menu entry created here.
                oSiteMenu.TargetMode = 0;               // 默认为自身打开
                oSiteMenu.TableName = TableName;
                oSiteMenu.WebItemID = WebItemID;
                oSiteMenu.TableID = TableID;
                oSiteMenu.ShowMode = 1;                  // 默认导航显示
                oSiteMenu.HighLight = 0;                // 默认不高亮

                oSiteMenuCollection.Add(ref oSiteMenu);                 // 新建菜单类

            }
            catch
            {
                // The redirect ends the request, so the IDs after the failing one in Page_Load's
                // loop are not added.
                oStringHelper.MessageID = 1;        // 指定操作失败信息
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);   // 转向类目设置页面
            }
        }
        #endregion


        #region 根据WebItemID和TableID获取菜单名称||private string GetMenuName(string TableName, int TableID)
        /// <summary>
        /// Returns the category's SortName for "HPSort". Other table names, or a lookup that
        /// throws, give an empty string.
        /// </summary>
        private string GetMenuName(string TableName, int TableID)
        {
            HPSort oHPSort = new HPSort();
            string MenuName = "";

            switch (TableName)
            {
                case "HPSort":                   // 帮助文章
                    try
                    {
                        oHPSort = oHPSortCollection.HPSort(TableID);
                        MenuName = oHPSort.SortName;
                    }
                    catch
                    {
                    }
                    break;
            }

            return MenuName;
        }
        #endregion


        #region 根据WebItemID获取菜单Clip||private string GetItemClip(int WebItemID)
        /// <summary>
        /// Has no try, so a failing lookup throws to the caller, unlike GetItemClip in the
        /// default-model control.
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            WebItemCollection oWebItemCollection = new WebItemCollection();

            oWebItem = oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }
        #endregion


        #region 绑定配置表||private void BindSiteMenu()
        private void BindSiteMenu()
        {
            // Fills the public menu table that the markup reads.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
        }
        #endregion


        #region 绑定帮助类目表||private void BindHPSort()
        private void BindHPSort()
        {
            // Fills the public category table that the markup reads.
            dtHPSort = oHPSortCollection.ListHPSortOrd(0);             // 绑定帮助类目
        }
        #endregion


        #region 判断是不是顶层父类||private bool IsTopLevel(int TableID, string TableName)
        /// <summary>
        /// True when ParentID is 0. It also stays true for other table names and when the lookup
        /// throws.
        /// </summary>
        private bool IsTopLevel(int TableID, string TableName)
        {
            HPSort oHPSort = new HPSort();
            bool TopLevel = true;

            switch (TableName)
            {
                case "HPSort":                   // 帮助类目
                    try
                    {
                        oHPSort = oHPSortCollection.HPSort(TableID);
                        if (oHPSort.ParentID == 0)
                        {
                            TopLevel = true;
                        }
                        else
                        {
                            TopLevel = false;
                        }
                    }
                    catch
                    {
                    }
                    break;
            }

            return TopLevel;
        }
        #endregion
    }
}
