/*
 * Adds, edits, reorders and deletes the HR types under one HR item, which the query string must
 * name with HRItemID. Page_Load shows the parent item's name, or redirects with message 4 when
 * HRItemID is absent. It then fills the order drop-down on first load and loads the type named by
 * UpdateID. Next it checks PreDelID, NoDelID, DelID, DNOrdID and UPOrdID in that order. Every
 * action goes through HRTypeCollection and returns to HRTypeList.aspx with a message number and
 * the HRItemID, and most also pass the page stored in Session["P"].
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
    /// ASP.HireMgt_HRTypeMgt_ascx 的摘要说明
    /// </summary>
    public class HireMgt_HRTypeMgt_1 : System.Web.UI.UserControl
    {
        #region 页面对象申明区域

        public StringHelper oStringHelper = new StringHelper();
        HRType oHRType = new HRType();
        /// <summary>
        /// Shared within one request by GetInfo, SetInfo and the delete helpers, so the update
        /// button saves the record loaded in Page_Load.
        /// </summary>
        HRTypeCollection oHRTypeCollection = new HRTypeCollection();

        protected Label lblHRItemID;
        protected TextBox txtTypeName;
        protected RequiredFieldValidator RtxtTypeName0;
        protected RegularExpressionValidator EtxtTypeName1;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        #endregion

        #region 字段、属性申明
        /// <summary>
        /// Read from the query string on every request; SetInfo writes it into each saved type, and
        /// every redirect carries it back.
        /// </summary>
        int HRItemID;
        int IsDel;
        /// <summary>
        /// Filled from the session before the delete branches run; it stays 0 when no user ID is
        /// stored.
        /// </summary>
        int UserInfoID = 0;
        public int UpdateID;
        #endregion

        #region 生成的代码
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // HRItemID is required, because Response.Redirect ends the request and nothing below
            // runs without it.
            if (Request.QueryString["HRItemID"] != null)
            {
                HRItemID = int.Parse(Request.QueryString["HRItemID"]);
                HRItem oHRItem = new HRItem();
                HRItemCollection oHRItemCollection = new HRItemCollection();
                oHRItem=oHRItemCollection.HRItem(HRItemID);
                lblHRItemID.Text = oHRItem.ItemName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (!IsPostBack)
            {
                // Built only on first load, so a selection posted back is kept.
                CtrlBind();
            }

            // Also runs on postbacks, so btnUpdate_Click updates the record loaded here; GetInfo
            // fills the form only on first load.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            UserInfoID = GetUserInfoID();

            #region 预删的特殊处理
            // Each branch below ends the request with a redirect, so at most one action runs,
            // checked in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
            }
            #endregion

            #region 删除特殊处理
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
            }
            #endregion

            #region 排序的特殊处理
            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // -1 for DNOrdID and 1 for UPOrdID are passed to UpdHRTypeOrd, which decides how
                // the stored order changes.
                int ListOrder = -1;
                oHRTypeCollection.UpdHRTypeOrd(OrdID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrder = 1;
                oHRTypeCollection.UpdHRTypeOrd(OrdID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
            }
            #endregion
        }

        #endregion

        private void GetInfo(int UpdateID)
        {
            oHRType = oHRTypeCollection.HRType(UpdateID);
            if (!IsPostBack)
            {
                txtTypeName.Text = oStringHelper.GetString(oHRType.TypeName);
                ddlListOrder.ClearSelection();
                // ListItem equality compares Text and Value, so a stored order of 2 matches only
                // the item "2"/"2".
                int CtrlIndex = ddlListOrder.Items.IndexOf(new ListItem(oHRType.ListOrder.ToString(), oHRType.ListOrder.ToString()));
                if (CtrlIndex != -1)
                {
                    ddlListOrder.Items[CtrlIndex].Selected = true;
                }
                else
                {
                    // An order outside the listed range is added at the top and selected, so
                    // saving keeps it.
                    ddlListOrder.Items.Insert(0, new ListItem(oHRType.ListOrder.ToString(), oHRType.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        private void SetInfo()
        {
            // Binds the saved type to the parent item from the query string, for new and edited
            // types alike.
            oHRType.HRItemID = HRItemID;
            oHRType.TypeName = oStringHelper.PutString(txtTypeName.Text);
            // Saving always clears the delete mark, so editing a pre-deleted type restores it.
            oHRType.IsDel = 0;
            // The value comes from the drop-down that CtrlBind fills with 0 up to the type count.
            oHRType.ListOrder = Int32.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                // Add takes the type by ref, so any change it makes to the reference shows in
                // oHRType afterwards.
                oHRTypeCollection.Add(ref oHRType);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any exception in SetInfo or the save becomes message 1; the redirect below runs
                // either way.
                oStringHelper.MessageID = 1;
            }
            // This redirect passes the HRItemID but not the stored page number.
            Response.Redirect("HRTypeList.aspx?MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetInfo();
                oHRType.HRTypeID = UpdateID;
                oHRTypeCollection.Update(oHRType);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRTypeList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&HRItemID=" + HRItemID);
        }

        private void DoDel(int DelID)
        {
            oHRTypeCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            oHRType.HRTypeID = PreDelID;
            // The pre-delete mark stores the marking user's ID in IsDel; DoNoDel sends 0 through
            // the same PreDelete call to clear it.
            oHRType.IsDel = UserInfoID;
            oHRTypeCollection.PreDelete(oHRType);
        }

        private void DoNoDel(int NoDelID)
        {
            oHRType.HRTypeID = NoDelID;
            oHRType.IsDel = 0;
            oHRTypeCollection.PreDelete(oHRType);
        }

        /// <summary>
        /// Counts only the types under the current HRItemID: with 2 types the array is {0,1,2},
        /// slot 0 keeping its default 0, which is preselected.
        /// </summary>
        private void CtrlBind()
        {
            // This local collection hides the field of the same name.
            HRTypeCollection oHRTypeCollection = new HRTypeCollection();
            int RowCount = oHRTypeCollection.ListHRTypeByItemMgt(HRItemID).Rows.Count;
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
