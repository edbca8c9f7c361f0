/*
 * Edits the site menu: it adds or updates one entry from the form and carries out list actions
 * named in the query string. Page_Load binds the order list on first load, loads the record when
 * UpdateID is given, and reads the current user id from session. It then checks PreDelID, NoDelID,
 * DelID, DNOrdID and UPOrdID in turn, and each of these ends the request with a redirect to
 * SiteMenuList.aspx. The shared oSiteMenu carries data from GetInfo to the update handler, and
 * from the query to the soft-delete calls.
 */
namespace Obtetro.Hire.BasicMgt {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.Hire.SysCode;
    using Obtetro.Hire.HelperCode;
    using SiteMenu = Obtetro.Help.SysCode.SiteMenu;
    
    
    public class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl {
        
        public StringHelper oStringHelper = new StringHelper();

        private SiteMenu oSiteMenu = new SiteMenu();

        private Obtetro.Hire.SysCode.SiteMenuCollection oSiteMenuCollection = new Obtetro.Hire.SysCode.SiteMenuCollection();

        private string WebItemID;

        private int TableID;

        /// <summary>
        /// Stays 0 when the session has no UserInfoID, so a soft delete then stores 0.
        /// </summary>
        private int UserInfoID = 0;

        private int IsDel;

        public int UpdateID;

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

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if ((IsPostBack != true))
            {
                // CtrlBind must run before GetInfo, which selects or inserts an item in
                // ddlListOrder.
                this.CtrlBind();
            }
            if ((Request.QueryString["UpdateID"] != null))
            {
                this.UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                this.btnSend.Visible = false;
                this.btnUpdate.Visible = true;
                this.GetInfo(UpdateID);
            }

            // Read before the PreDelID branch, because DoPreDel stores this id in IsDel.
            UserInfoID = GetUserInfoID();

            if ((Request.QueryString["PreDelID"] != null))
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                this.DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Each branch redirects, which ends the request, so only the first of these query
                // keys that is present is acted on.
                Response.Redirect(("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
            }

            if ((Request.QueryString["NoDelID"] != null))
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                this.DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            
            if ((Request.QueryString["DelID"] != null))
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                this.DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if ((Request.QueryString["DNOrdID"] != null))
            {
                // This local UpdateID hides the field; passing -1 here and +1 for UPOrdID is the
                // only difference between the two moves.
                int UpdateID = int.Parse(Request.QueryString["DNOrdID"]);
                int FromOrdID = -1;
                oSiteMenuCollection.UpdSiteMenuOrd(UpdateID, FromOrdID);
                oStringHelper.MessageID = 52;
                Response.Redirect(("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
            }
            if ((Request.QueryString["UPOrdID"] != null))
            {
                int UpdateID = int.Parse(Request.QueryString["UPOrdID"]);
                int FromOrdID = 1;
                oSiteMenuCollection.UpdSiteMenuOrd(UpdateID, FromOrdID);
                oStringHelper.MessageID = 52;
                Response.Redirect(("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
            }
        }
        
        private void GetInfo(int UpdateID)
        {
            oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
            // The record itself is loaded on every request, but the controls are filled only on
            // first load, so postback edits are kept.
            if ((IsPostBack != true))
            {
                txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
                txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);
                rblTargetMode.ClearSelection();
                for (int i = 0; (i < rblTargetMode.Items.Count); i++)
                {
                    // Selects the first item whose Value matches the stored byte as text; if none
                    // matches, nothing stays selected.
                    if ((rblTargetMode.Items[i].Value == oSiteMenu.TargetMode.ToString()))
                    {
                        rblTargetMode.Items[i].Selected = true;
                        break;
                    }
                }
                ddlListOrder.ClearSelection();
                // ListItem equality compares Text and Value, so the probe item matches a bound
                // number such as "3". If the stored order lies beyond the bound range, say 7 with
                // items 0 to 3, it is inserted at the top and selected.
                int order = ddlListOrder.Items.IndexOf(new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                if ((order != -1))
                {
                    ddlListOrder.Items[order].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oSiteMenu.ListOrder.ToString(), oSiteMenu.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
                rblShowMode.ClearSelection();
                for (int i = 0; (i < rblShowMode.Items.Count); i++)
                {
                    if ((rblShowMode.Items[i].Value == oSiteMenu.ShowMode.ToString()))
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
            // If a radio list or the order list has no selection, SelectedItem is null, and the
            // exception lands in the handler's catch as message 1.
            oSiteMenu.TargetMode = byte.Parse(rblTargetMode.SelectedItem.Value);

            if (oSiteMenu.LinkUrl.IndexOf("http://") == -1)
            {
                oSiteMenu.WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            }
            else
            {
                oSiteMenu.WebItemID = 0;
            }
            // Entries added by hand carry no table link, unlike those the HR item control adds
            // with TableName "HRItem".
            oSiteMenu.TableID = 0;
            oSiteMenu.TableName = "";
            oSiteMenu.IsDel = 0;

            oSiteMenu.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oSiteMenu.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }
        
        private void SetUpdInfo()
        {
            // Only the editable fields and HighLight are overwritten. WebItemID, TableID,
            // TableName and IsDel keep the values GetInfo loaded on this postback.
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
            Response.Redirect(("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // SetUpdInfo leaves the key alone, so the query-string id is set here before
                // UpdSiteMenuMgt.
                oSiteMenu.SiteMenuID = UpdateID;
                oSiteMenuCollection.UpdSiteMenuMgt(oSiteMenu);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Unlike the other redirects, this one uses a rooted path.
            Response.Redirect(("/Main/BasicMgt/SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID));
        }
        
        private void DoDel(int DelID)
        {
            oSiteMenuCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            // Soft delete: the entry's id goes to PreDelete with the current user id in IsDel.
            // DoNoDel makes the same call with IsDel 0.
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
            // This local collection hides the field of the same name.
            Obtetro.Hire.SysCode.SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
            int rowID = oSiteMenuCollection.SiteMenus().Rows.Count;
            // The array has one slot more than the row count, and slot 0 stays 0. With 3 menu rows
            // the list offers 0, 1, 2 and 3, and 0 is preselected.
            int[] ddlSource = new int[rowID + 1];
            for (int i = 1; (i <= rowID); i++)
            {
                ddlSource[i] = i;
            }
            ddlListOrder.DataSource = ddlSource;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }
        
        private int GetUserInfoID()
        {
            if ((Session["UserInfoID"] != null))
            {
                // The session value must be a boxed int; any other type makes the cast throw.
                this.UserInfoID =(int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected global::System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
