/*
 * Adds, edits, reorders and deletes cream entries for products, driven mostly by query-string
 * commands in Page_Load. COPSortID is required. DNOrdID and UPOrdID pass -1 or +1 to
 * UpdCOPCreamOrd, DelID and DelIDs delete, and COPItemID adds an entry unless TopCOPCreamChk
 * returns a row; each of these ends in a redirect. Otherwise the order drop-down is filled on
 * first load, and for UpdateID the stored entry is loaded into it. The button handlers fill
 * oCOPCream through SetAddInfo or SetUpdInfo, save it and redirect with a message ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls; 

using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SysCode;
using Obtetro.COProduct.UserCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPCreamMgt_1 : System.Web.UI.UserControl
    {
        protected Label lblCOPItemID;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared across methods: GetInfo, SetAddInfo and SetUpdInfo fill it, and the handlers save
        /// it and read its COPSortID for the redirect.
        /// </summary>
        COPCream oCOPCream = new COPCream();
        COPCreamCollection oCOPCreamCollection = new COPCreamCollection();
        COPItem oCOPItem = new COPItem();
        COPItemCollection oCOPItemCollection = new COPItemCollection();

        /// <summary>
        /// These fields are set anew on each request and do not survive between postbacks. That is
        /// why Page_Load re-reads UpdateID every time.
        /// </summary>
        int COPItemID;
        int COPSortID;
        string SortPath;
        int UpdateID;

        int UserInfoID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["COPSortID"] != null)
            {
                COPSortID = int.Parse(Request.QueryString["COPSortID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Each order command redirects to COPCreamList.aspx, which ends the request, so at
            // most one command runs per request.
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int DNOrdOp = -1;
                oCOPCreamCollection.UpdCOPCreamOrd(DNOrdID, DNOrdOp);

                oStringHelper.MessageID = 52;
                Response.Redirect("COPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int UPOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UPOrdOp = 1;
                oCOPCreamCollection.UpdCOPCreamOrd(UPOrdID, UPOrdOp);

                oStringHelper.MessageID = 52;
                Response.Redirect("COPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }


            // CtrlBind must run before GetInfo, because GetInfo looks up the stored order among
            // the drop-down items.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // Parsed on postbacks too, so btnUpdate_Click, which runs after Page_Load, still sees
            // UpdateID and the COPItemID that GetInfo sets.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);

                btnSend.Visible = false;
                btnUpdate.Visible = true;

                GetInfo(UpdateID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                // The entry is read before it is deleted, so its COPSortID is still available for
                // the redirect.
                oCOPCream = oCOPCreamCollection.COPCream(DelID);

                DoDel(DelID);

                oStringHelper.MessageID = 58;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPCream.COPSortID);
            }
            if (Request.QueryString["DelIDs"] != null)
            {
                string DelIDs = Request.QueryString["DelIDs"];
                // Drops the trailing separator before splitting. Example: "4,9," becomes "4,9" and
                // deletes 4, then 9. Every part must parse as an int.
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);

                string[] ArrayDelID = DelIDs.Split(',');

                for (int i = 0; i < ArrayDelID.Length; i++)
                {
                    int DelID = int.Parse(ArrayDelID[i]);
                    DoDel(DelID);
                }

                oStringHelper.MessageID = 58;

                Response.Redirect("COPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }
            if (Request.QueryString["COPItemID"] != null)
            {
                COPItemID = int.Parse(Request.QueryString["COPItemID"]);

                // If the check returns any row, the user is redirected with message 401 and the
                // COPSortID of the first row, and no entry is added.
                DataTable dtTopCOPCream = oCOPCreamCollection.TopCOPCreamChk(COPItemID);
                if (dtTopCOPCream.Rows.Count > 0)
                {
                    oStringHelper.MessageID = 401;
                    Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + dtTopCOPCream.Rows[0]["COPSortID"]);
                }

                // Reached only when the check returned no rows, because the redirect above ends
                // the request.
                DoCOPCreamAdd(COPItemID);

            }

        }

        private void GetInfo(int UpdateID) {
            oCOPCream = oCOPCreamCollection.COPCream(UpdateID);

            COPItemID = oCOPCream.COPItemID;
            
            // On postback the drop-down keeps the user's choice, so the stored order is selected
            // only on the first load.
            if (!IsPostBack)
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
                lblCOPItemID.Text = oCOPItem.PDName;

                ddlListOrder.ClearSelection();
                int ListIndex = ddlListOrder.Items.IndexOf(new ListItem(oCOPCream.ListOrder.ToString(), oCOPCream.ListOrder.ToString()));
                // A stored order missing from the generated items is inserted at the top and
                // selected. Example: order 12 with items 0 to 5 gives a new first item "12".
                if (ListIndex!=-1) {
                    ddlListOrder.Items[ListIndex].Selected = true;
                } else {
                    ddlListOrder.Items.Insert(0, new ListItem(oCOPCream.ListOrder.ToString(), oCOPCream.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
                              
            }

        }

        /// <summary>
        /// Copies the sort ID and path from the product, so the entry is filed under the product's
        /// own sort. A new entry always gets ListOrder 0.
        /// </summary>
        private void SetAddInfo() {
            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
            }
            catch
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPItem.COPSortID);
            }

            oCOPCream.COPItemID = COPItemID;
            oCOPCream.COPSortID = oCOPItem.COPSortID;

            oCOPCream.SortPath = oCOPItem.SortPath;
            oCOPCream.ListOrder = 0;
        }

        private void SetUpdInfo()
        {
            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
            }
            catch
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPItem.COPSortID);

            }

            oCOPCream.COPItemID = COPItemID;
            oCOPCream.COPSortID = oCOPItem.COPSortID;

            oCOPCream.SortPath = oCOPItem.SortPath;
            // Unlike SetAddInfo, the order comes from the value selected in the drop-down.
            oCOPCream.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            
            

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // Any failure in SetAddInfo or Add is reported as message 1, and the redirect runs
                // in both cases.
                oCOPCreamCollection.Add(ref oCOPCream);

                oStringHelper.MessageID = 403;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPCream.COPSortID);

        }
        /// <summary>
        /// Same add steps as btnSend_Click, started from the COPItemID query command in Page_Load.
        /// </summary>
        private void DoCOPCreamAdd(int COPItemID)
        {
            try
            {
                SetAddInfo();
                oCOPCreamCollection.Add(ref oCOPCream);

                oStringHelper.MessageID = 403;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPCream.COPSortID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {

            try
            {
                SetUpdInfo();

                // SetUpdInfo does not set the key, so the ID from the query string is applied
                // before Update.
                oCOPCream.COPCreamID = UpdateID;

                oCOPCreamCollection.Update(oCOPCream);

                oStringHelper.MessageID = 52;

            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("COPCreamList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + oCOPCream.COPSortID);

        }
        private void DoDel(int DelID)
        {
            oCOPCreamCollection.Delete(DelID);
        }

        private void CtrlBind()
        {
            COPCreamCollection oCOPCreamCollection = new  COPCreamCollection();
            // One more slot than the current entry count. Example: 3 entries give recordCount 4
            // and the array {0,1,2,3,4}. Index 0 keeps its default 0, so the items run from 0 to
            // 4.
            int recordCount = oCOPCreamCollection.COPCreams().Rows.Count + 1;

            int[] iCount = new int[recordCount + 1];
            for (int i = 1; i <= recordCount; i++)
            {
                iCount[i] = i;

            }
            ddlListOrder.DataSource = iCount;
            ddlListOrder.DataBind();

            // Preselects the first item, "0".
            ddlListOrder.Items[0].Selected = true;
        }
    }

}
