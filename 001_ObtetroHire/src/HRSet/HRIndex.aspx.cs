/*
 * Shows the landing page for one hire item. The item id comes from the S query value or, when S is
 * absent, from the first row of TopHRItemByID. The page then loads that item's featured rows into
 * dtHRCream and its name, intro and memo into public fields. The same id goes to the header
 * control for its title, breadcrumb and menu highlight, and to the left control along with the
 * item name. BindTitle must run before the left control receives ItemName, because BindTitle is
 * where ItemName is filled.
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
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.HRSet
{
    public partial class HRSet_HRIndex : System.Web.UI.Page
    {
        #region "属性"
        protected Obtetro.Hire.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Hire.CtrlHire.CtrlHire_HireLeft HireLeft1;
        /// <summary>
        /// Item id chosen in Page_Load; every binding step uses it and both child controls receive
        /// it.
        /// </summary>
        private int HRItemID;
        public string ItemName;
        public string ItemIntro;
        public string Memo;
        public StringHelper oStringHelper = new StringHelper();
        HRItem oHRItem = new HRItem();
        HRItemCollection oHRItemCollection = new HRItemCollection();

        public DataTable dtHRCream = new DataTable();

        protected Obtetro.Hire.SiteGeneral.SiteGeneral_SiteTail SiteTail1;
        #endregion
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }    

        protected void Page_Load(object sender, EventArgs e)
        {
            #region "参数验证"
            if (Request.QueryString["S"] != null)
            {
                // int.Parse throws on a non-numeric S, so such a request fails here before any
                // binding.
                HRItemID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                HRItemID = GetHRItemID();
            }
            #endregion
            #region "作业"
            BindHRCream(HRItemID);
            BindTitle(HRItemID);
            HireLeft1.HRItemID = HRItemID;
            HireLeft1.ItemName = ItemName;
            #endregion
        }

        #region "获取信息"

        /// <summary>
        /// 绑定精彩内容
        /// </summary>
        private void BindHRCream(int HRItemID)
        {
            HRCreamCollection oHRCreamCollection = new HRCreamCollection();
            dtHRCream = oHRCreamCollection.ListHRCreamByItemOrd(HRItemID); 
        }

        /// <summary>
        /// Falls back to 1 when TopHRItemByID returns no rows; otherwise the first row's HRItemID
        /// is used, so a first row with id 7 gives 7.
        /// </summary>
        private int GetHRItemID()
        {
            int intCataID = 1;
            DataTable dtHRItemID = oHRItemCollection.TopHRItemByID();
            if (dtHRItemID.Rows.Count > 0)
            {
                intCataID = (int)dtHRItemID.Rows[0]["HRItemID"];
            }
            return intCataID;
        }

        /// <summary>
        /// 绑定标题
        /// </summary>
        private void BindTitle(int HRItemID)
        {
            string SiteTitle = "";
            string SiteLink = "";
            // Any failure in the lookup is swallowed: the title and link stay empty and ItemName,
            // ItemIntro and Memo keep their earlier values, yet the header still receives the item
            // id.
            try
            {
                oHRItem = oHRItemCollection.HRItem(HRItemID);
                ItemName = oHRItem.ItemName;
                ItemIntro = oHRItem.ItemIntro;
                Memo = oHRItem.Memo;


                SiteTitle = ItemName;
                SiteLink = SiteLink + " > " + ItemName;
            }
            catch
            {
            }
            SiteHead1.HRItemID = HRItemID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;
        }
        #endregion
    }
}
