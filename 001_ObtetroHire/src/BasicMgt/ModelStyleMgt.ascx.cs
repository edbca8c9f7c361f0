/*
 * Manages model style records for one site item: creating, editing and deleting them. Page_Load
 * reads the site item id and name, then picks a mode from the query string. An UpdateID swaps the
 * send button for the update button and loads that record. A DelID deletes the record and
 * redirects to the list page. The send and update handlers copy the text boxes into the shared
 * oModelStyle field through SetInfo, store an optional uploaded icon named after the style number,
 * save the record, and redirect to the list page with a message id that depends on whether any
 * step threw.
 */
namespace Obtetro.Hire.BasicMgt {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.Hire.SysCode;
    using Obtetro.Hire.HelperCode;
    
    
    public class BasicMgt_ModelStyleMgt_1 : System.Web.UI.UserControl {
        
        protected System.Web.UI.WebControls.TextBox txtStyleNo;

        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtStyleNo0;

        protected System.Web.UI.WebControls.TextBox txtStyleCode;

        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtStyleCode0;

        protected System.Web.UI.WebControls.TextBox txtTableColumn;

        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtTableColumn0;

        protected System.Web.UI.HtmlControls.HtmlInputFile StyleIcon;

        protected System.Web.UI.WebControls.Button btnSend;

        protected System.Web.UI.WebControls.Button btnUpdate;

        /// <summary>
        /// Set on every load from site settings. SetInfo stamps it on saved records, and
        /// UpdDefaultModel uses it to limit which default-model rows change.
        /// </summary>
        public int WebItemID;

        public string ItemName;

        /// <summary>
        /// Stays zero unless the query string carries UpdateID. btnUpdate_Click relies on Page_Load
        /// having set it again on the postback, because the query string is kept.
        /// </summary>
        public int UpdateID;

        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Shared by GetInfo, SetInfo and both click handlers, so on an update SetInfo overwrites
        /// the record that Page_Load loaded.
        /// </summary>
        private Obtetro.Hire.SysCode.ModelStyle oModelStyle = new Obtetro.Hire.SysCode.ModelStyle();

        private Obtetro.Hire.SysCode.ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected global::System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            this.ItemName = SiteHelper.GetSiteBasic(6);
            // Page_Load runs before any click handler, so this branch also runs on the update
            // postback and reloads the record first.
            if ((Request.QueryString["UpdateID"] != null))
            {
                this.UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                this.btnSend.Visible = false;
                this.btnUpdate.Visible = true;
                this.GetInfo(UpdateID);
            }
            if ((Request.QueryString["DelID"] != null))
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                // The delete runs as soon as the page is requested with DelID, and the redirect
                // ends the request.
                this.DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect(("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID));
            }
        }

        private void GetInfo(int UpdateID)
        {
            oModelStyle = oModelStyleCollection.ModelStyle(UpdateID);
            // Only the first request fills the boxes. On a postback the user's edits are kept,
            // while the record is still reloaded into oModelStyle.
            if ((IsPostBack != true))
            {
                txtStyleNo.Text = oModelStyle.StyleNo.ToString();
                txtStyleCode.Text = oModelStyle.StyleCode;
                txtTableColumn.Text = oModelStyle.TableColumn;
            }
        }
        
        private void SetInfo()
        {
            this.oModelStyle.WebItemID = WebItemID;
            // StyleNo is a byte, so text that is not a number from 0 to 255 throws here. In both
            // click handlers that lands in the catch and sets MessageID 1.
            oModelStyle.StyleNo = byte.Parse(txtStyleNo.Text);
            oModelStyle.StyleCode = txtStyleCode.Text;
            oModelStyle.TableColumn = txtTableColumn.Text;
        }
        
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                // The icon is stored before the record is added, and it is keyed by style number
                // rather than by record id.
                this.UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Add(ref oModelStyle);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect(("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID));
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                oModelStyle.ModelStyleID = UpdateID;
                this.UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Update(oModelStyle);
                // After the style row is updated, the default-model rows for this site item and
                // table column take the new style number and code.
                this.UpdDefaultModel(oModelStyle);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect(("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID));
        }
        
        private void DoDel(int DelID)
        {
            oModelStyleCollection.Delete(DelID);
        }

        private void UpdDefaultModel(Obtetro.Hire.SysCode.ModelStyle oModelStyle)
        {
            DefaultModelCollection odmcollection = new DefaultModelCollection();
            odmcollection.UpdDefaultModelStyleCode(WebItemID, oModelStyle.TableColumn, oModelStyle.StyleNo, oModelStyle.StyleCode);
        }
        
        private void UpStyleIcon(byte StyleNo)
        {
            IOHelper oIOHelper = new IOHelper();
            if ((StyleIcon.PostedFile.ContentLength > 0))
            {
                string FilePath = StyleIcon.PostedFile.FileName;
                // Example: "C:\img\star.gif" has its last backslash at index 6, so 7 characters
                // are removed, leaving "star.gif". The last dot is at index 4, so removing 5
                // leaves "gif". A name without a dot gives an index of -1, so nothing is removed
                // and the whole name is checked as the extension.
                string FileName = FilePath.Remove(0, (FilePath.LastIndexOf("\\") + 1));
                string FileExt = FileName.Remove(0, (FileName.LastIndexOf(".") + 1));
                if ((oIOHelper.ChkFileExt("gif", FileExt) != true))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "gif";
                    // A rejected file sends the user back to the form page with the allowed
                    // extension as the message word.
                    Response.Redirect(("ModelStyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord));
                }
                oIOHelper.ExDir(Server.MapPath("/Hire/StyleIcon/"));
                // For example, StyleNo 3 maps to 3.gif, so every upload for the same style number
                // writes to the same path.
                string FilePathDest = (Server.MapPath("/Hire/StyleIcon/") + StyleNo + ".gif");
                StyleIcon.PostedFile.SaveAs(FilePathDest);
            }
        }
    }
}
