/*
 * Edits one item record (name, info text, sort style and list position) and runs one-shot actions
 * named in the query string. Page_Load reads UpdateID first so GetInfo can load the record before
 * CtrlBind builds the order dropdown from it. It resolves the session user before the
 * mark-for-deletion action. The shared oSMItem field carries the loaded record into SetInfo and
 * into the save and delete calls on SMItemCollection. Every path ends with a redirect to
 * SMItemList.aspx carrying a MessageId.
 */
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.HelperCode;
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.AppPack.AppMgt
{   
	/// <summary>
	/// Code-behind class for the SMItemMgt user control.
	/// </summary>
    public class AppMgt_SMItemMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtItemName;
        protected RequiredFieldValidator RtxtItemName0;
        protected RegularExpressionValidator EtxtItemName1;
        protected TextBox txtItemInfo;
        protected RegularExpressionValidator EtxtItemInfo1;
        protected RadioButtonList rblSortStyle;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        /// <summary>
        /// oStringHelper
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Replaced by GetInfo and filled from the form by SetInfo; DoPreDel and DoNoDel borrow it
        /// to pass an ID and a mark.
        /// </summary>
        private SMItem oSMItem = new SMItem();
        private SMItemCollection oSMItemCollection = new SMItemCollection();

        private int UserInfoID = 0;
        /// <summary>
        /// Never reassigned, so DoNoDel always passes 0.
        /// </summary>
        private int IsDel = 0;

        /// <summary>
        /// Remains 0 unless UpdateID is in the query string.
        /// </summary>
        public int UpdateID;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Placed before CtrlBind so that oSMItem.ListOrder holds the stored value when it
            // becomes the dropdown's first entry.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            if (!IsPostBack)
            {
                CtrlBind();
            }

            // Resolved here because DoPreDel writes it into the record as the deletion mark.
            UserInfoID = GetUserInfoID();

            // Each branch ends in Response.Redirect(string), which ends the response, so only the
            // first matching action in this order runs.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // -1 here and 1 in the UPOrdID branch; no other values reach UpdSMItemOrd.
                int Order = -1 ;
                this.oSMItemCollection.UpdSMItemOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Order = 1 ;
                this.oSMItemCollection.UpdSMItemOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID);
            }

        } 

        private void GetInfo(int UpdateID)
        {
            this.oSMItem = this.oSMItemCollection.SMItem(UpdateID);
            // Postbacks reload the record for btnUpdate_Click but skip refilling the controls,
            // which would otherwise discard the user's input.
            if (!IsPostBack)
            {
                this.txtItemName.Text = oStringHelper.GetString(this.oSMItem.ItemName);
                this.txtItemInfo.Text = oStringHelper.GetString(this.oSMItem.ItemInfo);
                this.rblSortStyle.ClearSelection();
                // Matches by string. For example, SortStyle 2 selects the radio item whose value
                // is "2"; no match leaves none selected.
                for (int i = 0; i < rblSortStyle.Items.Count; i++)
                {
                    if (rblSortStyle.Items[i].Value == this.oSMItem.SortStyle.ToString())
                    {
                        rblSortStyle.Items[i].Selected = true;
                        break;
                    }
                }
                this.ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == this.oSMItem.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }
       
        private void SetInfo()
        { 
            this.oSMItem.ItemName = oStringHelper.PutString(this.txtItemName.Text);
            this.oSMItem.ItemInfo = oStringHelper.PutString(this.txtItemInfo.Text);
            // Throws if no style is selected (SelectedItem is null) or the value does not fit a
            // byte; the button handlers catch this as MessageId 1.
            this.oSMItem.SortStyle = byte.Parse(this.rblSortStyle.SelectedItem.Value);
            // Any save clears a deletion mark.
            this.oSMItem.IsDel = 0; 
            this.oSMItem.ListOrder = int.Parse(this.ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            { 
                SetInfo();
                // Passed by ref, so Add can hand back a different object in the field.
                this.oSMItemCollection.Add(ref this.oSMItem);
                oStringHelper.MessageID = 51; 
            }
            catch
            {
               oStringHelper.MessageID = 1;
            } 
            Response.Redirect("SMItemList.aspx?MessageId=" + oStringHelper.MessageID );
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {  
                SetInfo(); 
                // Relies on Page_Load having set UpdateID from the query string earlier in this
                // request.
                this.oSMItem.SMItemID = UpdateID ;
                this.oSMItemCollection.Update(oSMItem);
                oStringHelper.MessageID = 52; 
            }
            catch
            {
                oStringHelper.MessageID = 1;
            } 
            Response.Redirect("SMItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }
        
        private void DoDel(int DelID)
        {
            this.oSMItemCollection.Delete(DelID);

        }

        private void DoPreDel(int PreDelID)
        {
            // Only SMItemID and IsDel are set here; the object's other fields are left as they
            // were.
            this.oSMItem.SMItemID = PreDelID;
            this.oSMItem.IsDel = UserInfoID;
            this.oSMItemCollection.PreDelete(this.oSMItem);

        }

        private void DoNoDel(int NoDelID)
        {
            this.oSMItem.SMItemID = NoDelID;
            // Sends 0 where DoPreDel sends the user ID, through the same PreDelete call.
            this.oSMItem.IsDel = IsDel;
            this.oSMItemCollection.PreDelete(this.oSMItem);

        }
       
        private void CtrlBind()
        {
            SMItemCollection MySMItemCollection = new SMItemCollection();
            // Rows from ListSMItemMgt plus one spare slot. For example, 2 rows give 3 and
            // OrderArray [current, 1, 2, 3].
            int SMItemCount = MySMItemCollection.ListSMItemMgt().Rows.Count + 1;
            int[] OrderArray= new int[SMItemCount + 1];
            OrderArray[0] = this.oSMItem.ListOrder;
            for (int i = 1; i <= SMItemCount; i++)
            {
                OrderArray[i] = i;
            }
            ddlListOrder.DataSource = OrderArray;
            ddlListOrder.DataBind();
            // Index 0, the record's current ListOrder, starts selected even if its value repeats a
            // later entry.
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        { 
            if (Session["UserInfoID"] != null)
            {
                // Unboxing cast: throws InvalidCastException if the session holds a non-int.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

    }
}
