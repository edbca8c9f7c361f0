/*
 * Turns chosen site-map and friend-link items into site menu entries, and otherwise loads the
 * lists the page shows. Page_Load splits the comma-separated SMItemID and FLItemID values and
 * calls DoTableAdd once per ID. DoTableAdd names the entry through GetMenuName, builds its link
 * and adds it through SiteMenuCollection. The single oSiteMenu field is reused for every add. When
 * any ID was given, the page redirects to the menu manager; otherwise the Bind methods fill the
 * public DataTables the markup reads.
 */
using System;
using System.Data;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.SysCode;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.BasicMgt
{
    public class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        SMItemCollection oSMItemCollection = new SMItemCollection();
        FLItemCollection oFLItemCollection = new FLItemCollection();

        /// <summary>
        /// Reused for every entry in the batch, so fields set for one ID carry over to the next
        /// unless they are set again.
        /// </summary>
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();

        public DataTable dtSiteMenu = new DataTable();
        public DataTable dtSMItem = new DataTable();
        public DataTable dtFLItem = new DataTable();
        public DataTable dtWebInfo = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            Boolean Chked = false;

            if (Request.Params["SMItemID"] != null)
            {
                string ID = Request.Params["SMItemID"];
                // An empty value adds nothing and leaves Chked false. Any element of the split
                // that is not a number, such as the empty one after a trailing comma in "3,",
                // makes int.Parse throw. For example, "3,7" adds two menu entries.
                if (ID.Length > 0)
                {
                    Chked = true;
                    string[] IDArr = ID.Split(',');
                    for (int i = 0; i < IDArr.Length; i++)
                    {
                        DoTableAdd(104, "SMItem", int.Parse(IDArr[i]));
                    }
                }
            }

            if (Request.Params["FLItemID"] != null)
            {
                string ID = Request.Params["FLItemID"];
                if (ID.Length > 0)
                {
                    Chked = true;
                    string[] IDArr = ID.Split(',');
                    for (int i = 0; i < IDArr.Length; i++)
                    {
                        DoTableAdd(104, "FLItem", int.Parse(IDArr[i]));
                    }
                }
            }

            // Chked is set only when a non-empty list was given. UpdateID is whatever SiteMenuID
            // oSiteMenu holds after the last Add in the batch.
            if (Chked)
            {
                oStringHelper.MessageID = 51;
                Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
            }

            BindSiteMenu();
            BindSMItem();
            BindFLItem();
        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            // An unknown TableName leaves MenuName and LinkUrl as they were from the previous add.
            switch (TableName)
            {
                case "SMItem":
                    oSiteMenu.MenuName = GetMenuName(TableName, TableID);
                    oSiteMenu.LinkUrl = "/Service/SiteMap.aspx?SMItemID=" + TableID;
                    break;

                case "FLItem":
                    oSiteMenu.MenuName = GetMenuName(TableName, TableID);
                    oSiteMenu.LinkUrl = "/Service/FriendLink.aspx?FLItemID=" + TableID;
                    break;
            }

            try
            {
                oSiteMenu.TargetMode = 0;
                oSiteMenu.TableName = TableName;
                oSiteMenu.WebItemID = WebItemID;
                oSiteMenu.TableID = TableID;
                oSiteMenu.ShowMode = 1;
                oSiteMenuCollection.Add(ref oSiteMenu);
            }
            catch
            {
                oStringHelper.MessageID = 1;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        /// <summary>
        /// Returns the ItemName of the SMItem or FLItem with this ID. A failed lookup or an unknown
        /// table name yields an empty string, and that empty string becomes the menu name.
        /// </summary>
        private string GetMenuName(string TableName, int TableID)
        {
            SMItem oSMItem = new SMItem();
            FLItem oFLItem = new FLItem();

            string cMenuName = "";
            switch (TableName)
            {
                case "SMItem":
                    try
                    {
                        oSMItem = oSMItemCollection.SMItem(TableID);
                        cMenuName = oSMItem.ItemName;
                    }
                    catch
                    { }
                    break;

                case "FLItem":
                    try
                    {
                        oFLItem = oFLItemCollection.FLItem(TableID);
                        cMenuName = oFLItem.ItemName;
                    }
                    catch
                    { }
                    break;
            }

            return cMenuName;
        }

        /// <summary>
        /// Unlike GetMenuName, this has no try, so a failed lookup throws to the caller.
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            WebItemCollection oWebItemCollection = new WebItemCollection();

            oWebItem = oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }

        private void BindSiteMenu()
        {
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
        }

        private void BindSMItem()
        {
            dtSMItem = oSMItemCollection.ListSMItemOrd();
        }

        private void BindFLItem()
        {
            dtFLItem = oFLItemCollection.ListFLItemOrd();
        }
    }
}
