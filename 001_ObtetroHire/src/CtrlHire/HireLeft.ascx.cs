/*
 * Loads the hire types of one item into dtHRType and, when asked, the positions of one type. The
 * host page must set HRItemID before this control's Load runs. ASP.NET raises Load on the page
 * before its child controls, so setting the id in the page's Page_Load is early enough.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.App_Code;

namespace Obtetro.Hire.CtrlHire
{
    public partial class CtrlHire_HireLeft : System.Web.UI.UserControl
    {
        #region "变量声明"
        public int HRItemID;
        public string ItemName;
        public DataTable dtHRType = new DataTable();
        HRTypeCollection oHRTypeCollection = new HRTypeCollection();

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }    
        #endregion



        protected void Page_Load(object sender, EventArgs e)
        {
            BindType(HRItemID);
        }

        private void BindType(int HRItemID)
        {
            dtHRType = oHRTypeCollection.ListHRTypeByItemOrd(HRItemID);
        }

        /// <summary>
        /// Creates a new HRPositionCollection on each call and returns its list for the given type
        /// id as it is.
        /// </summary>
        public DataTable GetHRPosition(int HRTypeID)
        {
            HRPositionCollection oHRPositionCollection = new HRPositionCollection();
            return oHRPositionCollection.ListHRPositionByTypeOrd(HRTypeID);
        }
    }
}
