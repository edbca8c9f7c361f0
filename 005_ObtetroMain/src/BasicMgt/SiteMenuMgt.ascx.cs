/*
 * Adds, edits, marks, unmarks, deletes and reorders site menu entries. Page_Load reads the query
 * string: HLID or UpdateID switch the form to edit mode and load the record through GetInfo, while
 * PreDelID, NoDelID, DelID, DNOrdID and UPOrdID each run one action through SiteMenuCollection and
 * redirect to SiteMenuList.aspx with a message id. The buttons copy the form into the shared
 * oSiteMenu through SetAddInfo or SetUpdInfo and save it. CtrlBind fills the drop-downs first, so
 * GetInfo can select values in them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared by the handlers within one request: GetInfo loads it, SetUpdInfo overwrites only
        /// the editable fields, and the mark helpers use it to carry an id and IsDel.
        /// </summary>
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();

        /// <summary>
        /// Stays 0 when the session holds no user id; DoPreDel writes this value into IsDel.
        /// </summary>
        int UserInfoID = 0;
        string WebItemID;
        int TableID;
        int IsDel;
        /// <summary>
        /// Id of the record being edited; fields are not kept between requests, so Page_Load sets
        /// it again from the query string on every postback before btnUpdate_Click reads it.
        /// </summary>
        public int UpdateID;
        public int HLID;

        protected TextBox txtMenuName;
        protected RequiredFieldValidator RtxtMenuName0;
        protected RegularExpressionValidator EtxtMenuName1;
        protected DropDownList ddlWebItemID;
        protected DropDownList ddlHighLight;
        protected TextBox txtLinkUrl;
        protected RequiredFieldValidator RtxtLinkUrl0;
        protected RegularExpressionValidator EtxtLinkUrl1;
        protected RadioButtonList rblTargetMode;
        protected RadioButtonList rblShowMode;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's posted selections; rebinding on a
            // postback would reset every drop-down to its first item.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // int.Parse throws on a non-numeric value here and in the blocks below. If both HLID
            // and UpdateID are present, the UpdateID block runs last, so its record is the one
            // loaded.
            if (Request.QueryString["HLID"] != null)
            {
                HLID = int.Parse(Request.QueryString["HLID"]);
                UpdateID = HLID;
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(HLID);
            }
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            // Read before the mark branches below, because DoPreDel stores this value in IsDel.
            UserInfoID = GetUserInfoID();

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Response.Redirect with a single argument ends the response, so at most one of
                // these action branches runs per request.
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // DNOrdID passes -1 and UPOrdID passes 1 to UpdSiteMenuOrd, which applies the
                // move.
                int Mark = -1;
                oSiteMenuCollection.UpdSiteMenuOrd(OrdID, Mark);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Mark = 1;
                oSiteMenuCollection.UpdSiteMenuOrd(OrdID, Mark);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            // The record is loaded on every request, postbacks included, so oSiteMenu still
            // carries TableID, TableName and IsDel when SetUpdInfo later changes only the editable
            // fields.
            oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
            if (!IsPostBack)
            {
                txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
                txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);

                rblTargetMode.ClearSelection();
                for (int i = 0; i < rblTargetMode.Items.Count; i++)
                {
                    if (rblTargetMode.Items[i].Value == oSiteMenu.TargetMode.ToString())
                    {
                        rblTargetMode.Items[i].Selected = true;
                        break;
                    }
                }

                ddlListOrder.ClearSelection();
                // ListItem equality compares text and value, so this finds the option that shows
                // the stored order. With 5 menus the list holds 0 to 5; a stored order of 8 is not
                // found, so it is inserted as a new first option and selected.
                int iIndex = ddlListOrder.Items.IndexOf(new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                if (!(iIndex == -1))
                {
                    ddlListOrder.Items[iIndex].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                rblShowMode.ClearSelection();
                for (int i = 0; i < rblShowMode.Items.Count; i++)
                {
                    if (rblShowMode.Items[i].Value == oSiteMenu.ShowMode.ToString())
                    {
                        rblShowMode.Items[i].Selected = true;
                        break;
                    }
                }

                // For ModelPage entries the web item list is disabled, and its selection stays
                // where CtrlBind put it: the leading item, whose value is 0.
                if (oSiteMenu.TableName == "ModelPage")
                {
                    ddlWebItemID.Enabled = false;
                }
                else
                {
                    ddlWebItemID.ClearSelection();
                    for (int i = 0; i < ddlWebItemID.Items.Count; i++)
                    {
                        if (ddlWebItemID.Items[i].Value == oSiteMenu.WebItemID.ToString())
                        {
                            ddlWebItemID.Items[i].Selected = true;
                            break;
                        }
                    }
                }

                ddlHighLight.ClearSelection();
                for (int i = 0; i < ddlHighLight.Items.Count; i++)
                {
                    if (ddlHighLight.Items[i].Value == oSiteMenu.HighLight.ToString())
                    {
                        ddlHighLight.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            oSiteMenu.MenuName = txtMenuName.Text.Trim().TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();

            // A parse failure, or a null SelectedItem when no option is chosen, throws here;
            // btnSend_Click's catch turns that into message 1.
            oSiteMenu.TargetMode = Byte.Parse(rblTargetMode.SelectedItem.Value);
            
            oSiteMenu.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
            // New entries always start with no linked table and IsDel 0.
            oSiteMenu.TableID = 0;
            oSiteMenu.TableName = "";
            oSiteMenu.IsDel = 0;
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
            oSiteMenu.HighLight = int.Parse(ddlHighLight.SelectedItem.Value);
        }

        private void SetUpdInfo()
        {
            // Unlike SetAddInfo, this leaves TableID, TableName and IsDel as GetInfo loaded them.
            oSiteMenu.MenuName = txtMenuName.Text.Trim().TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();

            oSiteMenu.TargetMode = Byte.Parse(rblTargetMode.SelectedItem.Value);
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
            oSiteMenu.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
            oSiteMenu.HighLight = int.Parse(ddlHighLight.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oSiteMenuCollection.Add(ref oSiteMenu);
                oStringHelper.MessageID = 51;
            }
            catch (Exception)
            {
                oStringHelper.MessageID = 1;
            }
            // The redirect sits outside the try, so both the success and the failure message id
            // reach the list page.
            Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                oSiteMenu.SiteMenuID = UpdateID;

                oSiteMenuCollection.UpdSiteMenuMgt(oSiteMenu);
                oStringHelper.MessageID = 52;
            }
            catch (Exception)
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oSiteMenuCollection.Delete(DelID);
        }

        /// <summary>
        /// Writes the current user id into IsDel through PreDelete. With no session user that id is
        /// 0, the same value DoNoDel writes to clear the mark.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {
            oSiteMenu.SiteMenuID = PreDelID;
            oSiteMenu.IsDel = UserInfoID;
            oSiteMenuCollection.PreDelete(oSiteMenu);
        }

        private void DoNoDel(int NoDelID)
        {
            oSiteMenu.SiteMenuID = NoDelID;
            oSiteMenu.IsDel = 0;
            oSiteMenuCollection.PreDelete(oSiteMenu);
        }

        private void CtrlBind()
        {
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            // Offers one position per existing menu plus 0. Index 0 is never assigned, so with 3
            // menus the array is {0,1,2,3}, and 0 is preselected.
            int MenuNum = oSiteMenuCollection.SiteMenus().Rows.Count;
            int[] ListOrder = new int[MenuNum + 1];
            for (int i = 1; i <= MenuNum; i++)
            {
                ListOrder[i] = i;
            }
            ddlListOrder.DataSource = ListOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

            // Both lists are bound to the same web item table, and each gets a preselected leading
            // option with value 0.
            WebItemCollection oWebItemCollection = new WebItemCollection();
            DataTable dtWebItem = oWebItemCollection.ListWebItemCache();

            ddlWebItemID.DataSource = dtWebItem;
            ddlWebItemID.DataTextField = "ItemName";
            ddlWebItemID.DataValueField = "WebItemID";
            ddlWebItemID.DataBind();
            ddlWebItemID.Items.Insert(0, new ListItem("系统", "0"));
            ddlWebItemID.Items[0].Selected = true;

            ddlHighLight.DataSource = dtWebItem;
            ddlHighLight.DataTextField = "ItemName";
            ddlHighLight.DataValueField = "WebItemID";
            ddlHighLight.DataBind();
            ddlHighLight.Items.Insert(0, new ListItem("系统", "0"));
            ddlHighLight.Items[0].Selected = true;
        }

        /// <summary>
        /// Returns the session's user id when one is present, otherwise the field's current value;
        /// the cast throws if the session holds something other than an int.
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
