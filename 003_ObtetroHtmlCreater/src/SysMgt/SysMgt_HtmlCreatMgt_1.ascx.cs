/*
 * Edits generation entries. The same control adds a new entry, edits the one named by UpdateID,
 * and runs delete, soft-delete, restore and reorder actions passed in the query string. Page_Load
 * fills the drop-downs on first load, selects the item, loads the record in edit mode and reads
 * the user from session. It then runs at most one query action and redirects to HtmlCreatList.aspx
 * with a MessageId and the saved page number Session["P"]. Button handlers run after Page_Load, so
 * UpdateID and the loaded record are ready when btnUpdate_Click fires.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.HelperCode;
using Obtetro.HtmlCreater.App_Code;
using Obtetro.HtmlCreater.SysCode;
using HtmlCreat = Obtetro.AppPack.SysCode.HtmlCreat;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.HtmlCreater.SysMgt
{
    public class SysMgt_HtmlCreatMgt_1 : UserControl
    {
        protected TextBox txtPageName;
        protected RequiredFieldValidator RtxtPageName0;
        protected TextBox txtBasePage;
        protected RequiredFieldValidator RtxtBasePage0;
        protected TextBox txtPageParam;
        protected RadioButtonList rblPageMode;
        protected TextBox txtTtlConSql;
        protected TextBox txtPageRule;
        protected TextBox txtLookFor;
        protected TextBox txtSendTo;
        protected DropDownList ddlWebItemID;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared by Page_Load, GetInfo, the two Set methods and the handlers. In edit mode GetInfo
        /// replaces it with the stored record, so fields the form does not set keep their stored
        /// values.
        /// </summary>
        HtmlCreat oHtmlCreat = new HtmlCreat();
        HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
        int LastID = 0;
        DateTime LastTime;
        int IsDel = 0;
        public int UpdateID = 0;
        private int WebItemID = 0;
        int UserInfoID = 0;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the lists only on the first request relies on view state to keep their items
            // and selections across postbacks; rebinding here would reset the user's choice.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Preselects the item passed in the query. This must follow CtrlBind, which leaves
            // "系统" (0) selected. In edit mode GetInfo later overrides it with the record's own
            // item.
            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
                if (!IsPostBack)
                {
                    ddlWebItemID.ClearSelection();
                    for (int i = 0; i < ddlWebItemID.Items.Count; i++)
                    {
                        if (ddlWebItemID.Items[i].Value == WebItemID.ToString())
                        {
                            ddlWebItemID.Items[i].Selected = true;
                            break;
                        }
                    }
                }
            }
            // Edit mode swaps the add button for the update button.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // This must run before DoPreDel, which stores this ID in IsDel. Without a session user
            // the ID is 0, the same value DoNoDel writes to restore an entry.
            UserInfoID = GetUserInfoID();
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Each action ends with a redirect that stops the request, so only the first
                // matching parameter runs. The order is PreDelID, NoDelID, DelID, DNOrdID, then
                // UPOrdID.
                Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID+"&WebItemID="+WebItemID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            // DNOrdID passes -1 and UPOrdID passes 1 as ListOrder; what that offset does is
            // decided by UpdHtmlCreatOrd.
            if (Request.QueryString["DNOrdID"] != null)
            {
                int HtmlCreatID = int.Parse(Request.QueryString["DNOrdID"]);
                int ListOrder = -1;
                oHtmlCreatCollection.UpdHtmlCreatOrd(HtmlCreatID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int HtmlCreatID = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrder = 1;
                oHtmlCreatCollection.UpdHtmlCreatOrd(HtmlCreatID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
        }
        /// <summary>
        /// The record is reloaded on every request, but the form is filled only on the first. On
        /// postback the typed values survive, so saving does not overwrite the user's edits with
        /// stored ones.
        /// </summary>
        private void GetInfo(int UpdateID)
        {
            oHtmlCreat = oHtmlCreatCollection.HtmlCreat(UpdateID);
            if (!IsPostBack)
            {
                txtPageName.Text = oStringHelper.GetString(oHtmlCreat.PageName);
                txtBasePage.Text = oStringHelper.GetString(oHtmlCreat.BasePage);
                txtPageParam.Text = oStringHelper.GetString(oHtmlCreat.PageParam);
                rblPageMode.ClearSelection();
                for (int i = 0; i < rblPageMode.Items.Count; i++)
                {
                    if (rblPageMode.Items[i].Value == oHtmlCreat.PageMode.ToString())
                    {
                        rblPageMode.Items[i].Selected = true;
                        break;
                    }
                }

                txtTtlConSql.Text = oStringHelper.GetString(oHtmlCreat.TtlConSql);
                txtPageRule.Text = oStringHelper.GetString(oHtmlCreat.PageRule);
                ddlWebItemID.ClearSelection();
                for (int i = 0; i < ddlWebItemID.Items.Count; i++)
                {
                    if (ddlWebItemID.Items[i].Value == oHtmlCreat.WebItemID.ToString())
                    {
                        ddlWebItemID.Items[i].Selected = true;
                        break;
                    }
                }
                ddlListOrder.ClearSelection();
                // ListItem equality compares both text and value, so this finds the option
                // matching the stored order. If the stored order is not offered, for example 7
                // when the options run 0 to 3, it is inserted at the top and selected so the value
                // survives a save.
                int iCount=ddlListOrder.Items.IndexOf(new ListItem(oHtmlCreat.ListOrder.ToString(),oHtmlCreat.ListOrder.ToString()));
                if (iCount!=-1)
                {
                    ddlListOrder.Items[iCount].Selected=true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oHtmlCreat.ListOrder.ToString(), oHtmlCreat.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                // Unlike the fields above, these two take the raw values without GetString.
                txtLookFor.Text = oHtmlCreat.LookFor;
                txtSendTo.Text = oHtmlCreat.SendTo;
            }
        }

        /// <summary>
        /// New entries start with LastID 0, LastTime 1900-1-1 and IsDel 0. SetUddInfo leaves these
        /// out, so an edit keeps the stored values.
        /// </summary>
        private void SetAddInfo()
        {
            oHtmlCreat.PageName = txtPageName.Text;
            oHtmlCreat.BasePage = txtBasePage.Text;
            oHtmlCreat.PageParam = txtPageParam.Text;
            // Throws when no page mode is selected; btnSend_Click's catch then reports MessageId
            // 1.
            oHtmlCreat.PageMode = byte.Parse(rblPageMode.SelectedItem.Value);
            oHtmlCreat.TtlConSql = txtTtlConSql.Text;
            oHtmlCreat.PageRule  = txtPageRule.Text;
            oHtmlCreat.LastID    = 0;
            oHtmlCreat.LastTime  = DateTime.Parse("1900-1-1");
            oHtmlCreat.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
            oHtmlCreat.IsDel     = 0;
            oHtmlCreat.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oHtmlCreat.LookFor   = txtLookFor.Text;
            oHtmlCreat.SendTo    = txtSendTo.Text;
        }

        private void SetUddInfo()
        {
            oHtmlCreat.PageName = txtPageName.Text;
            oHtmlCreat.BasePage = txtBasePage.Text;
            oHtmlCreat.PageParam = txtPageParam.Text;
            oHtmlCreat.PageMode = byte.Parse(rblPageMode.SelectedItem.Value);
            oHtmlCreat.TtlConSql = txtTtlConSql.Text;
            oHtmlCreat.PageRule = txtPageRule.Text;
            oHtmlCreat.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
            oHtmlCreat.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oHtmlCreat.LookFor = txtLookFor.Text;
            oHtmlCreat.SendTo = txtSendTo.Text;
        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // Add takes the object by ref, so the redirect reads WebItemID from whatever
                // object it holds afterwards.
                oHtmlCreatCollection.Add(ref oHtmlCreat);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any failure while building or saving becomes MessageId 1. The redirect still
                // runs because it sits outside the try.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HtmlCreatList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + oHtmlCreat.WebItemID);
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUddInfo();
                // UpdateID was parsed from the query string in Page_Load, which runs before this
                // handler.
                oHtmlCreat.HtmlCreatID = UpdateID;
                oHtmlCreatCollection.UpdHtmlCreatMgt(oHtmlCreat);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HtmlCreatList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&WebItemID=" + oHtmlCreat.WebItemID);
        }
        private void DoDel(int DelID)
        {
            oHtmlCreatCollection.Delete(DelID);
        }
        /// <summary>
        /// Soft delete: IsDel holds the deleting user's ID rather than a flag. DoNoDel writes 0
        /// back through the same PreDelete call to restore the entry.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {
            oHtmlCreat.HtmlCreatID = PreDelID;
            oHtmlCreat.IsDel = UserInfoID;
            oHtmlCreatCollection.PreDelete(oHtmlCreat);
        }
        private void DoNoDel(int NoDelID)
        {
            oHtmlCreat.HtmlCreatID = NoDelID;
            oHtmlCreat.IsDel = 0;
            oHtmlCreatCollection.PreDelete(oHtmlCreat);
        }
        /// <summary>
        /// Binds the web item list with a leading "系统" entry (value 0) selected. It also offers
        /// order choices 0 through the current entry count: ListArray has ListCount+1 slots and
        /// slot 0 stays 0, so 3 existing entries give 0, 1, 2, 3, with 0 selected.
        /// </summary>
        private void CtrlBind()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            DataTable dt=new DataTable();
            dt = oWebItemCollection.ListWebItemCache();
            ddlWebItemID.DataSource=dt;
            ddlWebItemID.DataTextField = "ItemName";
            ddlWebItemID.DataValueField = "WebItemID";
            ddlWebItemID.DataBind();
            // Inserted after DataBind so it stays first; binding would otherwise discard it.
            ddlWebItemID.Items.Insert(0, new ListItem("系统", "0"));
            ddlWebItemID.Items[0].Selected = true;

            HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
            int ListCount = oHtmlCreatCollection.HtmlCreats().Rows.Count;
            int[] ListArray = new int[ListCount + 1];
            for (int i = 1; i <= ListCount; i++)
            {
                ListArray[i] = i;
            }
            ddlListOrder.DataSource = ListArray;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }
        /// <summary>
        /// Returns 0 when no user is in session, and also stores the result in the UserInfoID
        /// field.
        /// </summary>
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"]!=null)
            {
                UserInfoID= (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
