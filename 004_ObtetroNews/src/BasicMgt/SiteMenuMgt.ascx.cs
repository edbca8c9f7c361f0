/*
 * Edits the site menu. Page_Load fills the order drop-down on first load, then loads the entry
 * named by UpdateID and swaps the send button for the update button. It then handles one-shot
 * query actions: soft delete, undelete, delete, and moving an entry down or up, each followed by a
 * redirect to the menu list. btnSend builds a new entry from the form through SetAddInfo, and
 * btnUpdate applies SetUpdInfo to the loaded entry and saves it under UpdateID. Both report
 * success or failure through the MessageId on the redirect.
 */
using System;
using System.Data;
using Obtetro.News.HelperCode;
using Obtetro.News.BasicMgt;
using Obtetro.News.SysCode;

namespace Obtetro.News.BasicMgt
{
    public class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// GetInfo loads this on every request that has an UpdateID, so btnUpdate starts from the
        /// stored record's values.
        /// </summary>
        private SysCode.SiteMenu oSiteMenu = new SysCode.SiteMenu();
        private SysCode.SiteMenuCollection oSiteMenuCollection = new SysCode.SiteMenuCollection();
        protected System.Web.UI.WebControls.TextBox txtMenuName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtMenuName0;
        protected System.Web.UI.WebControls.RegularExpressionValidator EtxtMenuName1;
        protected System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtLinkUrl0;
        protected System.Web.UI.WebControls.RegularExpressionValidator EtxtLinkUrl1;
        protected System.Web.UI.WebControls.RadioButtonList rblTargetMode;
        protected System.Web.UI.WebControls.RadioButtonList rblShowMode;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;

        private string WebItemID;
        private int TableID;
        private int IsDel;
        public int UpdateID;
        /// <summary>
        /// Filled from the session before the delete actions run; DoPreDel stores it in IsDel.
        /// </summary>
        private int UserInfoID = 0;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binding only on the first load keeps the posted selection on postbacks.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // Runs on postbacks too, but the form fields are only filled on the first load, so
                // posted edits are not overwritten.
                GetInfo(UpdateID);
            }

            // Must come before the PreDelID branch, which records this user ID.
            UserInfoID = GetUserInfoID();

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

            //下移
            if (Request.QueryString["DNOrdID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["DNOrdID"]);
                // Moving down passes -1 and moving up passes 1 to UpdSiteMenuOrd.
                int AddOrder = -1;
                oSiteMenuCollection.UpdSiteMenuOrd(NoDelID, AddOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //上移
            if (Request.QueryString["UPOrdID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["UPOrdID"]);
                int AddOrder = 1;
                oSiteMenuCollection.UpdSiteMenuOrd(NoDelID, AddOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
            if (!IsPostBack)
            {
                this.txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
                this.txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);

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
                // ListItem equality compares both text and value, so this finds the option whose
                // order matches. When none matches, the stored order is inserted at the top and
                // selected, so it survives a save.
                int GetIndex = ddlListOrder.Items.IndexOf(new System.Web.UI.WebControls.ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                if (GetIndex != -1)
                {
                    ddlListOrder.Items[GetIndex].Selected = true;
                }
                else
                {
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
            oSiteMenu.LinkUrl = this.txtLinkUrl.Text.Trim();
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);
            //WebItemID为0代表是外部链链接，类型都是3所以直接简化程序
            if (oSiteMenu.LinkUrl.IndexOf("http://") == -1)
            {
                oSiteMenu.WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            }
            else
            {
                oSiteMenu.WebItemID = 0;
            }
            // New entries are never tied to a source table.
            oSiteMenu.TableID = 0;
            oSiteMenu.TableName = "";
            oSiteMenu.IsDel = 0;
            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }

        /// <summary>
        /// Unlike SetAddInfo, this leaves WebItemID, TableID, TableName and IsDel as loaded, and it
        /// clears HighLight.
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
                // SiteMenuID is set after SetUpdInfo, so the save targets the record named in the
                // query string.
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
            // A soft delete marks the entry with the current user's ID, or with 0 when the session
            // has none; DoNoDel uses the same call with 0 to restore the entry.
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
            SysCode.SiteMenuCollection mySiteMenuCollection = new SysCode.SiteMenuCollection();
            // Creates one option per existing entry plus index 0, which keeps its default value of
            // 0. For example, three entries give options 0, 1, 2 and 3, with 0 preselected.
            int iListOrder = mySiteMenuCollection.SiteMenus().Rows.Count;
            int[] aListOrder = new int[iListOrder + 1];
            for (int i = 1; (i <= iListOrder); i++)
            {
                aListOrder[i] = i;
            }
            ddlListOrder.DataSource = aListOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        /// <summary>
        /// Leaves the field at 0 when the session holds no UserInfoID; the cast requires the
        /// session value to be a boxed int.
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
