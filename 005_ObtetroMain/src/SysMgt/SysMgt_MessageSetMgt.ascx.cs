/*
 * Adds, edits or deletes one message set, chosen by the query string. First load binds the icon
 * list; UpdateID switches the form to edit mode and fills it from the stored record, while DelID
 * deletes at once and redirects. The button handlers copy the form into the shared oMessageSet
 * field through SetInfo, save it through oMessageSetCollection, and always redirect to
 * MessageSetList.aspx with a MessageId code.
 */
#region

using System;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_MessageSetMgt_1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtMessageSetID;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.TextBox txtMemo;
        protected System.Web.UI.WebControls.DropDownList ddlIcon;
        protected System.Web.UI.WebControls.RadioButtonList rblMessageType;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
        public StringHelper oStringHelper = new StringHelper();
        private MessageSet oMessageSet = new MessageSet();
        private MessageSetCollection oMessageSetCollection = new MessageSetCollection();
        private int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Bound before GetInfo runs so the stored icon can be matched against existing items.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Checked on every request, postbacks included, because btnUpdate_Click runs after
            // Page_Load and relies on UpdateID and the record reloaded here.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                var DelID = int.Parse(Request.QueryString["DelID"]);
                oMessageSetCollection.Delete(DelID);
                // The list page receives this code as its MessageId parameter.
                oStringHelper.MessageID = 53;
                Response.Redirect("MessageSetList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            // Runs on postbacks too, so SetInfo later writes the posted values over a freshly
            // loaded record.
            oMessageSet = oMessageSetCollection.MessageSet(UpdateID);
            if (!IsPostBack)
            {
                txtMessageSetID.Text = UpdateID.ToString();
                txtContent.Text = oStringHelper.GetString(oMessageSet.Content);
                txtMemo.Text = oStringHelper.GetString(oMessageSet.Memo);
                ddlIcon.ClearSelection();
                // Selects the item whose value equals the stored icon; setting i to Count ends the
                // loop after the first match, and nothing is selected if none matches.
                for (var i = 0; i < ddlIcon.Items.Count; i++)
                {
                    if (ddlIcon.Items[i].Value == oStringHelper.GetString(oMessageSet.Icon))
                    {
                        ddlIcon.Items[i].Selected = true;
                        i = ddlIcon.Items.Count;
                    }
                }
                rblMessageType.ClearSelection();
                for (var i = 0; i < rblMessageType.Items.Count; i++)
                {
                    // Compared through the string form, e.g. a stored MessageType 2 matches the
                    // item with value "2".
                    if (rblMessageType.Items[i].Value == oMessageSet.MessageType.ToString())
                    {
                        rblMessageType.Items[i].Selected = true;
                        i = rblMessageType.Items.Count;
                    }
                }
            }
        }

        private void SetInfo()
        {
            // A parse failure, or no radio option chosen (SelectedItem is then null), throws here
            // and the calling handler turns it into MessageId 1.
            oMessageSet.MessageSetID = int.Parse(txtMessageSetID.Text);
            oMessageSet.Content = oStringHelper.PutString(txtContent.Text);
            oMessageSet.Memo = oStringHelper.PutString(txtMemo.Text);
            oMessageSet.Icon = oStringHelper.PutString(ddlIcon.SelectedItem.Value);
            oMessageSet.MessageType = byte.Parse(rblMessageType.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                oMessageSetCollection.AddMessageSet(ref oMessageSet);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any exception from SetInfo or the save ends as code 1; the redirect below runs
                // either way.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("MessageSetList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Overrides the ID parsed from the text box so the record named in the query
                // string is the one updated.
                oMessageSet.MessageSetID = UpdateID;
                oMessageSetCollection.Update(oMessageSet);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("MessageSetList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void CtrlBind()
        {
            var oIconCollection = new IconCollection();
            ddlIcon.DataSource = oIconCollection.ListIconByType();
            ddlIcon.DataTextField = "IconName";
            // Item values are icon file names, which is what GetInfo compares against the stored
            // Icon.
            ddlIcon.DataValueField = "IconFile";
            ddlIcon.DataBind();
        }
    }
}
