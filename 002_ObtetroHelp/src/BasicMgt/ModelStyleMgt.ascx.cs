/*
 * Backs a user control that adds, edits and deletes model style records, with an optional GIF icon
 * upload. Page_Load reads two site settings, then the query string: UpdateID switches the form to
 * edit mode and loads that record, while DelID deletes a record and redirects to the list. Both
 * button handlers copy the form into the shared oModelStyle through SetInfo, save the icon under
 * the style number, then persist the record. The update path also passes the new values to the
 * default models. Each handler redirects to the list with a message number, or 1 if anything
 * threw.
 */
using System;

using Obtetro.Help.App_Code;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;
using ModelStyle = Obtetro.Hire.SysCode.ModelStyle;
using ModelStyleCollection = Obtetro.Hire.SysCode.ModelStyleCollection;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_ModelStyleMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        ModelStyle oModelStyle = new ModelStyle();
        ModelStyleCollection oModelStyleCollection=new ModelStyleCollection();
        public int WebItemID;
        public string ItemName;
        public int UpdateID;
        protected System.Web.UI.WebControls.TextBox txtStyleNo;
        protected System.Web.UI.WebControls.TextBox txtStyleCode;
        protected System.Web.UI.WebControls.TextBox txtTableColumn;
        protected System.Web.UI.HtmlControls.HtmlInputFile StyleIcon;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // int.Parse throws if the setting is not numeric text.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            ItemName = SiteHelper.GetSiteBasic(6); ;
            // This runs on every request, postbacks included, so UpdateID is already set when
            // btnUpdate_Click runs after Page_Load.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // If both UpdateID and DelID are given, the record is loaded first and then deleted
            // before the redirect.
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID); // 编辑成功转向列表
            }
        }

        private void GetInfo(int UpdateID)
        {
            oModelStyle = oModelStyleCollection.ModelStyle(UpdateID);
            // The fields are filled only on the first load, so the user's edits are not
            // overwritten on postback before SetInfo reads them.
            if (IsPostBack != true)
            {
                txtStyleNo.Text = oModelStyle.StyleNo.ToString();
                txtStyleCode.Text = oModelStyle.StyleCode;
                txtTableColumn.Text = oModelStyle.TableColumn;
            }
        }

        private void SetInfo()
        {
            oModelStyle.WebItemID = WebItemID;
            // byte.Parse accepts only 0 to 255. Other text throws, and the handlers catch that as
            // message 1.
            oModelStyle.StyleNo = byte.Parse(txtStyleNo.Text);
            oModelStyle.StyleCode = txtStyleCode.Text;
            oModelStyle.TableColumn = txtTableColumn.Text;
        }

        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                // The icon is written before Add runs, so a failed Add still leaves the file on
                // disk.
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
        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                // The row to update is chosen by the ID from the query string, not by any form
                // field.
                oModelStyle.ModelStyleID = UpdateID;
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Update(oModelStyle);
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
            // If no file was chosen, ContentLength is 0 and the existing icon stays as it is.
            if (StyleIcon.PostedFile.ContentLength > 0)
            {
                string str = StyleIcon.PostedFile.FileName;
                // This keeps only the text after the last backslash, so "C:\img\a.gif" becomes
                // "a.gif" with the extension "gif". A name with no dot keeps the whole name as its
                // extension, because LastIndexOf returns -1 and Remove(0, 0) removes nothing.
                string FileName = str.Remove(0, (str.LastIndexOf("\\") + 1));
                string FileExt = FileName.Remove(0, (FileName.LastIndexOf(".") + 1));
                // Any other extension sends the user back to the form with message 22 and "gif" as
                // the message word.
                if (!oIOHelper.ChkFileExt("gif", FileExt))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "gif";
                    Response.Redirect("ModelStyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                oIOHelper.ExDir(Server.MapPath("/Help/StyleIcon/"));
                // Icons are named by style number, so style 3 is saved as 3.gif, and styles that
                // share a number share one icon path.
                string Path = Server.MapPath("/Help/StyleIcon/") + StyleNo + ".gif";
                StyleIcon.PostedFile.SaveAs(Path);
            }
        }
    }
}
