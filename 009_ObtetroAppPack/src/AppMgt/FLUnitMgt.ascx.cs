/*
 * Edits one link record that belongs to a parent item, named by the required FLItemID query value,
 * and runs one-shot actions named in the query string. Page_Load first loads the parent to show
 * its name, or redirects away when FLItemID is absent. It then reads UpdateID so GetInfo can load
 * the link before CtrlBind builds the order dropdown, and resolves the session user before any
 * mark-for-deletion action. Every action and button handler writes through FLUnitCollection and
 * redirects to FLUnitList.aspx. Each redirect passes FLItemID back so the list stays on the same
 * parent.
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
	/// Code-behind class for the FLUnitMgt user control.
	/// </summary>
    public class AppMgt_FLUnitMgt_1 : System.Web.UI.UserControl
    {
        protected Label lblFLItemID;
        protected TextBox txtLinkName;
        protected RequiredFieldValidator RtxtLinkName0;
        protected RegularExpressionValidator EtxtLinkName1;
        protected TextBox txtLinkUrl;
        protected RequiredFieldValidator RtxtLinkUrl0;
        protected RegularExpressionValidator EtxtLinkUrl1;
        protected RadioButtonList rblTargetMode;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        /// <summary>
        /// oStringHelper
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Set only from the query string; SetInfo stamps it on every saved link, and each redirect
        /// passes it on.
        /// </summary>
        private int FLItemID;

        private FLUnit oFLUnit = new FLUnit();
        private FLUnitCollection oFLUnitCollection = new FLUnitCollection();

        private int UserInfoID = 0;
        private int IsDel = 0;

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

            // The parent record is loaded only to show its ItemName in the label.
            if (Request.QueryString["FLItemID"] != null)
            {
                FLItemID = int.Parse(Request.QueryString["FLItemID"]);
                FLItem oFLItem = new FLItem();
                FLItemCollection oFLItemCollection = new FLItemCollection();
                oFLItem = oFLItemCollection.FLItem(FLItemID);
                this.lblFLItemID.Text = oFLItem.ItemName;
            }
            else
            { 
                // Without FLItemID the request ends here, because Response.Redirect(string) ends
                // the response; nothing below runs with FLItemID unset.
                this.oStringHelper.MessageID = 4;
                Response.Redirect("/AppPack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Must run before CtrlBind, whose first dropdown entry is oFLUnit.ListOrder as GetInfo
            // loaded it.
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

            // Needed before the PreDelID branch, which writes this ID into the link as the
            // deletion mark.
            UserInfoID = GetUserInfoID();

            // Each branch ends with a redirect, so at most one of these actions runs per request:
            // the first match in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FLItemID=" + FLItemID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FLItemID=" + FLItemID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FLItemID=" + FLItemID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // DNOrdID sends -1 and UPOrdID sends 1 to UpdFLUnitOrd.
                int Order = -1 ;
                this.oFLUnitCollection.UpdFLUnitOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID + "&FLItemID=" + FLItemID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Order = 1 ;
                this.oFLUnitCollection.UpdFLUnitOrd(OrdID, Order);
                this.oStringHelper.MessageID = 52;
                Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + this.oStringHelper.MessageID + "&FLItemID=" + FLItemID);
            }

        } 

        private void GetInfo(int UpdateID)
        {
            this.oFLUnit = this.oFLUnitCollection.FLUnit(UpdateID);
            // On postback the link is still reloaded for btnUpdate_Click to save onto, but the
            // controls keep what the user typed.
            if (!IsPostBack)
            {
                this.txtLinkName.Text = oStringHelper.GetString(this.oFLUnit.LinkName);
                this.txtLinkUrl.Text = oStringHelper.GetString(this.oFLUnit.LinkUrl);
                this.rblTargetMode.ClearSelection();
                // Both loops compare the string form of the stored value with each item's value.
                // For example, TargetMode 1 selects the item whose value is "1"; no match leaves
                // nothing selected.
                for (int i = 0; i < rblTargetMode.Items.Count; i++)
                {
                    if (rblTargetMode.Items[i].Value == this.oFLUnit.TargetMode.ToString())
                    {
                        rblTargetMode.Items[i].Selected = true;
                        break;
                    }
                }
                this.ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == this.oFLUnit.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }
       
        private void SetInfo()
        { 
            // Overwrites whatever parent the loaded record had with the FLItemID from the query
            // string.
            this.oFLUnit.FLItemID = this.FLItemID ;
            this.oFLUnit.LinkName = oStringHelper.PutString(this.txtLinkName.Text);
            this.oFLUnit.LinkUrl = oStringHelper.PutString(this.txtLinkUrl.Text);
            // byte.Parse throws for a value above 255, and SelectedItem is null when no option is
            // chosen; the button handlers catch either failure as MessageId 1.
            this.oFLUnit.TargetMode = byte.Parse(this.rblTargetMode.SelectedItem.Value);
            // Saving always clears the deletion mark.
            this.oFLUnit.IsDel = 0; 
            this.oFLUnit.ListOrder = int.Parse(this.ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            { 
                SetInfo();
                // Passed by ref, so Add can swap the object held in the field.
                this.oFLUnitCollection.Add(ref this.oFLUnit);
                oStringHelper.MessageID = 51; 
            }
            catch
            {
               oStringHelper.MessageID = 1;
            } 
            // Carries FLItemID but not Session["P"], unlike the update redirect.
            Response.Redirect("FLUnitList.aspx?MessageId=" + oStringHelper.MessageID + "&FLItemID=" + FLItemID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {  
                SetInfo(); 
                // UpdateID comes from Page_Load, which runs before this handler.
                this.oFLUnit.FLUnitID = UpdateID ;
                this.oFLUnitCollection.Update(oFLUnit);
                oStringHelper.MessageID = 52; 
            }
            catch
            {
                oStringHelper.MessageID = 1;
            } 
            Response.Redirect("FLUnitList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FLItemID=" + FLItemID);
        }
        
        private void DoDel(int DelID)
        {
            this.oFLUnitCollection.Delete(DelID);

        }

        private void DoPreDel(int PreDelID)
        {
            // Only FLUnitID and IsDel are set; the rest of the shared object keeps whatever it
            // held.
            this.oFLUnit.FLUnitID = PreDelID;
            this.oFLUnit.IsDel = UserInfoID;
            this.oFLUnitCollection.PreDelete(this.oFLUnit);

        }

        private void DoNoDel(int NoDelID)
        {
            this.oFLUnit.FLUnitID = NoDelID;
            // IsDel is always 0 here, so PreDelete receives a cleared mark, where DoPreDel sends
            // the user ID.
            this.oFLUnit.IsDel = IsDel;
            this.oFLUnitCollection.PreDelete(this.oFLUnit);

        }
       
        private void CtrlBind()
        {
            FLUnitCollection MyFLUnitCollection = new FLUnitCollection();
            // Counts every row FLUnits() returns (no parent is passed to it) and adds one spare
            // slot. For example, 7 rows give 8 and OrderArray [current, 1, 2, ..., 8].
            int FLUnitCount = MyFLUnitCollection.FLUnits().Rows.Count + 1;
            int[] OrderArray= new int[FLUnitCount + 1];
            OrderArray[0] = this.oFLUnit.ListOrder;
            for (int i = 1; i <= FLUnitCount; i++)
            {
                OrderArray[i] = i;
            }
            ddlListOrder.DataSource = OrderArray;
            ddlListOrder.DataBind();
            // Selects the repeated current ListOrder at index 0, which may equal a later entry's
            // value.
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        { 
            if (Session["UserInfoID"] != null)
            {
                // Unboxing cast: a non-int session value throws InvalidCastException.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

    }
}
