/*
 * Lists inquiries of one status, twelve per page, and lets an administrator switch site service
 * 401 on or off. Page_Load sets Status and IsInquiry first. BindList then uses Status to count
 * rows, set up both pagers and fill dtCOPInquiry, while GetPDName and GetStatusName turn row
 * values into display text. A button click flips the stored service flag based on IsInquiry,
 * removes the "SiteService" cache entry and redirects back to this list, which reloads and reads
 * the new state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPInquiryList_1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.LinkButton btnIsOpen;
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet2;
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet1;

        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Stays an empty table when no inquiry matches Status, because BindList fills it only when
        /// the count is above zero.
        /// </summary>
        public DataTable dtCOPInquiry = new DataTable();

        public byte Status;

        /// <summary>
        /// Service key that both GetIsInquiry and DoSiteService use, so reading and toggling act on
        /// the same flag.
        /// </summary>
        private int SiteServiceID=401;
        /// <summary>
        /// Service flag as read on each load: 0 means closed, and any other value counts as open
        /// for the button text and for the toggle.
        /// </summary>
        public byte IsInquiry;
        private Obtetro.COProduct.SysCode.SiteServiceCollection oSiteServiceCollection = new Obtetro.COProduct.SysCode.SiteServiceCollection();

        /// <summary>
        /// The DefaultProfile object that represents the currently
        /// logged in user's profile for the page.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
        }

        /// <summary>
        /// The HttpApplication object for the page.
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing Status parameter means 0, the "not processed" label in GetStatusName; a
            // value that is not a whole number from 0 to 255 makes byte.Parse throw.
            if (Request.QueryString["Status"] != null)
            {
                Status = byte.Parse(Request.QueryString["Status"]);
            }
            else
            {
                Status = 0;
            }

            // Must be set here because on a postback Page_Load runs before btnIsOpen_Click, and
            // DoSiteService picks the direction of the toggle from this value.
            IsInquiry = GetIsInquiry();

            if (IsInquiry == 0)
            {
                btnIsOpen.Text = "开启服务";
            }
            else
            {
                btnIsOpen.Text = "关闭服务";
            }
            
            BindList();
        }

        private void BindList()
        {
            int PageSize = 12;

            COPInquiryCollection oCOPInquiryCollection = new COPInquiryCollection();

            // Only the count for Status is fetched first; the rows of a page are fetched later,
            // and only when the count is above zero.
            int RecordCount = oCOPInquiryCollection.PageCOPInquiryByStatusCon(Status);

            if (RecordCount > 0)
            {
                int PageIndex = 1;

                // Defaults to page 1; a non-numeric "P" makes int.Parse throw. For example, 30
                // records at 12 per page fill pages 1 to 3.
                if (Request.QueryString["P"] != null)
                {
                    PageIndex = int.Parse(Request.QueryString["P"]);
                }

                // The session value is overwritten only when it already exists; this method never
                // creates it.
                if (Session["P"] != null)
                {
                    Session["P"] = PageIndex;
                }

                // Both pagers get identical settings, including the current query string, so they
                // show the same page state.
                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "/COProduct/COPMgt/COPInquiryList.aspx";
                PageSet1.TotalCount = RecordCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageIndex;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "/COProduct/COPMgt/COPInquiryList.aspx";
                PageSet2.TotalCount = RecordCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                dtCOPInquiry = oCOPInquiryCollection.PageCOPInquiryByStatus(Status, PageSize, PageIndex);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }
        }

        /// <summary>
        /// Any exception while looking up the item or reading its name yields an empty string
        /// instead of failing the row.
        /// </summary>
        public string GetPDName(int COPItemID)
        {
            COPItem oCOPItem = new COPItem();
            COPItemCollection oCOPItemCollection = new COPItemCollection();

            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
                return oCOPItem.PDName;
            }
            catch
            {
                return "";
            }
        }

        public string GetStatusName(byte Status)
        {
            string strReturn = "";

            // Maps the four known codes to labels (0 not processed, 1 processing, 2 voided, 3
            // processed); any other value returns an empty string.
            switch (Status)
            {
                case 0:
                    strReturn = "未处理";
                    break;
                case 1:
                    strReturn = "处理中";
                    break;
                case 2:
                    strReturn = "已作废";
                    break;
                case 3:
                    strReturn = "已处理";
                    break;
            }

            return strReturn;
        }

        protected void btnIsOpen_Click(object sender, EventArgs e)
        {
            DoSiteService();
        }

        /// <summary>
        /// 获取开启关闭
        /// </summary>
        private byte GetIsInquiry()
        {
            return oSiteServiceCollection.GetServiceOpen(SiteServiceID);
        }

        protected void DoSiteService()
        {
            // Writes the opposite of the flag read in Page_Load: 0 becomes 1, and any non-zero
            // value becomes 0.
            if (IsInquiry == 0)
            {
                oSiteServiceCollection.UpdSiteServiceOpen(SiteServiceID, 1);
            }
            else
            {
                oSiteServiceCollection.UpdSiteServiceOpen(SiteServiceID, 0);
            }

            // Removes the cached "SiteService" entry after the write, so a copy cached under that
            // key is not served again.
            Cache.Remove("SiteService");

            oStringHelper.MessageID = 57;
            // The redirect reloads the list, so Page_Load reads the new flag and relabels the
            // button.
            Response.Redirect("COPInquiryList.aspx?MessageId=" + oStringHelper.MessageID);
        }
    }
}
