/*
 * Turns a comma-separated list of HR item ids from the request into new site menu entries, one per
 * id, and then redirects to the menu editor. Every entry reuses the single oSiteMenu object, takes
 * its name from the HR item and links to the HR index page for that id. When no ids are posted, it
 * fills dtSiteMenu and dtHRItem for display instead.
 */
namespace Obtetro.Hire.BasicMgt {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.Hire.SysCode;
    using Obtetro.Hire.App_Code;
    using Obtetro.Hire.HelperCode;
    using SiteMenu = Obtetro.Help.SysCode.SiteMenu;
    
    
    public class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl {
        
        public StringHelper oStringHelper = new StringHelper();

        private Obtetro.Hire.App_Code.HRItemCollection oHRItemCollection = new Obtetro.Hire.App_Code.HRItemCollection();

        /// <summary>
        /// One instance is reused for every added entry, and its SiteMenuID is read for the
        /// redirect after the loop.
        /// </summary>
        private SiteMenu oSiteMenu = new SiteMenu();

        private Obtetro.Hire.SysCode.SiteMenuCollection oSiteMenuCollection = new Obtetro.Hire.SysCode.SiteMenuCollection();

        public DataTable dtSiteMenu = new DataTable();

        public DataTable dtHRItem = new DataTable();

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        
        protected global::System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            bool ifUpdated = false;
            if ((Request.Params["HRItemID"] != null))
            {
                string tableID = Request.Params["HRItemID"];
                if ((tableID.Length > 0))
                {
                    ifUpdated = true;
                    // For "4,9" this calls DoTableAdd twice, with TableID 4 and then 9. An empty
                    // or non-numeric piece, as in "4,", makes int.Parse throw.
                    string[] tableSource = tableID.Split(',');
                    for (int i = 0; (i < tableSource.Length); i++)
                    {
                        int cltRowID = 105;
                        string cltTableName = "HRItem";
                        int cltTableID = int.Parse(tableSource[i]);
                        // The constant 105 is passed as DoTableAdd's WebItemID argument.
                        DoTableAdd(cltRowID, cltTableName, cltTableID);
                    }
                }
            }
            if ((ifUpdated == true))
            {
                oStringHelper.MessageID = 51;
                // Redirect ends the request, so the data tables are bound only when nothing was
                // added. The UpdateID is whatever SiteMenuID oSiteMenu holds after the last Add.
                Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
            }
            BindSiteMenu();
            BindHRItem();
        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            string tmpMenuName = "";
            switch (TableName)
            {
                case "HRItem":
                    {
                        oSiteMenu.MenuName = GetMenuName(TableName, TableID);
                        // For TableID 4 the link becomes /HRSet/HRIndex.aspx?S=4. Any TableName
                        // other than HRItem leaves the name and link from the previous call in
                        // place.
                        oSiteMenu.LinkUrl = "/HRSet/HRIndex.aspx?S=" + TableID;
                        break;
                    }
            }
            
            try
            {
                oSiteMenu.TargetMode = 0;
                oSiteMenu.TableName = TableName;
                oSiteMenu.WebItemID = WebItemID;
                oSiteMenu.TableID = TableID;
                oSiteMenu.ShowMode = 1;
                // Add takes the object by ref, so any instance it assigns replaces the shared
                // oSiteMenu for later iterations.
                oSiteMenuCollection.Add(ref oSiteMenu);
            }
            catch
            {
                oStringHelper.MessageID = 1;
                // A failed add ends the request here, so later ids in the list are not added.
                Response.Redirect(("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
            }
        }
        
        private string GetMenuName(string TableName, int TableID)
        {
            Obtetro.Hire.App_Code.HRItem oHRItem = new Obtetro.Hire.App_Code.HRItem();
            string tmpMenuName = "";
            switch (TableName)
            {
                case "HRItem":
                    {
                        try
                        {
                            // Any lookup failure is swallowed, and the menu name is then an empty
                            // string.
                            oHRItem = oHRItemCollection.HRItem(TableID);
                            tmpMenuName = oHRItem.ItemName;
                        }
                        catch
                        {
                        }
                        break;
                    }
            }
            return tmpMenuName;
        }
        
        private string GetItemClip(int WebItemID)
        {
            Obtetro.Hire.SysCode.WebItem oWebItem = new WebItem();
            Obtetro.Hire.SysCode.WebItemCollection oWebItemCollection = new WebItemCollection();
            oWebItem = oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }
        
        private void BindSiteMenu()
        {
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
        }

        private void BindHRItem()
        {
            dtHRItem = oHRItemCollection.ListHRItemOrd();
        }
    }
}
