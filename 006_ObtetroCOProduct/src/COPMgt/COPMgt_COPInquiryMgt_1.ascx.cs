/*
 * Shows one product inquiry and lets the user change its status or delete it. Page_Load handles a
 * DelID command first. It then requires COPInquiryID and copies the stored inquiry into the public
 * fields. Because this runs on every request, btnSend_Click1 can rely on COPInquiryID and
 * OldStatus. The status handler saves the chosen status and redirects to the list, filtered by the
 * status the inquiry had before the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.COProduct.SysCode;
using Obtetro.COProduct.UserCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPInquiryMgt_1 : System.Web.UI.UserControl
    {
        protected RadioButtonList rblStatus;
        protected Button btnSend;

        public StringHelper oStringHelper = new StringHelper();
        COPInquiry oCOPInquiry = new COPInquiry();
        COPInquiryCollection oCOPInquiryCollection = new COPInquiryCollection();

        int COPInquiryID;
        /// <summary>
        /// Filled by GetInfo on every load from the stored inquiry.
        /// </summary>
        public int COPItemID;
        public string Caption;
        public string Matter;
        public string COName;
        public string PostName;
        public string Email;
        public string TelePhone;
        public string Fax;
        public string Memo;
        public DateTime PostTime;
        /// <summary>
        /// Status as stored before any change, used as the Status filter of the redirect after
        /// saving.
        /// </summary>
        public byte OldStatus;
        byte Status;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);

                oStringHelper.MessageID = 53;
                // Status is still 0 here, because only the button handler assigns it.
                Response.Redirect("COPInquiryList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&Status=" + Status);

            }

            // Runs on postbacks as well, so the button handler has the ID and the old status when
            // it runs.
            if (Request.QueryString["COPInquiryID"] != null)
            {
                COPInquiryID = int.Parse(Request.QueryString["COPInquiryID"]);
                GetInfo(COPInquiryID);
            }
            else {
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oCOPInquiry = oCOPInquiryCollection.COPInquiry(UpdateID);

            COPItemID = oCOPInquiry.COPItemID;
            Caption = oCOPInquiry.Caption;
            Matter = oCOPInquiry.Matter;
            COName = oCOPInquiry.COName;
            PostName = oCOPInquiry.PostName;
            Email = oCOPInquiry.Email;
            TelePhone = oCOPInquiry.TelePhone;
            Fax = oCOPInquiry.Fax;
            Memo = oCOPInquiry.Memo;
            PostTime = oCOPInquiry.PostTime;
            OldStatus = oCOPInquiry.Status;
        }

        protected void btnSend_Click1(object sender, EventArgs e)
        {
            try
            {
                // A missing selection or a non-numeric value throws and is reported as message 1,
                // the same as a failed save.
                Status = byte.Parse(rblStatus.SelectedItem.Value);
                oCOPInquiryCollection.UpdCOPInquiryStatus(COPInquiryID, Status);

                oStringHelper.MessageID = 57;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Redirects with OldStatus, not the newly saved Status.
            Response.Redirect("COPInquiryList.aspx?MessageId=" + oStringHelper.MessageID + "&Status=" + OldStatus);
        }
        private void DoDel(int DelID)
        {
            oCOPInquiryCollection.Delete(DelID);
        }


        /// <summary>
        /// Maps 0 to 3 to their labels. Any other value returns an empty string.
        /// </summary>
        public string GetStatusName(byte Status)
        {
            string StatusName = "";
            switch (Status)
            {
                case 0:
                    StatusName = "未处理";
                    break;
                case 1:
                    StatusName = "处理中";
                    break;
                case 2:
                    StatusName = "已作废";
                    break;
                case 3:
                    StatusName = "已处理";
                    break;
            }
            return StatusName;
        }

    }
}
