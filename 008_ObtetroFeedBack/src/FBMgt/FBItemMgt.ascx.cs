/*
 * Adds, edits, reorders and deletes feedback items from one user control, choosing the action from
 * a query-string key or a button click. On first load CtrlBind fills the order dropdown and the
 * object checkbox list, and only afterwards does GetInfo, when UpdateID is present, load the
 * stored item and select its values in those controls. The shared oFBItem field carries data
 * between steps: GetInfo loads it, SetInfo overwrites it from the form, and the button handlers or
 * delete helpers pass it to FBItemCollection. Each query-string action and each handler ends with
 * a redirect to FBItemList.aspx carrying a MessageId, so at most one action runs per request.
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
	public class FBMgt_FBItemMgt_1 : System.Web.UI.UserControl
	{
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Shared across the request: GetInfo replaces it with the stored item, and SetInfo and the
        /// delete helpers set fields on it before it goes to FBItemCollection.
        /// </summary>
        private FBItem oFBItem = new FBItem();
        private FBItemCollection oFBItemCollection = new FBItemCollection();

        /// <summary>
        /// Stays 0 unless the session holds UserInfoID.
        /// </summary>
        private int UserInfoID = 0;
        private int IsDel;

        /// <summary>
        /// Set from the query string on every request, postbacks included, so btnUpdate_Click,
        /// which runs after Page_Load, knows which row to update.
        /// </summary>
        public int UpdateID;
        public DataTable dtFBObject = new DataTable();

        protected TextBox txtItemName;
        protected RequiredFieldValidator RtxtItemName0;
        protected RegularExpressionValidator EtxtItemName1;
        protected TextBox txtItemInfo;
        protected RegularExpressionValidator EtxtItemInfo1;
        protected RadioButtonList rblStatus;
        protected CheckBoxList cblFBObject;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

		protected void Page_Load(object sender, EventArgs e)
		{
            // Binding only on first load keeps the choices that view state restores on postback
            // from being reset.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            if (Request.QueryString["UpdateID"] != null)
            {
                // The value must be an integer or int.Parse throws; GetInfo runs on postbacks too,
                // so oFBItem is reloaded before btnUpdate_Click reuses it.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                GetInfo(UpdateID);
            }

            // Must come before the delete branches, because DoPreDel stores this value in IsDel.
            UserInfoID = GetUserInfoID();

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);

                DoPreDel(PreDelID);

                oStringHelper.MessageID = 53;
                // Response.Redirect ends the request here, so later query keys are not handled; a
                // null Session["P"] concatenates as an empty string.
                Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);

                DoNoDel(NoDelID);

                oStringHelper.MessageID = 56;
                Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);

                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int PreOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // The only difference between the two reorder branches is this value: -1 for
                // DNOrdID and 1 for UPOrdID.
                int Ord = -1;
                oFBItemCollection.UpdFBItemOrd(PreOrdID, Ord);

                oStringHelper.MessageID = 52;
                Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int PreOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Ord = 1;
                oFBItemCollection.UpdFBItemOrd(PreOrdID, Ord);

                oStringHelper.MessageID = 52;
                Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
		}

        private void GetInfo(int UpdateID)
        {
            oFBItem = oFBItemCollection.FBItem(UpdateID);

            if (!IsPostBack)
            {
                txtItemName.Text = oStringHelper.GetString(oFBItem.ItemName);
                txtItemInfo.Text = oStringHelper.GetString(oFBItem.ItemInfo);

                rblStatus.ClearSelection();
                // Selects the first radio item whose value equals the status text, e.g. status 1
                // matches value "1"; break stops after one match.
                for (int i = 0; i < rblStatus.Items.Count; i++)
                {
                    if (rblStatus.Items[i].Value == oFBItem.Status.ToString())
                    {
                        rblStatus.Items[i].Selected = true;

                        break;
                    }
                }

                // Clearing first matters because a DropDownList throws when more than one item is
                // selected, and CtrlBind already selected item 0.
                ddlListOrder.ClearSelection();
                // ListItem equality compares text and value, so with ListOrder 3 the item
                // ("3","3") bound by CtrlBind is found; an order not in the list is inserted at
                // the top and selected instead.
                int iOrd = ddlListOrder.Items.IndexOf(new ListItem(oFBItem.ListOrder.ToString(), oFBItem.ListOrder.ToString()));
                if (iOrd != -1)
                {
                    ddlListOrder.Items[iOrd].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oFBItem.ListOrder.ToString(), oFBItem.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                cblFBObject.ClearSelection();
                for (int j = 0; j < cblFBObject.Items.Count; j++)
                {
                    // FBObject holds comma-separated IDs, e.g. "3,7" checks the boxes whose values
                    // are 3 and 7; IDs with no matching box are ignored.
                    string[] FBObjectArr = oFBItem.FBObject.Split(',');
                    for (int k = 0; k < FBObjectArr.Length; k++)
                    {
                        if (cblFBObject.Items[j].Value == FBObjectArr[k])
                        {
                            cblFBObject.Items[j].Selected = true;
                        }
                    }
                }
            }
        }

        private void SetInfo()
        {
            oFBItem.ItemName = oStringHelper.PutString(txtItemName.Text);

            oFBItem.ItemInfo = oStringHelper.PutString(txtItemInfo.Text);

            // SelectedItem is null when no option is chosen, which throws here; the button
            // handlers catch that and report MessageID 1.
            oFBItem.Status = byte.Parse(rblStatus.SelectedItem.Value);

            oFBItem.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);

            oFBItem.IsDel = 0;

            // Builds a comma-terminated list, e.g. boxes 3 and 7 give "3,7,", which
            // getCheckBoxListString then converts before it is stored on the item.
            string FBObject = "";
            for (int i = 0; i < cblFBObject.Items.Count; i++)
            {
                if (cblFBObject.Items[i].Selected == true)
                {
                    FBObject = FBObject + cblFBObject.Items[i].Value + ",";
                }
            }
            oFBItem.FBObject = oStringHelper.getCheckBoxListString(FBObject);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();

                // Add takes the item by ref, so it may replace oFBItem; the redirect below carries
                // no P value, unlike the update path.
                oFBItemCollection.Add(ref oFBItem);

                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1; 
            }

            // Sits outside the try so that both success and failure reach the list page with their
            // MessageID.
            Response.Redirect("FBItemList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // UpdateID was read from the query string in Page_Load, which runs before this
                // handler.
                oFBItem.FBItemID = UpdateID;
                oFBItemCollection.Update(oFBItem);

                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1; 
            }

            Response.Redirect("FBItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oFBItemCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            oFBItem.FBItemID = PreDelID;
            // The current user's ID goes into IsDel; with no session value it is 0, the same value
            // DoNoDel sends through the same PreDelete call.
            oFBItem.IsDel = UserInfoID;
            oFBItemCollection.PreDelete(oFBItem);
        }

        private void DoNoDel(int NoDelID)
        {
            oFBItem.FBItemID = NoDelID;
            oFBItem.IsDel = 0;
            oFBItemCollection.PreDelete(oFBItem);
        }

        private void CtrlBind()
        {
            FBItemCollection bFBItemCollection = new FBItemCollection();
            // One more than the current row count leaves room for a new item, e.g. 4 rows give
            // MaxOrd 5 and the array {ListOrder, 1, 2, 3, 4, 5}.
            int MaxOrd = bFBItemCollection.FBItems().Rows.Count + 1;

            int[] nOrd = new int[MaxOrd + 1];
            // Slot 0 holds the newly constructed item's ListOrder, because CtrlBind runs before
            // GetInfo, and it is the default selection for a new item.
            nOrd[0] = oFBItem.ListOrder;
            for (int i = 1; i <= MaxOrd; i++)
            {
                nOrd[i] = i;
            }

            ddlListOrder.DataSource = nOrd;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

            FBObjectCollection bFBObjectCollection = new FBObjectCollection();
            dtFBObject = bFBObjectCollection.ListFBObjectOrd();
            cblFBObject.DataSource = dtFBObject;
            cblFBObject.DataTextField = "ObjectName";
            // Item values are FBObjectID, which GetInfo and SetInfo match against the
            // comma-separated FBObject string.
            cblFBObject.DataValueField = "FBObjectID";
            cblFBObject.DataBind();
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The session value must be a boxed int; the cast throws on any other type.
                UserInfoID = (int)Session["UserInfoID"];
            }

            return UserInfoID;
        }
	}
}
