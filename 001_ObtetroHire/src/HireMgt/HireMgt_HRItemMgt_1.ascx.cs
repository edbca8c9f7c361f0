/*
 * Adds, edits, reorders and deletes HR items in one control, picking the action from the query
 * string. Page_Load fills the order drop-down on first load and loads the record named by
 * UpdateID. It then checks PreDelID, NoDelID, DelID, DNOrdID and UPOrdID in that order. Each of
 * these calls HRItemCollection and redirects to HRItemList.aspx with a message number and the list
 * page stored in Session["P"]. The two buttons copy the form into the shared oHRItem through
 * SetInfo before saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.App_Code;
using Obtetro.Hire.HelperCode;
namespace Obtetro.Hire.HireMgt
{
    /// <summary>
    /// ASP.HireMgt_HRItemMgt_ascx 的摘要说明
    /// </summary>
    public class HireMgt_HRItemMgt_1 : System.Web.UI.UserControl
    {
        #region 页面对象申明区域

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared within one request by GetInfo, SetInfo and the delete helpers; btnUpdate_Click
        /// saves the record that GetInfo loaded during Page_Load.
        /// </summary>
        HRItem oHRItem = new HRItem();
        HRItemCollection oHRItemCollection = new HRItemCollection();

        protected TextBox txtItemName;
        protected RequiredFieldValidator RtxtItemName0;
        protected RegularExpressionValidator EtxtItemName1;
        protected TextBox txtItemIntro;
        protected RegularExpressionValidator EtxtItemIntro1;
        protected TextBox txtMemo;
        protected RegularExpressionValidator EtxtMemo1;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        #endregion

        #region 字段、属性申明
        int IsDel;
        /// <summary>
        /// Filled by GetUserInfoID before the delete branches run; it stays 0 when the session
        /// holds no user ID.
        /// </summary>
        int UserInfoID = 0;
        public int UpdateID;
        #endregion

        #region 生成的代码
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The order list is built only on the first request, so a selection posted back is not
            // reset.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Also runs on postbacks, so oHRItem is already loaded when btnUpdate_Click fires;
            // GetInfo fills the form only on first load.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            UserInfoID = GetUserInfoID();

            #region 预删的特殊处理
            // Every branch below ends the request with Response.Redirect, so at most one of these
            // actions runs, checked in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            #endregion

            #region 删除特殊处理
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            #endregion

            #region 排序的特殊处理
            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // -1 for DNOrdID and 1 for UPOrdID are handed to UpdHRItemOrd; the change to the
                // stored order is made inside that method.
                int ListOrder = -1;
                oHRItemCollection.UpdHRItemOrd(OrdID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrder = 1;
                oHRItemCollection.UpdHRItemOrd(OrdID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            #endregion
        }

        #endregion

        private void GetInfo(int UpdateID)
        {
            oHRItem = oHRItemCollection.HRItem(UpdateID);
            if (!IsPostBack)
            {
                txtItemName.Text = oStringHelper.GetString(oHRItem.ItemName);
                txtItemIntro.Text = oStringHelper.GetString(oHRItem.ItemIntro);
                txtMemo.Text = oStringHelper.GetString(oHRItem.Memo);
                ddlListOrder.ClearSelection();
                // ListItem equality compares both Text and Value, so a stored order of 3 matches
                // only the item whose text and value are both "3".
                int CtrlIndex = ddlListOrder.Items.IndexOf(new ListItem(oHRItem.ListOrder.ToString(),oHRItem.ListOrder.ToString()));
                if (CtrlIndex != -1)
                {
                    ddlListOrder.Items[CtrlIndex].Selected = true;
                }
                else
                {
                    // A stored order outside 0..RowCount has no matching item, so it is added at
                    // the top and selected, and saving keeps it.
                    ddlListOrder.Items.Insert(0, new ListItem(oHRItem.ListOrder.ToString(), oHRItem.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        private void SetInfo()
        {
            oHRItem.ItemName = oStringHelper.PutString(txtItemName.Text);
            oHRItem.ItemIntro = oStringHelper.PutString(txtItemIntro.Text);
            oHRItem.Memo = oStringHelper.PutString(txtMemo.Text);
            // Saving always clears the delete mark, so editing a pre-deleted item restores it.
            oHRItem.IsDel = 0;
            // The value comes from the drop-down, which CtrlBind fills with 0 up to the row count.
            oHRItem.ListOrder = Int32.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                // Add takes the item by ref, so any change it makes to the reference is seen in
                // oHRItem afterwards.
                oHRItemCollection.Add(ref oHRItem);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any exception in SetInfo or the save becomes message 1; the redirect below runs
                // either way.
                oStringHelper.MessageID = 1;
            }
            // This redirect does not pass the stored page number.
            Response.Redirect("HRItemList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                oHRItem.HRItemID = UpdateID;
                oHRItemCollection.Update(oHRItem);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oHRItemCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            // The pre-delete mark stores the marking user's ID in IsDel; DoNoDel sends 0 through
            // the same PreDelete call to clear it.
            oHRItem.HRItemID = PreDelID;
            oHRItem.IsDel = UserInfoID;
            oHRItemCollection.PreDelete(oHRItem);
        }

        private void DoNoDel(int NoDelID)
        {
            oHRItem.HRItemID = NoDelID;
            oHRItem.IsDel = 0;
            oHRItemCollection.PreDelete(oHRItem);
        }

        /// <summary>
        /// Builds order choices from the current item count: with 4 items the array is {0,1,2,3,4},
        /// slot 0 keeping its default 0, which is preselected for new items.
        /// </summary>
        private void CtrlBind()
        {
            // This local collection hides the field of the same name.
            HRItemCollection oHRItemCollection = new HRItemCollection();
            int RowCount = oHRItemCollection.HRItems().Rows.Count;
            int[] ListOrderArray = new int[RowCount + 1];
            for (int i = 1; i <= RowCount; i++)
            {
                ListOrderArray[i] = i;
            }
            ddlListOrder.DataSource = ListOrderArray;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        /// <summary>
        /// Keeps the current value when the session has no entry, so the result is 0 unless a user
        /// ID was stored.
        /// </summary>
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

    }
}
