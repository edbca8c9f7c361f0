/*
 * Handles a job seeker's resume submission for one position: a name, free text and an optional
 * .doc attachment. Page_Load requires the position ID in query parameter P. BindTitle then loads
 * the position and its hiring item to fill the page head, breadcrumb and left menu. On send,
 * btnSend_Click rejects non-doc attachments, builds the HRResume record in SetInfo, saves it, and
 * stores the file under a path derived from the new resume ID. It then redirects to the position
 * view with a message ID. The HRPositionID field set in Page_Load ties the record and every
 * redirect to the position.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;


namespace Obtetro.Hire.HRSet
{
    public partial class HRSet_HRResumePost : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();
        HRResume oHRResume = new HRResume();
        HRResumeCollection oHRResumeCollection = new HRResumeCollection();
        //日期
        private System.DateTime PostDate;
        //状态
        private System.Byte Status;
        //面试日期
        private System.DateTime InterviewDate;
        private int HRPositionID;
        private int HRItemID;
        private String PositionName;
        protected Obtetro.Hire.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.Hire.CtrlHire.CtrlHire_HireLeft HireLeft1;
        protected Label lblHRPositionID;
        protected TextBox txtRMName;
        protected TextBox txtRMInfo;
        protected HtmlInputFile FileUp;
        protected Button btnSend;

        protected void Page_Load(object sender, EventArgs e)
        {

            btnSend.Text = LanguageHelper.GetLanContent(1014);
            if (Request.QueryString["P"] != null)
            {
                // A non-numeric P throws FormatException before anything is bound.
                HRPositionID = int.Parse(Request.QueryString["P"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect(url) ends the request, so BindTitle never runs without a
                // position ID.
                Response.Redirect("/Hire/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindTitle(HRPositionID);
            this.lblHRPositionID.Text = PositionName;
        }

        private void GetInfo(int UpdateID)
        {
            this.oHRResume = this.oHRResumeCollection.HRResume(UpdateID);

            if (!this.IsPostBack)
            {

                txtRMName.Text = oStringHelper.GetString(this.oHRResume.RMName);
                this.txtRMInfo.Text = this.oHRResume.RMInfo;
                
            }
        }

        private void SetInfo()
        {


            this.oHRResume.HRPositionID = this.HRPositionID;
            this.oHRResume.RMName = oStringHelper.PutString(this.txtRMName.Text);
            this.oHRResume.RMInfo = this.txtRMInfo.Text;
            this.oHRResume.PostDate = System.DateTime.Now;
            // Every new resume starts with status 0, and both dates are set to the submission
            // time.
            this.oHRResume.Status = 0;
            this.oHRResume.InterviewDate = System.DateTime.Now;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            // The extension is the text after the last dot, so "cv.v2.doc" gives "doc". A name
            // with no dot gives the whole name, because LastIndexOf returns -1 and Remove(0, 0)
            // removes nothing. An empty upload skips the check.
            if (FileUp.PostedFile.ContentLength > 0 && !new IOHelper().ChkFileExt("doc", FileUp.PostedFile.FileName.Remove(0, FileUp.PostedFile.FileName.LastIndexOf(".") + 1)))
            {
                this.oStringHelper.MessageID = 22;
                this.oStringHelper.MessWord = "doc";
                // The redirect ends the request here, so nothing is saved when the extension check
                // fails.
                Response.Redirect("HRPositionView.aspx?MessageId=" + this.oStringHelper.MessageID + "&MessWord=" + this.oStringHelper.MessWord + "&P=" + this.HRPositionID);
            }

            try
            {

                SetInfo();
                // Add takes the record by ref, and HRResumeID is read from it afterwards, so the
                // record must be saved before UpFile names the file.
                this.oHRResumeCollection.Add(ref oHRResume);
                UpFile(oHRResume.HRResumeID);
                this.oStringHelper.MessageID = 10510;

            }
            catch
            {
                // Any exception from SetInfo, Add or UpFile is reported as message 1. Message
                // 10510 means the record and any attached file were both stored.
                this.oStringHelper.MessageID = 1;
            }
            // Runs whether or not saving succeeded, and carries the message ID and the position
            // back to the position view.
            Response.Redirect("HRPositionView.aspx?MessageId=" + this.oStringHelper.MessageID+"&P="+this.HRPositionID);
        }
        /// <summary>
        /// 上传文件程序
        /// </summary>
        private void UpFile(int HRResumeID)
        {
            IOHelper oIOHelper = new IOHelper();
            if (FileUp.PostedFile.ContentLength > 0)//判断是否有上传文件
            {

                // The directory is the web root plus the site path, "\ResumeFile\" and
                // GetFullUri(HRResumeID, 2000). The file name is the encrypted resume ID plus
                // ".doc", whatever name the upload had.
                string R_Dir = Server.MapPath("/") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\ResumeFile\\" + oIOHelper.GetFullUri(HRResumeID, 2000);
                oIOHelper.ExDir(R_Dir);
              
                string Path = R_Dir + SecurityHelper.SEncryptString(HRResumeID.ToString())+".doc";
                FileUp.PostedFile.SaveAs(Path);
              
            }
        }

        private void BindTitle(int HRPositionID)
        {
            string ThisTitle = "";
            string ThisLink = "";

            try
            {
                App_Code.HRPosition oHRPosition = new App_Code.HRPosition();
                App_Code.HRPositionCollection oHRPositionCollection = new App_Code.HRPositionCollection();
                oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
                // Page_Load reads PositionName after this method returns, to fill the position
                // label.
                PositionName = oHRPosition.PositionName;
                HRItemID = oHRPosition.HRItemID;
                App_Code.HRItem oHRItem = new App_Code.HRItem();
                App_Code.HRItemCollection oHRItemCollection = new App_Code.HRItemCollection();
                oHRItem = oHRItemCollection.HRItem(HRItemID);
                HireLeft1.ItemName = oHRItem.ItemName;
                HireLeft1.HRItemID = HRItemID;
                oHRItem = oHRItemCollection.HRItem(HRItemID);
                string TstName = oHRItem.ItemName;
                // Example: item "Sales" and position "Manager" give the title "Sales-Manager" and
                // a breadcrumb that links to the item index with S set to the item ID.
                ThisTitle = ThisTitle + TstName + "-" + PositionName;
                ThisLink = ThisLink + " > <a href='" + ResolveUrl("/Hire/HRSet/HRIndex.aspx") + "?S=" + HRItemID + "' >" + TstName + "</a> > " + PositionName;
            }
            catch
            {

            }
            // If any lookup failed, the head is still set, with an empty title and link. HRItemID
            // keeps whatever value was reached, which is 0 if the position lookup failed.
            this.SiteHead1.HRItemID = HRItemID;
            this.SiteHead1.SiteTitle = ThisTitle;
            this.SiteHead1.SiteLink = ThisLink;
        }

        
    }
}
