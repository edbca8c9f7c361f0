/*
 * Reads an HRPositionID from the query string, loads that HRPosition and copies its values into
 * public fields that stay available for the rest of the request. A missing HRPositionID redirects
 * to the message page with message 4. The load itself has no try, so any exception from the lookup
 * fails the request.
 */
namespace Obtetro.Hire.HireMgt
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class HireMgt_HRPositionView_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();

        /// <summary>
        /// HRPositionID
        /// </summary>
        public int HRPositionID;
        /// <summary>
        /// HRItemID
        /// </summary>
        public int HRItemID;
        /// <summary>
        /// HRTypeID
        /// </summary>
        public int HRTypeID;
        /// <summary>
        /// PositionName
        /// </summary>
        public string PositionName;

        /// <summary>
        /// Matter
        /// </summary>
        public string Matter;
        /// <summary>
        /// StartDate
        /// </summary>
        public DateTime StartDate;
        /// <summary>
        /// EndDate
        /// </summary>
        public DateTime EndDate;

        /// <summary>
        /// IsDel
        /// </summary>
        public int IsDel;
        /// <summary>
        /// ListOrder
        /// </summary>
        public int ListOrder;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["HRPositionID"] != null)
            {
                // Int32.Parse throws for a non-numeric value, so only a missing parameter reaches
                // the message page.
                HRPositionID = Int32.Parse(Request.QueryString["HRPositionID"]);
            }
            else
            {
                //错误网页
                oStringHelper.MessageID = 4;
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + this.oStringHelper.MessageID);
            }

            BindInfo();
        }

        //绑定信息
        #region
        private void BindInfo()
        {
            Obtetro.Hire.App_Code.HRPosition oHRPosition = new Obtetro.Hire.App_Code.HRPosition();
            Obtetro.Hire.App_Code.HRPositionCollection oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();
            // The record is fetched once and its values are copied field by field; a field added
            // to HRPosition appears here only if it is copied below.
            oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
            HRItemID = oHRPosition.HRItemID;
            HRTypeID = oHRPosition.HRTypeID;
            PositionName = oHRPosition.PositionName;
            Matter = oHRPosition.Matter;
            StartDate = oHRPosition.StartDate;
            EndDate = oHRPosition.EndDate;
            // IsDel is copied as stored: 0, or the user id written by DoPreDel in HRPositionMgt.
            IsDel = oHRPosition.IsDel;
            ListOrder = oHRPosition.ListOrder;
        }
        #endregion
    }
}
