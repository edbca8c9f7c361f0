/*
 * Edits site menu entries and runs one-shot menu commands taken from the query string. On first
 * load CtrlBind builds the order drop-down. With UpdateID, GetInfo then loads the record and
 * selects its values in the controls. Next, PreDelID, NoDelID, DelID, DNOrdID or UPOrdID each
 * perform a single change and redirect to SiteMenuList.aspx; the checks run in that order and the
 * first match wins, because the redirect ends the request. The send button builds a full new
 * entry, while the update button changes only the editable fields of the record GetInfo loaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using SiteMenu = Obtetro.AppPack.SysCode.SiteMenu;
using SiteMenuCollection = Obtetro.AppPack.SysCode.SiteMenuCollection;

namespace Obtetro.FeedBack.BasicMgt
{
    public class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtMenuName;
        protected RequiredFieldValidator RtxtMenuName0;
        protected RegularExpressionValidator EtxtMenuName1;
        protected TextBox txtLinkUrl;
        protected RequiredFieldValidator RtxtLinkUrl0;
        protected RegularExpressionValidator EtxtLinkUrl1;
        protected RadioButtonList rblTargetMode;
        protected RadioButtonList rblShowMode;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// GetInfo fills this on update requests. SetUpdInfo then changes only the form fields, so
        /// values such as WebItemID and TableID keep their stored values.
        /// </summary>
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();

        string WebItemID;
        int TableID;
        int IsDel;

        public int UpdateID;

        /// <summary>
        /// 0 unless the session holds UserInfoID, as read by GetUserInfoID.
        /// </summary>
        int UserInfoID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // CtrlBind must run before GetInfo so the order list exists when GetInfo selects or
            // inserts the record's order. Running it only on the first load keeps the user's
            // posted choice.
            if (!IsPostBack)
                CtrlBind();


            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = Int32.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // Read before the command checks, because DoPreDel stores this ID in IsDel.
            UserInfoID = GetUserInfoID();
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = Int32.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = Int32.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = Int32.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = Int32.Parse(Request.QueryString["DNOrdID"]);
                // DNOrdID passes -1 and UPOrdID passes 1 to UpdSiteMenuOrd as the order change.
                int ToOrder = -1;
                oSiteMenuCollection.UpdSiteMenuOrd(DNOrdID, ToOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int UPOrdID = Int32.Parse(Request.QueryString["UPOrdID"]);
                int ToOrder = 1;
                oSiteMenuCollection.UpdSiteMenuOrd(UPOrdID, ToOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

        }

        private void GetInfo(int UpdateID)
        {
            oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
            if (!IsPostBack)
            {
                txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
                txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);

                rblTargetMode.ClearSelection();
                // Selects the radio item whose value text equals TargetMode. If none matches, the
                // list stays unselected.
                for (int intBind = 0; intBind < rblTargetMode.Items.Count; intBind++)
                {
                    if (rblTargetMode.Items[intBind].Value == oSiteMenu.TargetMode.ToString())
                    {
                        rblTargetMode.Items[intBind].Selected = true;
                        break;
                    }
                }
                ddlListOrder.ClearSelection();
                // ListItem equality compares both text and value, so this finds the option whose
                // text and value equal ListOrder. For example, with 3 menus the options are 0 to
                // 3, so ListOrder 7 is not found and "7" is inserted at the top and selected.
                int iddlOrder = ddlListOrder.Items.IndexOf(new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                if (iddlOrder != -1)
                {
                    ddlListOrder.Items[iddlOrder].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                rblShowMode.ClearSelection();
                for (int intBind = 0; intBind < rblShowMode.Items.Count; intBind++)
                {
                    if (rblShowMode.Items[intBind].Value == oSiteMenu.ShowMode.ToString())
                    {
                        rblShowMode.Items[intBind].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            // TrimStart().TrimEnd() strips the same whitespace as Trim().
            oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
            // SelectedItem is null when nothing is selected. The resulting exception is caught by
            // the click handler and becomes message 1.
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            if (oSiteMenu.LinkUrl.IndexOf("http://") == -1)//不是外部链接
                oSiteMenu.WebItemID = Int32.Parse(SiteHelper.GetSiteBasic(5));
            else
                oSiteMenu.WebItemID = 0;//加入外部连接的页面ID标志为0
            oSiteMenu.TableID = 0;
            oSiteMenu.TableName = "";
            oSiteMenu.IsDel = 0;
            // ListOrder comes from the drop-down, whose options CtrlBind built from the menu
            // count.
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }

        /// <summary>
        /// Leaves WebItemID, TableID, TableName and IsDel as GetInfo loaded them, and always resets
        /// HighLight to 0.
        /// </summary>
        private void SetUpdInfo()
        {
            oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
            oSiteMenu.HighLight = 0;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oSiteMenuCollection.Add(ref oSiteMenu);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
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
            catch
            {
                oStringHelper.MessageID = 1;
            }

            // An absolute path, while the other redirects here are relative to the current folder.
            Response.Redirect("/Main/BasicMgt/SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oSiteMenuCollection.Delete(DelID);
        }

        /// <summary>
        /// Marks the entry with IsDel set to the current user's ID, or 0 when there is no session
        /// value. DoNoDel makes the same PreDelete call with 0.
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
            // This local variable shadows the field of the same name.
            SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            int MenusCount = oSiteMenuCollection.SiteMenus().Rows.Count;

            // One slot more than the row count, and index 0 keeps its default 0. For example, 3
            // menus give [0,1,2,3], bound as options "0" to "3", with "0" selected by default.
            int[] OrderArray = new int[MenusCount + 1];

            for (int intOrder = 1; intOrder <= MenusCount; intOrder++)
            {
                OrderArray[intOrder] = intOrder;
            }
            ddlListOrder.DataSource = OrderArray;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast requires the session value to be a boxed int. Any other type throws.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;

        }

    }
}
