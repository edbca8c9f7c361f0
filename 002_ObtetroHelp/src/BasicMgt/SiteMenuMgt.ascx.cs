/*
 * Edits the site menu: one form adds or updates a menu entry, and query-string commands delete,
 * restore or reorder entries. Page_Load fills the list-order dropdown on first load, switches to
 * edit mode when UpdateID is given, and reads the current user from session. It then handles at
 * most one command, because each redirect ends the request. The click handlers copy the form into
 * the shared oSiteMenu, save it, and redirect to the menu list with a message ID, where 1 stands
 * for any failure.
 */
using System;

using Obtetro.Help.SysCode;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.BasicMgt
{
    public partial class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        string WebItemID;
        int TableID;
        int IsDel;
        SiteMenu oSiteMenu = new SiteMenu();
        SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
        public int UpdateID;
        /// <summary>
        /// Stays 0 when the session holds no user.
        /// </summary>
        int UserInfoID = 0;//当前登录用户编号
        protected System.Web.UI.WebControls.TextBox txtMenuName;
        protected System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected System.Web.UI.WebControls.RadioButtonList rblTargetMode;
        protected System.Web.UI.WebControls.RadioButtonList rblShowMode;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // This also runs on postbacks, so GetInfo reloads the stored menu that SetUpdInfo then
            // changes and btnUpdate_Click saves under UpdateID.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // Must run before the PreDelID branch, which records this ID as the deleting user.
            this.UserInfoID = GetUserInfoID();
            // This is a soft delete: the menu is marked with the current user's ID instead of
            // being removed. NoDelID sets the mark back to 0, and DelID removes the row.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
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
            // The second argument is the order step: -1 here and 1 for UPOrdID. How it shifts the
            // position is decided by UpdSiteMenuOrd.
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int DNOrd = -1;
                oSiteMenuCollection.UpdSiteMenuOrd(DNOrdID, DNOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int UPOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UPOrd = 1;
                oSiteMenuCollection.UpdSiteMenuOrd(UPOrdID, UPOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
            if (IsPostBack != true)
            {
                txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
                txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);
                rblTargetMode.ClearSelection();
                // Values are compared as strings, so a TargetMode of 2 selects the item with value
                // "2"; with no match nothing is selected.
                for (int i = 0; i < rblTargetMode.Items.Count; i++)
                {
                    if (rblTargetMode.Items[i].Value == oSiteMenu.TargetMode.ToString())
                    {
                        rblTargetMode.Items[i].Selected = true;
                        break;
                    }
                }
                ddlListOrder.ClearSelection();
                // ListItem equality compares both text and value, so this finds the option whose
                // text and value both equal the stored order.
                int k = ddlListOrder.Items.IndexOf(new System.Web.UI.WebControls.ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                if (k != -1)
                {
                    ddlListOrder.Items[k].Selected = true;
                }
                else
                {
                    // A stored order outside the dropdown is added at the top and selected. For
                    // example, order 7 with three menus, whose options run 0 to 3, adds "7" first.
                    ddlListOrder.Items.Insert(0, new System.Web.UI.WebControls.ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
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
            }
        }

        private void SetAddInfo()
        {
            oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
            // SelectedItem is null when no option is chosen, and the resulting
            // NullReferenceException lands in btnSend_Click's catch as message 1.
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            if (oSiteMenu.LinkUrl.IndexOf("http://") == -1)
            {
                oSiteMenu.WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            }
            else
            {
                oSiteMenu.WebItemID = 0;
            }
            oSiteMenu.TableID = 0;
            oSiteMenu.TableName = "";
            oSiteMenu.IsDel = 0;
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }

        private void SetUpdInfo()
        {
            // Changes only the editable fields and clears HighLight; WebItemID, TableID and IsDel
            // keep the values GetInfo loaded during Page_Load.
            oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
            oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
            oSiteMenu.HighLight = 0;
        }

        protected void btnSend_Click(object sender, System.EventArgs e)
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

        protected void btnUpdate_Click(object sender, System.EventArgs e)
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
            Response.Redirect("/Main/BasicMgt/SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oSiteMenuCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            oSiteMenu.SiteMenuID = PreDelID;
            // With no logged-in user this writes 0, the same value DoNoDel writes.
            oSiteMenu.IsDel = this.UserInfoID;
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
            int maxorder = oSiteMenuCollection.SiteMenus().Rows.Count;
            // The dropdown offers 0 up to the number of menus. With three menus the array is {0,
            // 1, 2, 3}, index 0 is left at its default 0, and "0" is selected. An empty list still
            // yields the single option 0, so Items[0] exists.
            int[] num = new int[maxorder+1];
            for (int i = 1; i <= maxorder;i++)
            {
                num[i] = i;
            }
            ddlListOrder.DataSource = num;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        //获取当前登录用户编号
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast unboxes, so it throws InvalidCastException unless the session value is
                // a boxed int.
                this.UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
