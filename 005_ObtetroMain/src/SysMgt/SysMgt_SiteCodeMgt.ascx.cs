/*
 * Adds, edits or deletes one site code entry, driven by the query string. The web-item list is
 * bound on first load and can be preselected from WebItemID; UpdateID turns on edit mode and fills
 * the form from the stored record, and DelID deletes and redirects at once. SetInfo copies the
 * form into the shared oSiteCode field, the button handlers save it, and every path redirects to
 * SiteCodeList.aspx with a MessageId code.
 */
#region

using System;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_SiteCodeMgt_1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtSiteCodeNo;
        protected System.Web.UI.WebControls.TextBox txtCodeName;
        protected System.Web.UI.WebControls.TextBox txtCodeBody;
        protected System.Web.UI.WebControls.TextBox txtDefaultCode;
        protected System.Web.UI.WebControls.RadioButtonList rblOpenStatus;
        protected System.Web.UI.WebControls.DropDownList ddlWebItemID;
        protected System.Web.UI.WebControls.RadioButtonList rblIsRule;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
        public StringHelper oStringHelper = new StringHelper();
        private SiteCode oSiteCode = new SiteCode();
        private SiteCodeCollection oSiteCodeCollection = new SiteCodeCollection();
        private WebItemCollection oWebItemCollection = new WebItemCollection();
        private int UpdateID;
        /// <summary>
        /// Filled from Session on every load by GetUserInfoID; stays 0 when no user is stored.
        /// </summary>
        private int UserInfoID = 0;
        /// <summary>
        /// Taken from the query string; here it only preselects the web item on first load.
        /// </summary>
        public int WebItemID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Must come first so the dropdown has items before any preselection below.
                CtrlBind();
            }
            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
                if (!IsPostBack) ddlWebItemID.ClearSelection();
                // The !IsPostBack test sits in the loop condition, so on postback no item is
                // touched and the posted selection stays.
                for (var i = 0; !IsPostBack && i < ddlWebItemID.Items.Count; i++)
                {
                    if (ddlWebItemID.Items[i].Value == WebItemID.ToString())
                    {
                        ddlWebItemID.Items[i].Selected = true;
                        break;
                    }
                }
            }
            UserInfoID = GetUserInfoID();
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // Runs on postbacks as well: GetInfo reloads oSiteCode, and btnUpdate_Click, which
                // runs after Page_Load, writes the form values onto it and uses UpdateID.
                GetInfo(UpdateID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                var DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // Session["P"] is passed through unchanged; if it is missing the parameter is sent
                // empty.
                Response.Redirect("SiteCodeList.aspx?P=" + Session["P"] + "&MessageId=" +
                                  oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oSiteCode = oSiteCodeCollection.SiteCode(UpdateID);
            if (!IsPostBack)
            {
                txtSiteCodeNo.Text = oSiteCode.SiteCodeNo.ToString();
                txtCodeName.Text = oSiteCode.CodeName;
                // Stored text keeps &copy; as an entity and is shown with the literal © for
                // editing, e.g. "&copy; Site" appears as "© Site"; SetInfo reverses this.
                txtCodeBody.Text = oSiteCode.CodeBody.Replace("&copy;", "©");
                txtDefaultCode.Text = oSiteCode.DefaultCode.Replace("&copy;", "©");
                rblOpenStatus.ClearSelection();
                for (var i = 0; i < rblOpenStatus.Items.Count; i++)
                {
                    if (rblOpenStatus.Items[i].Value == oSiteCode.OpenStatus.ToString())
                    {
                        rblOpenStatus.Items[i].Selected = true;
                        break;
                    }
                }

                ddlWebItemID.ClearSelection();
                // Overrides any WebItemID preselection with the record's own web item; a stored 0
                // matches the inserted first entry.
                for (var i = 0; i < ddlWebItemID.Items.Count; i++)
                {
                    if (ddlWebItemID.Items[i].Value == oSiteCode.WebItemID.ToString())
                    {
                        ddlWebItemID.Items[i].Selected = true;
                        break;
                    }
                }
                rblIsRule.ClearSelection();
                for (var i = 0; i < rblIsRule.Items.Count; i++)
                {
                    if (rblIsRule.Items[i].Value == oSiteCode.IsRule.ToString())
                    {
                        rblIsRule.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetInfo()
        {
            // Each parse throws on bad input, such as a blank number or no radio choice leaving
            // SelectedItem null, and the handlers report that as MessageId 1.
            oSiteCode.SiteCodeNo = int.Parse(txtSiteCodeNo.Text);
            oSiteCode.CodeName = txtCodeName.Text;
            // Turns every © back into &copy; before storage, matching the replacement done in
            // GetInfo.
            oSiteCode.CodeBody = txtCodeBody.Text.Replace("©", "&copy;");
            oSiteCode.DefaultCode = txtDefaultCode.Text.Replace("©", "&copy;");
            oSiteCode.OpenStatus = byte.Parse(rblOpenStatus.SelectedItem.Value);
            oSiteCode.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
            oSiteCode.IsRule = byte.Parse(rblIsRule.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Passed by ref, so the collection can hand back a changed instance; the redirect
                // reads WebItemID from whatever oSiteCode then holds.
                oSiteCodeCollection.Add(ref oSiteCode);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Runs after success or failure; on failure WebItemID is whatever SetInfo managed to
            // set, or the object's initial value.
            Response.Redirect("SiteCodeList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" +
                              oSiteCode.WebItemID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // SetInfo does not set SiteCodeID, so this is what names the record being updated.
                oSiteCode.SiteCodeID = UpdateID;
                oSiteCodeCollection.Update(oSiteCode);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SiteCodeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID +
                              "&WebItemID=" + oSiteCode.WebItemID);
        }

        private void DoDel(int DelID)
        {
            oSiteCodeCollection.Delete(DelID);
        }

        private void CtrlBind()
        {
            var dt = oWebItemCollection.ListWebItemCache();
            ddlWebItemID.DataSource = dt;
            ddlWebItemID.DataTextField = "ItemName";
            ddlWebItemID.DataValueField = "WebItemID";
            ddlWebItemID.DataBind();
            // Adds an extra first entry with value 0 and selects it, so a new entry defaults to
            // web item 0 unless another is chosen.
            ddlWebItemID.Items.Insert(0, new System.Web.UI.WebControls.ListItem("系统", "0"));
            ddlWebItemID.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast assumes the session value is a boxed int.
                UserInfoID = (int) Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
