/*
 * A user control that adds, edits or deletes one model style record, picking the action from the
 * query string and then redirecting to the style list with a message number. Page_Load reads the
 * site's item settings and either loads the record named by UpdateID or deletes the one named by
 * DelID. Both save buttons copy the text boxes into the shared oModelStyle through SetInfo, store
 * an optional gif icon named after the style number, and then persist the record. An update also
 * pushes the new values to the default models. A failure in either save path is reported as
 * message 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using ModelStyle = Obtetro.AppPack.App_Code.ModelStyle;
using ModelStyleCollection = Obtetro.AppPack.App_Code.ModelStyleCollection;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.FeedBack.BasicMgt
{
    public class BasicMgt_ModelStyleMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtStyleNo;
        protected RequiredFieldValidator RtxtStyleNo0;
        protected TextBox txtStyleCode;
        protected RequiredFieldValidator RtxtStyleCode0;
        protected TextBox txtTableColumn;
        protected RequiredFieldValidator RtxtTableColumn0;
        protected HtmlInputFile StyleIcon;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        ModelStyle oModelStyle = new ModelStyle();
        ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();

        public int WebItemID;
        public string ItemName;
        public int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebItemID = Int32.Parse(SiteHelper.GetSiteBasic(5));
            ItemName = SiteHelper.GetSiteBasic(6);

            if (Request.QueryString["UpdateID"] != null)
            {
                // A non-numeric UpdateID throws here, outside any try block.
                UpdateID = Int32.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // This runs on postbacks too, so when btnUpdate_Click runs, oModelStyle already
                // holds the stored record and SetInfo only overwrites the fields the form edits.
                GetInfo(UpdateID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = Int32.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oModelStyle = oModelStyleCollection.ModelStyle(UpdateID);
            // Text boxes are filled only on the first request, so values the user posted back are
            // not replaced by the stored ones.
            if (!IsPostBack)
            {
                txtStyleNo.Text = oModelStyle.StyleNo.ToString();
                txtStyleCode.Text = oModelStyle.StyleCode;
                txtTableColumn.Text = oModelStyle.TableColumn;
            }
        }

        private void SetInfo()
        {
            oModelStyle.WebItemID = WebItemID;
            // byte.Parse accepts only 0 to 255. For example, "300" throws an OverflowException,
            // which the click handler's catch turns into message 1.
            oModelStyle.StyleNo = byte.Parse(txtStyleNo.Text);
            oModelStyle.StyleCode = txtStyleCode.Text;
            oModelStyle.TableColumn = txtTableColumn.Text;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // The icon is written to disk before the record is added.
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Add(ref oModelStyle);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // UpdateID comes from the query string, which is still present on the postback, so
                // Page_Load has set it before this handler runs.
                oModelStyle.ModelStyleID = UpdateID;
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Update(oModelStyle);
                // Pushes the edited table column, style number and style code to the default
                // models of this WebItemID.
                UpdDefaultModel(oModelStyle);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oModelStyleCollection.Delete(DelID);
        }

        private void UpdDefaultModel(ModelStyle oModelStyle)
        {
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            oDefaultModelCollection.UpdDefaultModelStyleCode(WebItemID, oModelStyle.TableColumn, oModelStyle.StyleNo, oModelStyle.StyleCode);
        }
        private void UpStyleIcon(byte StyleNo)
        {
            IOHelper oIOHelper = new IOHelper();
            // An empty upload leaves any existing icon file as it is.
            if (StyleIcon.PostedFile.ContentLength > 0)
            {
                string strFileName = StyleIcon.PostedFile.FileName;
                // Cuts the path at the last backslash, then takes the text after the last dot. For
                // example, "C:\img\a.GIF" gives "a.GIF" and then "GIF". With no dot, LastIndexOf
                // returns -1, Remove(0, 0) removes nothing, and the whole name is checked as the
                // extension.
                string str = strFileName.Remove(0, strFileName.LastIndexOf("\\") + 1);
                string ext = str.Remove(0, str.LastIndexOf(".") + 1);
                if (!oIOHelper.ChkFileExt("gif", ext))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "gif";
                    // The user is sent back to this page with message 22 and the required
                    // extension.
                    Response.Redirect("ModelStyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                oIOHelper.ExDir(Server.MapPath("/FeedBack/StyleIcon/"));
                // The file is named by style number. For example, StyleNo 7 gives "7.gif", which
                // replaces any icon already saved for that number.
                string NewName = Server.MapPath("/FeedBack/StyleIcon/") + StyleNo + ".gif";
                StyleIcon.PostedFile.SaveAs(NewName);
            }
        }
    }
}
