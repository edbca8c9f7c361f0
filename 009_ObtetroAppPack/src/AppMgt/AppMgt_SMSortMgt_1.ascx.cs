/*
 * Manages the sort entries of one SM item. It adds an entry, edits one, flags or unflags an entry
 * and its descendants as deleted, deletes an entry with its descendants, and moves an entry up or
 * down, each chosen by query string parameters. Page_Load first resolves the parent entry and the
 * required SMItemID, then either prepares the form or runs one action and redirects to
 * SMSortList.aspx with a message ID. Entries form a tree through SortPath, a comma-separated chain
 * of IDs that btnSend_Click builds after insertion and that the child operations use to reach
 * descendants. oSMSort is scratch state shared by every step.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.AppMgt
{
    public partial class AppMgt_SMSortMgt_1 : System.Web.UI.UserControl
    {

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Entity reused for loading, form filling, saving and the delete flag calls; each step
        /// overwrites the fields it needs.
        /// </summary>
        private SMSort oSMSort = new SMSort();
        SMSortCollection oSMSortCollection = new SMSortCollection();

        /// <summary>
        /// Taken from SMSortID in the query string, or 0 when absent, which marks a top-level
        /// entry.
        /// </summary>
        private int ParentID;
        private string SortPath;
        private int SMItemID;
        private int IsDel;
        public int UpdateID;
        /// <summary>
        /// SortPath of the parent entry; it stays null for top-level entries, where btnSend_Click
        /// builds the path from scratch.
        /// </summary>
        private string ParentPath;
        /// <summary>
        /// Filled from the session by GetUserInfoID before any flag action runs; it stays 0 when
        /// the session has no user.
        /// </summary>
        private int UserInfoID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The parent is looked up on every request, postbacks included, so ParentPath is set
            // when btnSend_Click runs.
            if (Request.QueryString["SMSortID"] != null)
            {
                ParentID = int.Parse(Request.QueryString["SMSortID"]);
                oSMSort = oSMSortCollection.SMSort(ParentID);
                lblParentID.Text = oSMSort.SortName;
                ParentPath = oSMSort.SortPath;
            }
            else
            {
                ParentID = 0;
                lblParentID.Text = "无";
            }
            if (Request.QueryString["SMItemID"] != null)
            {
                SMItemID = int.Parse(Request.QueryString["SMItemID"]);
                Obtetro.AppPack.App_Code.SMItem oItem = new Obtetro.AppPack.App_Code.SMItem();
                Obtetro.AppPack.App_Code.SMItemCollection oItemCollection = new Obtetro.AppPack.App_Code.SMItemCollection();
                oItem = oItemCollection.SMItem(SMItemID);
                lblSMItemID.Text = oItem.ItemName;
            }
            else
            {
                // Response.Redirect ends the request, so nothing below runs without an item ID.
                oStringHelper.MessageID = 4;
                Response.Redirect("/AppPack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // In edit mode the add button is swapped for the update button. GetInfo runs on
            // postbacks too, so oSMSort holds the stored entry's other fields (ParentID, SMItemID,
            // SortPath, IsDel) when btnUpdate_Click saves it.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            // CtrlBind runs after GetInfo so that oSMSort.ListOrder already holds the edited
            // entry's order when the first dropdown slot is built.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // UserInfoID must be set before DoPreDel, which stamps it into IsDel.
            UserInfoID = GetUserInfoID();
            // Each action parameter below ends with a redirect that stops the request, so at most
            // one action runs per request, taken in this order.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
            }

            // DNOrdID passes -1 and UPOrdID passes +1 to UpdSMSortOrd as the change in order.
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int OrdAdd = -1;
                oSMSortCollection.UpdSMSortOrd(DOrdID, OrdAdd);
                oStringHelper.MessageID = 52;
                Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int DOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int OrdAdd = 1;
                oSMSortCollection.UpdSMSortOrd(DOrdID, OrdAdd);
                oStringHelper.MessageID = 52;
                Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
            }
        }

        /// <summary>
        /// 表单赋初值
        /// </summary>
        /// <param name="UpdateID"></param>
        private void GetInfo(int UpdateID)
        {
            oSMSort = oSMSortCollection.SMSort(UpdateID);
            // Controls are written only on the first request, so values the user posts back are
            // not overwritten before btnUpdate_Click reads them.
            if (!IsPostBack)
            {
                txtSortName.Text = oStringHelper.GetString(oSMSort.SortName);
              
                txtLinkUrl.Text = oStringHelper.GetString(oSMSort.LinkUrl);
                rblTargetMode.ClearSelection();
                // Selects the radio item whose value equals the stored TargetMode as text; if none
                // matches, nothing stays selected.
                for (int i = 0; i < rblTargetMode.Items.Count; i++)
                {
                    if (rblTargetMode.Items[i].Value == oSMSort.TargetMode.ToString())
                    {
                        rblTargetMode.Items[i].Selected = true;
                        break;
                    }
                }
                ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == oSMSort.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            oSMSort.SortName = oStringHelper.PutString(txtSortName.Text);
            oSMSort.ParentID = ParentID;
            // The new ID is only known after Add, so the path starts empty and btnSend_Click sets
            // the real one next.
            oSMSort.SortPath = "";
            oSMSort.SMItemID = SMItemID;
            oSMSort.LinkUrl = oStringHelper.PutString(txtLinkUrl.Text);
            oSMSort.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            oSMSort.IsDel = 0;
            oSMSort.ListOrder = 0;
        }

        private void SetUpdInfo()
        {
            oSMSort.SortName = oStringHelper.PutString(txtSortName.Text);
            oSMSort.LinkUrl = oStringHelper.PutString(txtLinkUrl.Text);
            oSMSort.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            oSMSort.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // The path below is built from oSMSort.SMSortID after Add, so it relies on Add
                // filling in the new ID through the ref parameter.
                oSMSortCollection.Add(ref oSMSort);
                string MyPath = "";
                // A top-level entry with new ID 12 gets "0,12,". Under a parent whose path is
                // "0,12,", a new entry 15 gets "0,12,15,". Every path starts with 0 and ends with
                // a comma.
                if (oSMSort.ParentID == 0)
                {
                    MyPath = "0," + oSMSort.SMSortID + ",";
                }
                else
                {
                    MyPath = ParentPath + oSMSort.SMSortID + ",";
                }
                oSMSortCollection.UpdSMSortPath(oSMSort.SMSortID, MyPath);
                oStringHelper.MessageID = 51;
               
            }
            catch
            {
                // Any failure in the add or the path update yields message 1; the redirect runs
                // either way.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                oSMSort.SMSortID = UpdateID;
                oSMSortCollection.UpdSMSortMgt(this.oSMSort);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SMSortList.aspx?MessageId=" + oStringHelper.MessageID + "&SMItemID=" + SMItemID);
        }

        private void DoDel(int DelID)
        {
            // Deletion works by path, so the entry is loaded first and its SortPath is passed in
            // full to DelSMSortChild.
            oSMSort = oSMSortCollection.SMSort(DelID);
            oSMSortCollection.DelSMSortChild(oSMSort.SortPath);
        }

        private void DoPreDel(int PreDelID)
        {
            // Flags the entry itself with IsDel set to the current user ID, then reloads it to
            // read its SortPath and passes that path with the same ID to flag its descendants.
            oSMSort.SMSortID = PreDelID;
            oSMSort.IsDel = UserInfoID;
            oSMSortCollection.PreDelete(oSMSort);
            oSMSort = oSMSortCollection.SMSort(PreDelID);
            string strSortPath = oSMSort.SortPath;
            oSMSortCollection.PreDeleteSortChild(strSortPath, UserInfoID);
        }


        private void DoNoDel(int NoDelID)
        {
            // Mirrors DoPreDel with 0, clearing the flag on the entry and on every entry reached
            // through its path.
            oSMSort.SMSortID = NoDelID;
            oSMSort.IsDel = 0;
            oSMSortCollection.PreDelete(oSMSort);
            oSMSort = oSMSortCollection.SMSort(NoDelID);
            string strSortPath = oSMSort.SortPath;
            oSMSortCollection.PreDeleteSortChild(strSortPath,0);
        }

        private void CtrlBind()
        {
            SMSortCollection SMSortCollection = new SMSortCollection();
            // With 3 sort rows for the item, j is 4 and OrdInt is {ListOrder, 1, 2, 3, 4}. Slot 0
            // holds whatever ListOrder oSMSort has at this point and is preselected; slots 1 to j
            // offer one place more than there are rows.
            int j = SMSortCollection.ListSMSortByItemMgt(SMItemID).Rows.Count + 1;
            int[] OrdInt = new int[j + 1];
            OrdInt[0] = oSMSort.ListOrder;
            for (int i = 1; i <= j; i++)
            {
                OrdInt[i] = i;
            }

            ddlListOrder.DataSource = OrdInt;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        {
            // Keeps the current value, 0 at start, when the session has no UserInfoID; the cast
            // requires the stored value to be an int.
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
