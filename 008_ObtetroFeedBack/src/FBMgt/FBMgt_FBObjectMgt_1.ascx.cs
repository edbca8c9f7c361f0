/*
 * Add-and-edit form for FBObject records that also serves as a command endpoint. Query-string keys
 * choose the action: UpdateID loads a record for editing; PreDelID, NoDelID and DelID mark, unmark
 * or delete a record; DNOrdID and UPOrdID move its order by -1 or 1. Each action runs through
 * FBObjectCollection and redirects back to FBObjectList.aspx with a message id. Most redirects
 * also carry the list page number kept in Session["P"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.App_Code;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.FBMgt
{
    public partial class FBMgt_FBObjectMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtObjectName;
        protected RequiredFieldValidator RtxtObjectName0;
        protected RegularExpressionValidator EtxtObjectName1;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// This is shared state: GetInfo loads it, CtrlBind reads its ListOrder, SetInfo copies
        /// form values into it, and the click handlers save it.
        /// </summary>
        private FBObject oFBObject = new FBObject();
        private FBObjectCollection oFBObjectCollection = new FBObjectCollection();
        /// <summary>
        /// It stays 0 when the session has no UserInfoID, and GetUserInfoID sets it before any
        /// pre-delete writes it into IsDel.
        /// </summary>
        private int UserInfoID = 0;
        private int IsDel;
        /// <summary>
        /// UpdateID is parsed on every request, postbacks included, so btnUpdate_Click still knows
        /// the record id when it runs after Page_Load.
        /// </summary>
        public int UpdateID;


        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                GetInfo(UpdateID);
            }

            // The order matters here: GetInfo has already loaded the record, so CtrlBind can place
            // its ListOrder in item 0 of the list. On postbacks the list is not rebound.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // This must run before DoPreDel, which stores this id in IsDel.
            UserInfoID = GetUserInfoID();
            // Response.Redirect ends the response, so at most one of the following actions runs
            // per request, checked in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // If Session["P"] is missing it concatenates as an empty string, giving a "P="
                // with no value.
                Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);

            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);

            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // UpdFBObjectOrd receives -1 for DNOrdID and 1 for UPOrdID as the direction of the
                // move.
                int UpOrDn = -1;
                oFBObjectCollection.UpdFBObjectOrd(DNOrdID, UpOrDn);
                oStringHelper.MessageID = 52;
                Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UpOrDn = 1;
                oFBObjectCollection.UpdFBObjectOrd(DNOrdID, UpOrDn);
                oStringHelper.MessageID = 52;
                Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

        }

        private void GetInfo(int UpdateID)
        {
            // The record is fetched on every request, but the controls are filled only on first
            // load, so a postback keeps what the user typed.
            oFBObject = oFBObjectCollection.FBObject(UpdateID);
            if (!IsPostBack)
            {
                txtObjectName.Text = oStringHelper.GetString(oFBObject.ObjectName);

                ddlListOrder.ClearSelection();
                // Selects the item whose value matches the stored ListOrder; if nothing matches,
                // no item stays selected after ClearSelection.
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == oFBObject.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetInfo()
        {
            oFBObject.ObjectName = oStringHelper.PutString(txtObjectName.Text);
            // int.Parse reads the chosen order position, and IsDel is reset to 0 on every add or
            // update.
            oFBObject.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oFBObject.IsDel = 0;

        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Any exception from SetInfo or Add gives message id 1 instead of 51; the redirect
                // runs either way and, unlike the update path, leaves out the page number.
                oFBObjectCollection.Add(ref oFBObject);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("FBObjectList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // The id comes from the query string parsed in Page_Load, not from the form.
                oFBObject.FBObjectID = UpdateID;

                oFBObjectCollection.Update(oFBObject);

                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("FBObjectList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oFBObjectCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            // A pre-delete stores the acting user's id in IsDel, and DoNoDel sends 0 through the
            // same PreDelete call to undo it.
            oFBObject.FBObjectID = PreDelID;
            oFBObject.IsDel = UserInfoID;
            oFBObjectCollection.PreDelete(oFBObject);
        }

        private void DoNoDel(int NoDelID)
        {
            oFBObject.FBObjectID = NoDelID;
            oFBObject.IsDel = 0;
            oFBObjectCollection.PreDelete(oFBObject);
        }

        private void CtrlBind()
        {
            // This local collection shadows the field of the same name.
            FBObjectCollection oFBObjectCollection = new FBObjectCollection();
            // Offers one more position than there are rows. For example, with 3 rows ItemCon is 4
            // and oOrder becomes [ListOrder, 1, 2, 3, 4], with item 0, the current value,
            // selected.
            int ItemCon = oFBObjectCollection.FBObjects().Rows.Count + 1;

            int[] oOrder = new int[ItemCon + 1];

            oOrder[0] = oFBObject.ListOrder;
            for (int i = 1; i <= ItemCon; i++)
            {
                oOrder[i] = i;
            }

            ddlListOrder.DataSource = oOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast throws InvalidCastException if a non-int value is stored. Without the
                // key, the field's earlier value is returned, which is 0 on a fresh control.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
