/*
 * Edits one list-ordered item record through a form, and also runs one-shot actions named in the
 * query string. Page_Load reads UpdateID first so that GetInfo can load the record before CtrlBind
 * builds the order dropdown from it. It then resolves the session user before any
 * mark-for-deletion action runs. Each action and each button handler writes through
 * FLItemCollection and redirects to FLItemList.aspx with a MessageId, mostly carrying
 * Session["P"]. The shared oFLItem field carries the loaded record into SetInfo and the save
 * calls.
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
	/// Code-behind class for the FLItemMgt user control.
	/// </summary>
    public class AppMgt_FLItemMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtItemName;
        protected RequiredFieldValidator RtxtItemName0;
        protected RegularExpressionValidator EtxtItemName1;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        /// <summary>
        /// oStringHelper
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Holds the record for the whole request: GetInfo replaces it, SetInfo overwrites its
        /// editable fields, and the delete helpers reuse it to carry an ID and a mark.
        /// </summary>
        private FLItem oFLItem = new FLItem();
        private FLItemCollection oFLItemCollection = new FLItemCollection();

        /// <summary>
        /// Stays 0 when the session has no UserInfoID; GetUserInfoID fills it before any
        /// query-string action runs.
        /// </summary>
        private int UserInfoID = 0;
        /// <summary>
        /// Never reassigned, so DoNoDel always sends 0 as the mark.
        /// </summary>
        private int IsDel = 0;

        /// <summary>
        /// Stays 0 unless the query string carries UpdateID; btnUpdate_Click depends on Page_Load
        /// having set it, because Page_Load runs before click handlers.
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
            // Must run before CtrlBind, which puts oFLItem.ListOrder at index 0 of the dropdown;
            // only GetInfo fills that with the stored value. int.Parse throws on a non-numeric
            // value.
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

            // Must come before the PreDelID branch, which writes this ID into the record as its
            // deletion mark.
            UserInfoID = GetUserInfoID();

            // Response.Redirect(string) ends the response, so at most one of these query-string
            // actions runs per request: the first match in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // DNOrdID passes -1 and UPOrdID passes 1; these are the only values sent to
                // UpdFLItemOrd.
                int Order = -1 ;
                this.oFLItemCollection.UpdFLItemOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Order = 1 ;
                this.oFLItemCollection.UpdFLItemOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID);
            }

        } 

        private void GetInfo(int UpdateID)
        {
            this.oFLItem = this.oFLItemCollection.FLItem(UpdateID);
            // On postback the record is still reloaded so btnUpdate_Click can save onto it, but
            // the controls are not refilled, so the user's edits survive.
            if (!IsPostBack)
            {
                this.txtItemName.Text = oStringHelper.GetString(this.oFLItem.ItemName);
                this.ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == this.oFLItem.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }
       
        private void SetInfo()
        { 
            this.oFLItem.ItemName = oStringHelper.PutString(this.txtItemName.Text);
            this.oFLItem.IsDel = 0; 
            // The selected entry's text is the number stored; for example, choosing "3" saves
            // ListOrder 3.
            this.oFLItem.ListOrder = int.Parse(this.ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            { 
                SetInfo();
                // Passed by ref, so Add can replace the object the field holds.
                this.oFLItemCollection.Add(ref this.oFLItem);
                oStringHelper.MessageID = 51; 
            }
            catch
            {
               oStringHelper.MessageID = 1;
            } 
            // Unlike the other redirects, this one does not carry Session["P"].
            Response.Redirect("FLItemList.aspx?MessageId=" + oStringHelper.MessageID );
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {  
                SetInfo(); 
                this.oFLItem.FLItemID = UpdateID ;
                this.oFLItemCollection.Update(oFLItem);
                oStringHelper.MessageID = 52; 
            }
            catch
            {
                oStringHelper.MessageID = 1;
            } 
            Response.Redirect("FLItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }
        
        private void DoDel(int DelID)
        {
            this.oFLItemCollection.Delete(DelID);

        }

        private void DoPreDel(int PreDelID)
        {
            // Only FLItemID and IsDel are set before PreDelete; the object's other fields keep
            // whatever they held.
            this.oFLItem.FLItemID = PreDelID;
            this.oFLItem.IsDel = UserInfoID;
            this.oFLItemCollection.PreDelete(this.oFLItem);

        }

        private void DoNoDel(int NoDelID)
        {
            // Same call as DoPreDel, but with IsDel 0, so PreDelete receives a cleared mark.
            this.oFLItem.FLItemID = NoDelID;
            this.oFLItem.IsDel = IsDel;
            this.oFLItemCollection.PreDelete(this.oFLItem);

        }
       
        private void CtrlBind()
        {
            FLItemCollection MyFLItemCollection = new FLItemCollection();
            // One more than the current row count, so a new item can go at the end. For example, 4
            // rows give FLItemCount 5 and OrderArray [current, 1, 2, 3, 4, 5].
            int FLItemCount = MyFLItemCollection.FLItems().Rows.Count + 1;
            int[] OrderArray= new int[FLItemCount + 1];
            // Index 0 repeats the record's current ListOrder and is selected below, so the form
            // opens showing it. Its value can duplicate a later entry, e.g. [3, 1, 2, 3, 4, 5].
            OrderArray[0] = this.oFLItem.ListOrder;
            for (int i = 1; i <= FLItemCount; i++)
            {
                OrderArray[i] = i;
            }
            ddlListOrder.DataSource = OrderArray;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        { 
            if (Session["UserInfoID"] != null)
            {
                // Unboxing cast: throws InvalidCastException if the session value is not an int.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

    }
}
