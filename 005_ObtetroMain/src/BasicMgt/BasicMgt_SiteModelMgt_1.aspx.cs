/*
 * Code-behind for a user control that adds, edits, orders and deletes site model records through
 * SiteModelCollection. Page_Load first fills the list-order dropdown, and only on the first
 * request. It then reads query-string commands: UpdateID switches the form into edit mode and
 * loads that record, while PreDelID, NoDelID, DelID, DNOrdID and UPOrdID each perform one action
 * and redirect back to SiteModelList.aspx with a message id. The Send and Update button handlers
 * copy the form into the shared oSiteModel through SetInfo, save it, and redirect the same way.
 */
using System;using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text; 

using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt{
	public class BasicMgt_SiteModelMgt_1 : System.Web.UI.UserControl {
        public StringHelper oStringHelper = new StringHelper();
        private SiteModel oSiteModel = new SiteModel();
        private SiteModelCollection oSiteModelCollection = new SiteModelCollection();
        private byte IsDefault;
        private int IsDel;
        private int UserInfoID = 0;
	    public int UpdateID;

        protected TextBox txtModelName;
        protected RequiredFieldValidator RtxtModelName0;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // UpdateID is parsed again on every postback, and the record is reloaded, so
            // btnUpdate_Click, which runs after Page_Load, still knows which record to save.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = Int32.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false; btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            // This must run before the pre-delete branch, because DoPreDel stores this id in
            // IsDel.
            UserInfoID = GetUserInfoID();
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = Int32.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53; //預刪該記錄成功
                // By default Response.Redirect ends the response, so at most one of these
                // query-string actions runs per request.
                Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = Int32.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56; //取消預刪該記錄成功
                Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = Int32.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53; //刪除該記錄成功
                Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DNOrdID"] != null)
            {
                int _ModelID = Int32.Parse(Request.QueryString["DNOrdID"]);
                int _Dir = -1;
                oSiteModelCollection.UpdSiteModelOrd(_ModelID, _Dir);
                oStringHelper.MessageID = 52; //修改該記錄成功
                Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int _ModelID = Int32.Parse(Request.QueryString["UPOrdID"]);
                int _Dir = 1;
                oSiteModelCollection.UpdSiteModelOrd(_ModelID, _Dir);
                oStringHelper.MessageID = 52; //修改該記錄成功
                Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

        }
        private void GetInfo(int UpdateID) {
            // The record is replaced on postbacks too, so on update SetInfo keeps the stored
            // IsDefault and IsDel values.
            oSiteModel = oSiteModelCollection.SiteModel(UpdateID);
            if (!IsPostBack) {
                txtModelName.Text = oStringHelper.GetString(oSiteModel.ModelName);
                ddlListOrder.ClearSelection();
                // IndexOf compares both text and value. If ListOrder is 7 and the list holds 0 to
                // 3, no item matches, so "7" is inserted at the top and selected.
                int intFind = ddlListOrder.Items.IndexOf(new ListItem(oSiteModel.ListOrder.ToString(), oSiteModel.ListOrder.ToString()));
                if (intFind != -1) ddlListOrder.Items[intFind].Selected = true; else { ddlListOrder.Items.Insert(0, new ListItem(oSiteModel.ListOrder.ToString(), oSiteModel.ListOrder.ToString())); ddlListOrder.Items[0].Selected = true; }
            }
        }
        private void SetInfo() {
            oSiteModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            // IsDefault and IsDel are copied from the fields only for a new record.
            if (Request.QueryString["UpdateID"] == null) {
                oSiteModel.IsDefault = IsDefault;
                oSiteModel.IsDel = IsDel;
            }
            // Int32.Parse throws on a non-numeric value, and the button handlers turn that into
            // message id 1.
            oSiteModel.ListOrder = Int32.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e) {
            try {
                SetInfo();
                oSiteModelCollection.Add(ref oSiteModel);
                oStringHelper.MessageID = 51;  //新增該記錄成功
            } catch {
                oStringHelper.MessageID = 1;  //你的輸入有誤！請重新輸入!
            }
            Response.Redirect("SiteModelList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e) {
            try {
                SetInfo();
                oSiteModel.SiteModelID = UpdateID;
                oSiteModelCollection.Update(oSiteModel);
                oStringHelper.MessageID = 52;  //修改該記錄成功
            } catch {
                oStringHelper.MessageID = 1;  //你的輸入有誤！請重新輸入!
            }
            Response.Redirect("SiteModelList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID) {
            oSiteModelCollection.Delete(DelID);
        }

	private void DoPreDel(int PreDelID){
        // The record is marked with the current user's id rather than a flag; a value of 0 means
        // the record is not marked.
        oSiteModel.SiteModelID = PreDelID;
        oSiteModel.IsDel = UserInfoID;
		oSiteModelCollection.PreDelete(oSiteModel);
	}
	private void DoNoDel(int NoDelID){
        oSiteModel.SiteModelID = NoDelID;
        oSiteModel.IsDel = 0;
		// The same PreDelete call with IsDel set to 0 clears the mark.
		oSiteModelCollection.PreDelete(oSiteModel);
	}

        private void CtrlBind() {
            SiteModelCollection oSiteModelCollection = new SiteModelCollection();
            DataTable dt = oSiteModelCollection.ListSiteModelOrd();
            int n = dt.Rows.Count;
            // Slot 0 keeps its default of 0, so three rows give the items 0, 1, 2 and 3.
            int[] toID = new int[n + 1];
            for (int i = 1; i <= n; i++) {
                toID[i] = i;
            }
            ddlListOrder.DataSource = toID;
            ddlListOrder.DataBind();
            //此DDL選項在外關聯中使用，所以Insert的SelectedItem.Value = 0
            ddlListOrder.Items[0].Selected = true;
        }

	private int GetUserInfoID(){
        if (Session["UserInfoID"] != null) {
            // If the session has no user id, the method returns the field's current value, which
            // starts at 0. The cast needs a boxed int in the session.
            UserInfoID = (int)Session["UserInfoID"];
        }
		return UserInfoID;
	}
	}
}
