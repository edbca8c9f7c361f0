/*
 * Loads the model styles of one site item into a public DataTable on every page load, postbacks
 * included. Page_Load first sets WebItemID from the site settings, and BindList then uses it, so
 * that order must be kept.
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
    using Obtetro.Hire.HelperCode;
    
    
    public class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl {
        
        public StringHelper oStringHelper = new StringHelper();

        public DataTable dtModelStyle = new DataTable();

        public int WebItemID;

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
            // GetSiteBasic(5) must return an integer string, or int.Parse throws and the control
            // fails to load.
            this.WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            BindList();
        }
        
        private void BindList()
        {
            ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
            // Replaces the empty table that the field initializer created.
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(WebItemID);
        }
    }
}
