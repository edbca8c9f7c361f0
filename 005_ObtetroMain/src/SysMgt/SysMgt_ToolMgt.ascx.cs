/*
 * Adds, edits, pre-deletes or deletes tools within one tool type, which must be given as
 * ToolTypeID or the user is sent to MiniMessage. First load builds the position and icon lists;
 * UpdateID switches to edit mode and reloads the record into the shared oTool field; PreDelID and
 * DelID act at once. Every change also drops the per-power cached tool tables through ClearCache,
 * and each path ends on ToolList.aspx with a MessageId code and the ToolTypeID.
 */
#region

using System;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

#endregion

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_ToolMgt_1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtToolID;
        protected System.Web.UI.WebControls.TextBox txtToolName;
        protected System.Web.UI.WebControls.TextBox txtToolUrl;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.DropDownList ddlIcon;
        protected System.Web.UI.WebControls.RadioButtonList rblIsShow;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
        public StringHelper oStringHelper = new StringHelper();
        private Tool oTool = new Tool();
        private ToolCollection oToolCollection = new ToolCollection();
        /// <summary>
        /// Required on every request; all redirects back to ToolList.aspx carry it.
        /// </summary>
        private int ToolTypeID;
        private int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ToolTypeID"] != null)
            {
                ToolTypeID = int.Parse(Request.QueryString["ToolTypeID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            // Bound after ToolTypeID is read because the position list size depends on that type's
            // tool count.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Read on postbacks too, so btnUpdate_Click, which runs after Page_Load, still has
            // UpdateID.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            if (Request.QueryString["PreDelID"] != null)
            {
                var PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                var IsDel = 0;
                if (Session["UserInfoID"] != null)
                {
                    // IsDel receives the current session's UserInfoID, or 0 when the session has
                    // none; the cast assumes a boxed int.
                    IsDel = (int) Session["UserInfoID"];
                }
                oTool.ToolID = PreDelID;
                oTool.IsDel = IsDel;
                // PreDelete gets only ToolID and IsDel filled in; the other fields keep their
                // initial values.
                oToolCollection.PreDelete(oTool);
                // Cleared after each change so no cached dtTool table outlives it.
                ClearCache();
                oStringHelper.MessageID = 53;
                Response.Redirect("ToolList.aspx?MessageId=" + oStringHelper.MessageID + "&ToolTypeID=" +
                                  ToolTypeID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                var DelID = int.Parse(Request.QueryString["DelID"]);
                oToolCollection.Delete(DelID);
                ClearCache();
                oStringHelper.MessageID = 53;
                Response.Redirect("ToolList.aspx?MessageId=" + oStringHelper.MessageID + "&ToolTypeID=" +
                                  ToolTypeID);
            }
        }

        private void ClearCache()
        {
            var oUserPowerCollection = new UserPowerCollection();
            // Each user power returned for the argument 20000 has its own cache entry, so each is
            // removed in turn.
            var dt = oUserPowerCollection.ListUserPowerByOrder(20000);
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                var UserPowerID = (int) dt.Rows[i]["UserPowerID"];
                // E.g. UserPowerID 3 removes the entry keyed "dtTool3"; removing a key that is not
                // cached does nothing.
                Cache.Remove("dtTool" + UserPowerID);
            }
        }

        private void GetInfo(int intUpdateID)
        {
            // Runs on postbacks too, so SetUpdInfo writes posted values onto a freshly loaded
            // record.
            oTool = oToolCollection.Tool(intUpdateID);
            if (!IsPostBack)
            {
                txtToolID.Text = intUpdateID.ToString();
                // Shown but not editable; updates take the ID from UpdateID instead.
                txtToolID.Enabled = false;
                txtToolName.Text = oStringHelper.GetString(oTool.ToolName);
                txtToolUrl.Text = oStringHelper.GetString(oTool.ToolUrl);
                ddlListOrder.ClearSelection();
                for (var i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    // Compared by string form, e.g. a stored ListOrder 3 matches item "3"; setting
                    // i to Count stops after the first match.
                    if (ddlListOrder.Items[i].Value == oTool.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        i = ddlListOrder.Items.Count;
                    }
                }
                ddlIcon.ClearSelection();
                for (var i = 0; i < ddlIcon.Items.Count; i++)
                {
                    if (ddlIcon.Items[i].Value == oTool.Icon.ToString())
                    {
                        ddlIcon.Items[i].Selected = true;
                        i = ddlIcon.Items.Count;
                    }
                }
                rblIsShow.ClearSelection();
                for (var i = 0; i < rblIsShow.Items.Count; i++)
                {
                    // IsShow is a bool, so its string form is "True" or "False", and a radio value
                    // must equal that exactly to be selected.
                    if (rblIsShow.Items[i].Value == oTool.IsShow.ToString())
                    {
                        rblIsShow.Items[i].Selected = true;
                        i = rblIsShow.Items.Count;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            try
            {
                // A non-numeric ID sends the user back with code 13 and the field name in
                // MessWord.
                oTool.ToolID = int.Parse(txtToolID.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "工具ID";
                Response.Redirect("ToolList.aspx?MessageId=" +
                                  oStringHelper.MessageID + "&ToolTypeID=" + ToolTypeID + "&MessWord=" +
                                  oStringHelper.MessWord);
            }
            try
            {
                // The lookup serves as an existence check: if Tool returns without throwing, the
                // ID is taken and the user is sent back with code 7; a throw means the ID is free
                // and is ignored.
                oToolCollection.Tool(oTool.ToolID);
                oStringHelper.MessageID = 7;
                oStringHelper.MessWord = "工具ID";
                Response.Redirect("ToolList.aspx?MessageId=" + oStringHelper.MessageID +
                                  "&MessWord=" + oStringHelper.MessWord + "&ToolTypeID=" + ToolTypeID);
            }
            catch
            {
            }
            oTool.ToolTypeID = ToolTypeID;
            oTool.ToolName = oStringHelper.PutString(txtToolName.Text);
            oTool.ToolUrl = oStringHelper.PutString(txtToolUrl.Text);
            // New tools always start with IsDel 0.
            oTool.IsDel = 0;
            oTool.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oTool.Icon = int.Parse(ddlIcon.SelectedItem.Value);
            // bool.Parse accepts "True" or "False" in any case, so the radio values must be one of
            // these.
            oTool.IsShow = bool.Parse(rblIsShow.SelectedItem.Value);
        }

        /// <summary>
        /// Same as SetAddInfo minus the ID parse and existence check; the ID comes from UpdateID in
        /// btnUpdate_Click.
        /// </summary>
        private void SetUpdInfo()
        {
            oTool.ToolTypeID = ToolTypeID;
            oTool.ToolName = oStringHelper.PutString(txtToolName.Text);
            oTool.ToolUrl = oStringHelper.PutString(txtToolUrl.Text);
            oTool.IsDel = 0;
            oTool.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oTool.Icon = int.Parse(ddlIcon.SelectedItem.Value);
            oTool.IsShow = bool.Parse(rblIsShow.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oToolCollection.Add(ref oTool);
                ClearCache();
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any exception from the setters, the save or the cache clearing ends as code 1.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ToolList.aspx?MessageId=" + oStringHelper.MessageID + "&ToolTypeID=" + ToolTypeID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                oTool.ToolID = UpdateID;
                oToolCollection.Update(oTool);
                ClearCache();
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ToolList.aspx?MessageId=" + oStringHelper.MessageID + "&ToolTypeID=" + ToolTypeID);
        }

        private void CtrlBind()
        {
            var oToolCollection = new ToolCollection();
            // One more slot than existing tools: with 4 tools the list offers 1 to 5, and with
            // none it offers just 1.
            var ListOrderCount = oToolCollection.ListToolByToolTypeIDListOrder(ToolTypeID).Rows.Count + 1;
            var ListOrder = new int[ListOrderCount];
            for (var i = 0; i < ListOrderCount; i++)
            {
                ListOrder[i] = i + 1;
            }
            ddlListOrder.DataSource = ListOrder;
            ddlListOrder.DataBind();
            // Preselects the last position, so a new tool defaults to the end of the order.
            ddlListOrder.Items[ListOrderCount - 1].Selected = true;
            var oIconCollection = new IconCollection();
            ddlIcon.DataSource = oIconCollection.ListIconByType();
            ddlIcon.DataTextField = "IconName";
            ddlIcon.DataValueField = "IconFile";
            ddlIcon.DataBind();
        }
    }
}
