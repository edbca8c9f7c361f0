/*
 * Shows one job position chosen by the P query value. BindInfo copies the position record into
 * public fields. BindTitle then uses the position's HRItemID to look up its item, pass that item
 * to the left control and build the header's title and breadcrumb. BindInfo must run first,
 * because BindTitle reads HRItemID and PositionName from it. Without P, the request is sent to the
 * message page instead.
 */
using System;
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
    public partial class HRSet_HRPositionView : System.Web.UI.Page
    {
        #region "属性"
        protected Obtetro.Hire.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Hire.CtrlHire.CtrlHire_HireLeft HireLeft1;
        public int HRPositionID;
        public int HRItemID;
        public int HRTypeID;
        public string PositionName;
        public string Matter;
        public DateTime StartDate;
        public DateTime EndDate;
        public int IsDel;
        public int ListOrder;
        public StringHelper oStringHelper = new StringHelper();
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

        //页面加载
        private void Page_Load(object sender, EventArgs e)
        {
            #region "参数验证"
            if (Request.QueryString["P"] != null)
            {
                HRPositionID = int.Parse(Request.QueryString["P"]);
            }
            else
            {
                // Response.Redirect with one argument ends the response, so the binding below is
                // not reached when P is missing.
                oStringHelper.MessageID = 4;
                Response.Redirect("/Hire/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            #endregion
            #region "作业"
            BindInfo();
            BindTitle(HRPositionID);
            #endregion
        }

        /// <summary>
        /// 结果绑定
        /// </summary>
        private void BindInfo()
        {
            HRPosition oHRPosition = new HRPosition();
            HRPositionCollection oHRPositionCollection = new HRPositionCollection();
            oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
            // The item and type ids come from the stored position, not from the query, so the
            // header and left menu follow the position's own item.
            HRItemID = oHRPosition.HRItemID;
            HRTypeID = oHRPosition.HRTypeID;
            PositionName = oHRPosition.PositionName;
            Matter = oHRPosition.Matter;
            StartDate = oHRPosition.StartDate;
            EndDate = oHRPosition.EndDate;
            IsDel = oHRPosition.IsDel;
            ListOrder = oHRPosition.ListOrder;
        }

        /// <summary>
        /// 绑定标题
        /// </summary>
        private void BindTitle(int HRPositionID)
        {
            string SiteTitle = "";
            string SiteLink = "";
            try
            {
                HRItem oHRItem = new HRItem();
                HRItemCollection oHRItemCollection = new HRItemCollection();
                oHRItem = oHRItemCollection.HRItem(HRItemID);
                // These are set inside the try, so when the item lookup fails the left control
                // keeps HRItemID 0 and a null ItemName. They still arrive in time, because the
                // page's Load runs before the child control's Load.
                HireLeft1.ItemName = oHRItem.ItemName;
                HireLeft1.HRItemID = HRItemID;
                
                oHRItem = oHRItemCollection.HRItem(HRItemID);
                string ItemName = oHRItem.ItemName;

                // For item "Sales", position "Clerk" and HRItemID 3, this gives the title
                // "Sales-Clerk" and the link " > <a href='/Hire/HRSet/HRIndex.aspx?S=3' >Sales</a>
                // > Clerk".
                SiteTitle = SiteTitle + ItemName + "-" + PositionName;
                SiteLink = SiteLink + " > <a href='" + this.ResolveUrl("/Hire/HRSet/HRIndex.aspx") + "?S=" + HRItemID + "' >" + ItemName + "</a> > " + PositionName;
            }
            catch
            {
            }
            SiteHead1.HRItemID = HRItemID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;
        }
    }
}
