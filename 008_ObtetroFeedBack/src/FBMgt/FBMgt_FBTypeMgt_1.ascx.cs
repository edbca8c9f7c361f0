/*
 * Add-and-edit form for FBType records belonging to one item, which also serves as a command
 * endpoint. FBItemID is required: it names the item shown in lblFBItemID, scopes new types, and is
 * appended to every redirect back to FBTypeList.aspx. UpdateID switches to edit mode; PreDelID,
 * NoDelID and DelID mark, unmark or delete a record; DNOrdID and UPOrdID move its order by -1 or
 * 1. Each action sets a message id and redirects.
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
    public partial class FBMgt_FBTypeMgt_1 : System.Web.UI.UserControl
    {
        protected Label lblFBItemID;
        protected TextBox txtTypeName;
        protected RequiredFieldValidator RtxtTypeName0;
        protected RegularExpressionValidator EtxtTypeName1;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// This is shared state: GetInfo loads it, CtrlBind reads its ListOrder, SetInfo fills it,
        /// and the click handlers save it.
        /// </summary>
        private FBType oFBType = new FBType();
        private FBTypeCollection oFBTypeCollection = new FBTypeCollection();
        private int FBItemID;
        /// <summary>
        /// It stays 0 without a session UserInfoID, and that is the value DoPreDel then stores in
        /// IsDel.
        /// </summary>
        private int UserInfoID = 0;
        private int IsDel;
        public int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without FBItemID the user is sent to the message page and the response ends there,
            // so every later step can rely on FBItemID being set.
            if (Request.QueryString["FBItemID"] != null)
            {
                FBItemID = int.Parse(Request.QueryString["FBItemID"]);
                FBItem oFBItem = new FBItem();
                FBItemCollection oFBItemCollection = new FBItemCollection();
                oFBItem = oFBItemCollection.FBItem(FBItemID);

                // The label shows the looked-up item's name, not its id.
                lblFBItemID.Text = oFBItem.ItemName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/FeedBack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["UpdateID"] != null)
            {
                // UpdateID is parsed on postbacks too, because btnUpdate_Click runs after
                // Page_Load and needs this id.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                GetInfo(UpdateID);
            }

            // GetInfo has already loaded oFBType on this path, so CtrlBind puts the record's
            // ListOrder into item 0 of the list and selects it.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // This has to happen before the PreDelID branch, which writes this id into IsDel.
            UserInfoID = GetUserInfoID();
            // Each branch ends with Response.Redirect, which ends the response, so only the first
            // matching action runs.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // FBItemID is added to each redirect so the list returns to the same item's types.
                Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);

            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);

            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // UpdFBTypeOrd gets -1 from DNOrdID and 1 from UPOrdID.
                int UpOrDn = -1;
                oFBTypeCollection.UpdFBTypeOrd(DNOrdID, UpOrDn);
                oStringHelper.MessageID = 52;
                Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UpOrDn = 1;
                oFBTypeCollection.UpdFBTypeOrd(DNOrdID, UpOrDn);
                oStringHelper.MessageID = 52;
                Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }


        }

        private void GetInfo(int UpdateID)
        {
            // The record is read on every request, but the text box and order list are only filled
            // on first load, so a postback keeps what the user typed.
            oFBType = oFBTypeCollection.FBType(UpdateID);
            if (!IsPostBack)
            {
                txtTypeName.Text = oStringHelper.GetString(oFBType.TypeName);

                ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == oFBType.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetInfo()
        {
            // Every save, edits included, sets FBItemID from the query string, and IsDel is reset
            // to 0.
            oFBType.FBItemID = FBItemID;
            oFBType.TypeName = oStringHelper.PutString(txtTypeName.Text);
            oFBType.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oFBType.IsDel = 0;

        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // A failure in SetInfo or Add yields message id 1 instead of 51; this redirect
                // carries no page number.
                oFBTypeCollection.Add(ref oFBType);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("FBTypeList.aspx?MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // The id comes from the query string parsed in Page_Load.
                oFBType.FBTypeID = UpdateID;

                oFBTypeCollection.Update(oFBType);

                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("FBTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
        }

        private void DoDel(int DelID)
        {
            oFBTypeCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            // A pre-delete stores the session user's id in IsDel, and DoNoDel undoes it by passing
            // 0 through the same PreDelete call.
            oFBType.FBTypeID = PreDelID;
            oFBType.IsDel = UserInfoID;
            oFBTypeCollection.PreDelete(oFBType);
        }

        private void DoNoDel(int NoDelID)
        {
            oFBType.FBTypeID = NoDelID;
            oFBType.IsDel = 0;
            oFBTypeCollection.PreDelete(oFBType);
        }

        private void CtrlBind()
        {
            FBTypeCollection oFBTypeCollection = new FBTypeCollection();
            // This counts every row that FBTypes returns, not only this item's types. For example,
            // with 5 rows ItemCon is 6 and oOrder is [ListOrder, 1, 2, 3, 4, 5, 6].
            int ItemCon = oFBTypeCollection.FBTypes().Rows.Count + 1;

            int[] oOrder = new int[ItemCon + 1];

            oOrder[0] = oFBType.ListOrder;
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
                // The cast throws InvalidCastException for a non-int session value; without the
                // key, the current field value, initially 0, is returned.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
