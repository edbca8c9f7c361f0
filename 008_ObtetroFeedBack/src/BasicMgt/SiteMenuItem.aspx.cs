/*
 * Turns feedback items into site menu entries. When the FBItemID request parameter holds a
 * comma-separated list of IDs, Page_Load adds one menu row per ID through DoTableAdd. It then
 * redirects to SiteMenuMgt.aspx with the ID left on the shared menu object. Otherwise it fills two
 * public tables, the management menu list and the ordered feedback items, for the page to render.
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
using SiteMenu = Obtetro.AppPack.SysCode.SiteMenu;
using SiteMenuCollection = Obtetro.AppPack.SysCode.SiteMenuCollection;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack.BasicMgt
{
    public class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        FBItemCollection oFBItemCollection = new FBItemCollection();
        /// <summary>
        /// Reused for every ID in the loop. Each DoTableAdd call overwrites its fields before Add.
        /// </summary>
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();

        public DataTable dtSiteMenu = new DataTable();
        public DataTable dtFBItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Becomes true only when FBItemID is present and non-empty, so an empty value falls
            // through to the list view.
            bool bMenus = false;
            if (Request.Params["FBItemID"] != null)
            {
                string FBItemID = Request.Params["FBItemID"];
                if (FBItemID.Length > 0)
                {
                    bMenus = true;
                    // For example, "3,5" gives "3" and "5". A stray comma, as in "3,", leaves an
                    // empty piece that Int32.Parse rejects.
                    string[] FBItemIDs = FBItemID.Split(new char[] { ',' });
                    for (int Count = 0; Count < FBItemIDs.Length; Count++)
                    {

                        // 103 is stored as the WebItemID of every menu row created here.
                        DoTableAdd(103, "FBItem", Int32.Parse(FBItemIDs[Count]));
                    }
                }
            }
            if (bMenus)
            {
                oStringHelper.MessageID = 51;
                // UpdateID is whatever SiteMenuID the last Add left on the shared oSiteMenu, which
                // is the last entry added.
                Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
            }
            BindSiteMenu();
            BindFBItem();
        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            string ItemClip = "";
            switch (TableName)
            {
                case "FBItem":
                    oSiteMenu.MenuName = GetMenuName(TableName, TableID);
                    // For example, TableID 5 gives the link "/Default.aspx?S=5".
                    oSiteMenu.LinkUrl = "/Default.aspx?S=" + TableID;
                    break;
            }
            try
            {
                oSiteMenu.TargetMode = 0;
                oSiteMenu.TableName = TableName;
                oSiteMenu.WebItemID = WebItemID;
                oSiteMenu.TableID = TableID;
                oSiteMenu.ShowMode = 1;
                // Add takes a ref, so the collection can write back into oSiteMenu, for example
                // its SiteMenuID.
                oSiteMenuCollection.Add(ref oSiteMenu);
            }
            catch
            {
                oStringHelper.MessageID = 1;
                // The redirect ends the request, so IDs after a failing one are not added.
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private string GetMenuName(string TableName, int TableID)
        {
            FBItem oFBItem = new FBItem();
            string strMenuName = "";
            switch (TableName)
            {
                case "FBItem":
                    // If the lookup throws, the error is swallowed and the menu name stays an
                    // empty string.
                    try
                    {
                        oFBItem = oFBItemCollection.FBItem(TableID);
                        strMenuName = oFBItem.ItemName;
                    }
                    catch
                    {
                    }
                    break;
            }
            return strMenuName;
        }
        private string GetItemClip(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            WebItemCollection oWebItemCollection = new WebItemCollection();
            oWebItem = oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }

        private void BindSiteMenu()
        {
            // Passes 0 to ListSiteMenuMgt.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
        }

        private void BindFBItem()
        {
            dtFBItem = oFBItemCollection.ListFBItemOrd();
        }
    }
}
