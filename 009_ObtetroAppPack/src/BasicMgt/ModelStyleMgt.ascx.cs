/*
 * Adds, edits or deletes a model style record for the current site's web item and stores an
 * optional GIF icon for it. Page_Load takes WebItemID and ItemName from SiteHelper. An UpdateID
 * switches the form to edit mode and loads the record, while a DelID deletes the record and
 * redirects at once. The Send and Update handlers copy the form into the shared oModelStyle
 * through SetInfo and save the icon under the style number before writing the record. An update
 * also pushes the new style code to the default models, and both handlers map any exception to
 * MessageID 1 before redirecting to the list.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.SysCode;
using Obtetro.AppPack.HelperCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.AppPack.BasicMgt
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

        /// <summary>
        /// Shared by GetInfo, SetInfo and both button handlers within one request. In edit mode it
        /// starts as the stored record, which SetInfo then overwrites.
        /// </summary>
        ModelStyle oModelStyle = new ModelStyle();
        ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();

        public int WebItemID;
        public string ItemName;
        public int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // GetSiteBasic returns a string, so a non-numeric value throws here on every load of
            // the control.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            ItemName = SiteHelper.GetSiteBasic(6);

            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                GetInfo(UpdateID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oModelStyle = oModelStyleCollection.ModelStyle(UpdateID);

            // Fills the boxes only on first display, so a postback keeps what the user typed
            // instead of reloading the stored values over it.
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
            // byte.Parse throws on text that is not a whole number from 0 to 255. The throw
            // happens inside the button handlers' try, so it becomes MessageID 1.
            oModelStyle.StyleNo = byte.Parse(txtStyleNo.Text);
            oModelStyle.StyleCode = txtStyleCode.Text;
            oModelStyle.TableColumn = txtTableColumn.Text;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Add(ref oModelStyle);

                oStringHelper.MessageID = 51;
            }
            catch { oStringHelper.MessageID = 1; }

            Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Without the ID, Update would not know which record the form's values belong to.
                oModelStyle.ModelStyleID = UpdateID;
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Update(oModelStyle);

                // Runs only after the style row has been updated. It passes WebItemID and the
                // edited TableColumn, StyleNo and StyleCode to UpdDefaultModelStyleCode.
                UpdDefaultModel(oModelStyle);

                oStringHelper.MessageID = 52;
            }
            catch { oStringHelper.MessageID = 1; }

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

            // ContentLength is 0 when no file was chosen; then the icon step is skipped and any
            // existing icon stays.
            if (StyleIcon.PostedFile.ContentLength > 0)
            {
                string FilePath = StyleIcon.PostedFile.FileName;
                // Strips the client path up to the last backslash and then everything up to the
                // last dot. For example, "C:\img\a.GIF" becomes "a.GIF" and then "GIF"; when
                // either character is missing, LastIndexOf gives -1 and nothing is removed.
                string FileName = FilePath.Remove(0, FilePath.LastIndexOf("\\") + 1);
                string Ext = FileName.Remove(0, FileName.LastIndexOf(".") + 1);
                if (!oIOHelper.ChkFileExt("gif", Ext))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "gif";
                    // Redirects back to this page with MessageID 22 and "gif" as MessWord, ending
                    // the request before the file is saved.
                    Response.Redirect("ModelStyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                oIOHelper.ExDir(Server.MapPath("/AppPack/StyleIcon/"));

                // The icon is named by style number alone, so style 3 always saves to "3.gif" and
                // replaces any earlier file of that name.
                string NewPath = Server.MapPath("/AppPack/StyleIcon/") + StyleNo + ".gif";
                StyleIcon.PostedFile.SaveAs(NewPath);
            }
        }
    }
}
