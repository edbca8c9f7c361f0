/*
 * Shows one resume to an administrator, who can change its status and interview date, delete it,
 * or download its Word file. Page_Load loads the resume named by HRResumeID on every request. That
 * load fills the display fields and works out the file path. A DelID in the query string deletes a
 * resume and returns to the list filtered by that resume's old status. btnUpdate_Click saves
 * status and date. btnDown_Click streams the file whose path GetInfo found earlier in the same
 * request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;
using System.IO;

namespace Obtetro.Hire.HireMgt
{
    /// <summary>
    /// ASP.HireMgt_HRResumeMgt_ascx 的摘要说明
    /// </summary>
    public class HireMgt_HRResumeMgt_1 : System.Web.UI.UserControl
    {
        #region 页面对象申明区域

        public StringHelper oStringHelper = new StringHelper();
        HRResume oHRResume = new HRResume();
        HRResumeCollection oHRResumeCollection = new HRResumeCollection();

        protected TextBox txtInterviewDate;
        protected Label lblHRPositionID;
        protected RadioButtonList rboStatus;
        protected Button btnUpdate;
        protected Button btnDown;

        #endregion

        #region 字段、属性申明
        /// <summary>
        /// Assigned only inside the first-load branch of GetInfo, so on a postback it holds 0.
        /// </summary>
        int HRPositionID;
        public string RMName;
        public string RMInfo;
        public DateTime PostDate;
        public DateTime InterviewDate;
        public byte Status;
        public string StatusName;

        public int HRResumeID;
        /// <summary>
        /// Full disk path of the resume file, or empty when no file exists; btnDown_Click reads it.
        /// </summary>
        public string ResumeFileUri;
        #endregion

        #region 生成的代码
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["HRResumeID"] != null)
            {
                HRResumeID = int.Parse(Request.QueryString["HRResumeID"]);
                btnUpdate.Visible = true;
                GetInfo(HRResumeID);
            }
            if(Request.QueryString["DelID"]!=null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                // The record is read before deletion so that its status can still go into the
                // redirect.
                oHRResume = oHRResumeCollection.HRResume(DelID);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRResumeList.aspx?MessageId=" + oStringHelper.MessageID + "&Status=" + oHRResume.Status);
            }
        }

        #endregion

        private void GetInfo(int HRResumeID)
        {
            IOHelper oIOHelper = new IOHelper();
            oHRResume = oHRResumeCollection.HRResume(HRResumeID);
            // The path is built from the site root, the configured site path, a ResumeFile folder,
            // a subfolder from IOHelper.GetFullUri for this ID with 2000 as its second argument,
            // the ID encrypted by SecurityHelper, and a .doc extension.
            ResumeFileUri = Server.MapPath("/") + 
                Obtetro.Hire.HelperCode.SiteHelper.GetSiteBasic((int)SiteBasic.SitePath)+"\\ResumeFile\\" +
                oIOHelper.GetFullUri(HRResumeID, 2000) +
                Obtetro.Hire.HelperCode.SecurityHelper.SEncryptString(HRResumeID.ToString()) +
                ".doc";
            // An empty value means no file is on disk for this resume.
            if (!System.IO.File.Exists(ResumeFileUri))
            {
                ResumeFileUri = "";
            }
            if (!IsPostBack)
            {
                HRPositionID = oHRResume.HRPositionID;
                HRPosition oHRPosition = new HRPosition();
                HRPositionCollection oHRPositionCollection = new HRPositionCollection();
                oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
                lblHRPositionID.Text = oHRPosition.PositionName;
                RMName = oHRResume.RMName;
                RMInfo = oHRResume.RMInfo;
                PostDate = oHRResume.PostDate;
                InterviewDate = oHRResume.InterviewDate;
                Status = oHRResume.Status;
                StatusName = GetStatusName(Status);
                // Only a resume already at status 3 shows its stored interview date; any other
                // status offers today's date instead.
                if (Status == 3)
                {
                    txtInterviewDate.Text = oHRResume.InterviewDate.ToShortDateString();
                }
                else
                {
                    txtInterviewDate.Text = DateTime.Now.ToShortDateString();
                }
            }
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                oHRResume.HRResumeID = HRResumeID;
                // The status chosen in the radio list replaces the loaded one before saving.
                oHRResume.Status = Byte.Parse(rboStatus.SelectedItem.Value);
                // A date is parsed only for status 3; other statuses pass on the InterviewDate
                // loaded by GetInfo during Page_Load.
                if (oHRResume.Status == 3)
                {
                    bool re;
                    try
                    {
                        oHRResume.InterviewDate = DateTime.Parse(txtInterviewDate.Text);
                        re = true;
                    }
                    catch 
                    {
                        re = false;
                    }
                    // A date that does not parse sends the user back with message 13 and a
                    // MessWord naming the field.
                    if (!re)
                    {
                        oStringHelper.MessageID = 13;
                        oStringHelper.MessWord = "时间";
                        Response.Redirect("HRResumeList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&HRPositionID=" + HRPositionID);
                    }
                }
                oHRResumeCollection.UpdHRResumeMgt(HRResumeID, oHRResume.Status, oHRResume.InterviewDate);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRResumeList.aspx?MessageId=" + oStringHelper.MessageID + "&HRPositionID=" + HRPositionID);
        }

        private void DoDel(int DelID)
        {
            oHRResumeCollection.Delete(DelID);
        }

        /// <summary>
        /// Same mapping as in the resume list: codes 0 to 4 get a label, any other code the empty
        /// string.
        /// </summary>
        public string GetStatusName(Byte Input)
        {
            string re = "";
            switch (Input)
            {
                case 0:
                    re = "未阅";
                    break;
                case 1:
                    re = "已通知";
                    break;
                case 2:
                    re = "不录取";
                    break;
                case 3:
                    re = "已面试";
                    break;
                case 4:
                    re = "已录取";
                    break;
            }
            return re;
        }
        protected void btnDown_Click(object sender, EventArgs e)
        {
            // Depends on GetInfo having set ResumeFileUri in this request's Page_Load, so the page
            // has to be opened with HRResumeID.
            FileInfo DownloadFile = new FileInfo(ResumeFileUri);
            // The file name is URL-encoded for the header, and the length is taken from the file
            // on disk.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(DownloadFile.Name));
            Response.AddHeader("Content-Length", DownloadFile.Length.ToString());
            Response.ContentType = "APPLICATION/OCTET-STREAM";
            Response.WriteFile(DownloadFile.FullName);
            // Ending the response keeps the page markup from being written after the file bytes.
            Response.End();
        }
    }
}
