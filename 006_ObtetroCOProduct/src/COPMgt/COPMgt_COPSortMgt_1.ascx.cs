/*
 * Handles adding and editing one product sort, plus the sort actions linked from the sort list.
 * Page_Load reads the parent from COPSortID and fills the list-order drop-down on first load. It
 * loads the edited sort when UpdateID is given, then loads the parent's path and display settings
 * for the click handlers to use. Because Page_Load runs on every request, that state exists again
 * when btnSend or btnUpdate fires on postback. The PreDelID, NoDelID, DelID, DNOrdID and UPOrdID
 * query values each run one action and redirect to COPSortList.aspx with a message id.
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

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPSortMgt_1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtSortName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtSortName0;
        protected System.Web.UI.WebControls.RegularExpressionValidator EtxtSortName1;
        protected System.Web.UI.WebControls.RadioButtonList rblShowMode;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RadioButtonList rblIsPrice;
        protected System.Web.UI.WebControls.TextBox txtTitleCut;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtIntroCut;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.TextBox txtBindImgWidth;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RadioButtonList rblTimeShowMode;
        protected System.Web.UI.WebControls.TextBox txtCreamSize;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox txtAboutSize;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RadioButtonList rblIsSearch;
        protected System.Web.UI.WebControls.RadioButtonList rblTypeMenuMode;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        private App_Code.COPSort oCOPSort = new App_Code.COPSort();
        private App_Code.COPSortCollection oCOPSortCollection = new App_Code.COPSortCollection();
        /// <summary>
        /// Parent of the sort being added, 0 for a top-level sort; when editing, GetInfo replaces
        /// it with the edited sort's own parent.
        /// </summary>
        public int ParentID;
        private string SortPath;
        public int UpdateID;
        /// <summary>
        /// Parent's SortPath, loaded in Page_Load; btnSend_Click appends the new sort's id to it.
        /// </summary>
        private string ParentPath;
        /// <summary>
        /// Parent display settings loaded in Page_Load; SetUpdInfo copies them onto a child sort in
        /// place of form values.
        /// </summary>
        private byte ParentShowMode;
        private byte ParentPageSize;
        public byte ParentCustom1;
        public byte ParentCustom2;
        public string TitleName;

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Cache.Remove("COPSort");
            // Without COPSortID the form adds a top-level sort.
            if (Request.QueryString["COPSortID"] != null) { ParentID = int.Parse(Request.QueryString["COPSortID"]); }
            else { ParentID = 0; TitleName = "项目"; }
            // The drop-down is filled only on first load; on postback its items and selection come
            // back from view state, so the value chosen in GetInfo is kept.
            if (IsPostBack == false) { CtrlBind(); }
            // Edit mode swaps the add button for the update button. GetInfo runs before the parent
            // block below because it resets ParentID to the edited sort's parent.
            if (Request.QueryString["UpdateID"] != null) {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // Runs on postbacks too, since btnSend_Click needs ParentPath and SetUpdInfo needs the
            // inherited settings; the parent record is left in oCOPSort afterwards.
            if (ParentID != 0)
            {
                oCOPSort = new App_Code.COPSort();
                oCOPSortCollection = new App_Code.COPSortCollection();
                oCOPSort = oCOPSortCollection.COPSort(ParentID);
                ParentPath = oCOPSort.SortPath;
                ParentShowMode = oCOPSort.ShowMode;
                ParentPageSize = oCOPSort.PageSize;
                ParentCustom1 = oCOPSort.Custom1;
                ParentCustom2 = oCOPSort.Custom2;
                TitleName = "子类";
            }
            // Each action branch ends with Response.Redirect, which ends the request, so at most
            // one action runs per request.
            if (Request.QueryString["PreDelID"] != null) {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["NoDelID"] != null) {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DelID"] != null) {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            // DNOrdID passes order type -1 and UPOrdID passes 1; what each type does is up to
            // UpdCOPSortOrd.
            if (Request.QueryString["DNOrdID"] != null) {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int OrdTyp = -1;
                oCOPSortCollection.UpdCOPSortOrd(DNOrdID, OrdTyp);
                oStringHelper.MessageID = 52;
                Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null) {
                int UPOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int OrdTyp = 1;
                oCOPSortCollection.UpdCOPSortOrd(UPOrdID, OrdTyp);
                oStringHelper.MessageID = 52;
                Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }
        private void GetInfo(int UpdateID) {
            // Always loads the record and its ParentID, but fills the controls only on first load,
            // so a postback keeps what the user entered.
            oCOPSort = oCOPSortCollection.COPSort(UpdateID);
            ParentID = oCOPSort.ParentID;
            if (IsPostBack == false) {
                this.txtSortName.Text = oStringHelper.GetString(oCOPSort.SortName);
                this.ddlListOrder.ClearSelection();
                // ListItem equality compares both text and value, so this finds the option showing
                // the stored order. A stored order outside the drop-down's range is inserted at
                // the top and selected, so the update keeps it.
                int iIndex = this.ddlListOrder.Items.IndexOf(new ListItem(oCOPSort.ListOrder.ToString(), oCOPSort.ListOrder.ToString()));
                if (iIndex != -1) { this.ddlListOrder.Items[iIndex].Selected = true; }
                else { this.ddlListOrder.Items.Insert(0, new ListItem(oCOPSort.ListOrder.ToString(), oCOPSort.ListOrder.ToString())); this.ddlListOrder.Items[0].Selected = true; }
                this.txtPageSize.Text = oCOPSort.PageSize.ToString();
                this.rblShowMode.ClearSelection();
                // Radio lists are matched by string value; if no item matches, the list is left
                // with nothing selected.
                for (int i = 0; i < this.rblShowMode.Items.Count; i++) { if (this.rblShowMode.Items[i].Value == oCOPSort.ShowMode.ToString()) { this.rblShowMode.Items[i].Selected = true; break; } }
                this.txtTitleCut.Text = oCOPSort.TitleCut.ToString();
                this.txtIntroCut.Text = oCOPSort.IntroCut.ToString();
                this.txtCreamSize.Text = oCOPSort.CreamSize.ToString();
                this.txtAboutSize.Text = oCOPSort.AboutSize.ToString();
                // BindImgWidth is kept as text, unlike the numeric fields around it.
                this.txtBindImgWidth.Text = oCOPSort.BindImgWidth;
                this.rblIsSearch.ClearSelection();
                for (int i = 0; i < this.rblIsSearch.Items.Count; i++) { if (this.rblIsSearch.Items[i].Value == oCOPSort.IsSearch.ToString()) { this.rblIsSearch.Items[i].Selected = true; break; } }
                this.rblTimeShowMode.ClearSelection();
                for (int i = 0; i < this.rblTimeShowMode.Items.Count; i++) { if (this.rblTimeShowMode.Items[i].Value == oCOPSort.TimeShowMode.ToString()) { this.rblTimeShowMode.Items[i].Selected = true; break; } }
                this.rblTypeMenuMode.ClearSelection();
                for (int i = 0; i < this.rblTypeMenuMode.Items.Count; i++) { if (this.rblTypeMenuMode.Items[i].Value == oCOPSort.TypeMenuMode.ToString()) { this.rblTypeMenuMode.Items[i].Selected = true; break; } }
                this.rblIsPrice.ClearSelection();
                for (int i = 0; i < this.rblIsPrice.Items.Count; i++) { if (this.rblIsPrice.Items[i].Value == oCOPSort.IsPrice.ToString()) { this.rblIsPrice.Items[i].Selected = true; break; } }
            }
        }
        /// <summary>
        /// Builds a new sort from the form. SortPath starts empty because the path needs the id the
        /// database assigns, and btnSend_Click sets it after Add. A new sort is not pre-deleted and
        /// starts at ListOrder 0.
        /// </summary>
        private void SetAddInfo() {
            this.oCOPSort.SortName = oStringHelper.PutString(this.txtSortName.Text);
            this.oCOPSort.ParentID = ParentID;
            this.oCOPSort.SortPath = "";
            this.oCOPSort.ShowMode = byte.Parse(this.rblShowMode.SelectedItem.Value);
            // A non-number, or a number outside 0 to 255, fails byte.Parse and sends the user back
            // to the form with message 13 and the field's label.
            try { this.oCOPSort.PageSize = byte.Parse(this.txtPageSize.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "分页条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            this.oCOPSort.IsDel = 0;
            this.oCOPSort.ListOrder = 0;
            this.oCOPSort.TypeMenuMode = byte.Parse(this.rblTypeMenuMode.SelectedItem.Value);
            this.oCOPSort.TimeShowMode = byte.Parse(this.rblTimeShowMode.SelectedItem.Value);
            try { this.oCOPSort.AboutSize = byte.Parse(this.txtAboutSize.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "相关条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            try { this.oCOPSort.CreamSize = byte.Parse(this.txtCreamSize.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "推荐条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            // IntroCut and TitleCut take any int, so only non-numbers or values beyond the int
            // range are rejected.
            try { this.oCOPSort.IntroCut = int.Parse(this.txtIntroCut.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "简介截取"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            try { this.oCOPSort.TitleCut = int.Parse(this.txtTitleCut.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "标题截取"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            this.oCOPSort.IsSearch = byte.Parse(this.rblIsSearch.SelectedItem.Value);
            try { this.oCOPSort.BindImgWidth = this.txtBindImgWidth.Text; }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "图片宽度"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            this.oCOPSort.IsPrice = byte.Parse(this.rblIsPrice.SelectedItem.Value);
        }
        private void SetUpdInfo() {
            this.oCOPSort.SortName = oStringHelper.PutString(this.txtSortName.Text);
            // Only a top-level sort takes ShowMode and PageSize from the form; a child copies
            // them, plus Custom1 and Custom2, from the parent loaded in Page_Load.
            if (ParentID == 0) {
                this.oCOPSort.ShowMode = byte.Parse(this.rblShowMode.SelectedItem.Value);
                try { this.oCOPSort.PageSize = byte.Parse(this.txtPageSize.Text); }
                catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "分页条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&UpdateID=" + UpdateID); }
            }
            else {
                this.oCOPSort.ShowMode = ParentShowMode;
                this.oCOPSort.PageSize = ParentPageSize;
                this.oCOPSort.Custom1 = ParentCustom1;
                this.oCOPSort.Custom2 = ParentCustom2;
            }
            // Unlike the add path, the update takes ListOrder from the drop-down.
            this.oCOPSort.ListOrder = int.Parse(this.ddlListOrder.SelectedItem.Value);
            this.oCOPSort.TypeMenuMode = byte.Parse(this.rblTypeMenuMode.SelectedItem.Value);
            this.oCOPSort.TimeShowMode = byte.Parse(this.rblTimeShowMode.SelectedItem.Value);
            try { this.oCOPSort.AboutSize = byte.Parse(this.txtAboutSize.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "相关条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            try { this.oCOPSort.CreamSize = byte.Parse(this.txtCreamSize.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "推荐条数"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            try { this.oCOPSort.IntroCut = int.Parse(this.txtIntroCut.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "简介截取"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            try { this.oCOPSort.TitleCut = int.Parse(this.txtTitleCut.Text); }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "标题截取"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            this.oCOPSort.IsSearch = byte.Parse(this.rblIsSearch.SelectedItem.Value);
            try { this.oCOPSort.BindImgWidth = this.txtBindImgWidth.Text; }
            catch { oStringHelper.MessageID = 13; oStringHelper.MessWord = "图片宽度"; Response.Redirect("COPSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord); }
            this.oCOPSort.IsPrice = byte.Parse(this.rblIsPrice.SelectedItem.Value);
        }
        /// <summary>
        /// Inserts the sort, then stores its path, which needs the new id that Add fills in through
        /// the ref argument. Example: with parent path "0,3," and new id 7 the path is "0,3,7,". A
        /// top-level sort with id 7 gets "0,7," and is also cached under COPSort7.
        /// </summary>
        protected void btnSend_Click(object sender, System.EventArgs e) {
            try {
                SetAddInfo();
                oCOPSortCollection.Add(ref oCOPSort);
                String StrPath = "";
                if (this.oCOPSort.ParentID == 0) { StrPath = "0," + this.oCOPSort.COPSortID + ","; Cache["COPSort" + this.oCOPSort.COPSortID] = oCOPSortCollection.COPSort(this.oCOPSort.COPSortID); }
                else { StrPath = ParentPath + this.oCOPSort.COPSortID + ","; }
                oCOPSortCollection.UpdCOPSortPath(this.oCOPSort.COPSortID, StrPath);
                oStringHelper.MessageID = 51;
            }
            catch { oStringHelper.MessageID = 1; }
            Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }
        protected void btnUpdate_Click(object sender, System.EventArgs e) {
            try {
                SetUpdInfo();
                // The record written is the one named by UpdateID from the query string, whatever
                // COPSortID oCOPSort held before.
                this.oCOPSort.COPSortID = UpdateID;
                oCOPSortCollection.UpdCOPSortMgt(this.oCOPSort);
                // Top-level sorts are refreshed in the cache under COPSort plus their id, as
                // btnSend_Click does for new ones.
                if (this.oCOPSort.ParentID == 0) { Cache["COPSort" + this.oCOPSort.COPSortID] = oCOPSortCollection.COPSort(this.oCOPSort.COPSortID); }
                oStringHelper.MessageID = 52;
            }
            catch { oStringHelper.MessageID = 1; }
            Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }
        private void DoDel(int DelID) {
            // Deletes only when PageCOPItemByPathCon reports no items under the sort's path.
            // Otherwise it redirects with message 402, ending the request before Page_Load's own
            // redirect.
            oCOPSort = oCOPSortCollection.COPSort(DelID);
            String StrPath = oCOPSort.SortPath;
            App_Code.COPItemCollection oCOPItemCollection = new App_Code.COPItemCollection();
            if (oCOPItemCollection.PageCOPItemByPathCon(StrPath) == 0) { oCOPSortCollection.Delete(DelID); }
            else { oStringHelper.MessageID = 402; Response.Redirect("COPSortList.aspx?MessageId=" + oStringHelper.MessageID); }
        }
        private void DoPreDel(int PreDelID) {
            // The pre-delete flag stores the user id from Session["UserInfoID"], so any non-zero
            // value counts as deleted. With no such session value it is 0, the same value DoNoDel
            // writes to restore. The sort's own row is marked first, then PreDeleteSortChild gets
            // the same value with the sort's path.
            int IsDel = 0;
            if (Session["UserInfoID"] != null) { IsDel = (int)Session["UserInfoID"]; }
            oCOPSort.COPSortID = PreDelID;
            oCOPSort.IsDel = IsDel;
            oCOPSortCollection.PreDelete(oCOPSort);
            oCOPSort = oCOPSortCollection.COPSort(PreDelID);
            String StrPath = oCOPSort.SortPath;
            oCOPSortCollection.PreDeleteSortChild(StrPath, IsDel);
        }
        private void DoNoDel(int NoDelID) {
            // Mirrors DoPreDel with 0: clears the flag on the sort's row, then passes its path and
            // 0 to PreDeleteSortChild.
            oCOPSort.COPSortID = NoDelID;
            oCOPSort.IsDel = 0;
            oCOPSortCollection.PreDelete(oCOPSort);
            oCOPSort = oCOPSortCollection.COPSort(NoDelID);
            String StrPath = oCOPSort.SortPath;
            oCOPSortCollection.PreDeleteSortChild(StrPath, 0);
        }
        private void CtrlBind() {
            App_Code.COPSortCollection oCOPSortCollection = new App_Code.COPSortCollection();
            // Offers order values from 0 up to the number of sorts plus one, because Nums[0] keeps
            // its default of 0. Example: 4 sorts give Rows 5 and options 0 through 5, with 0
            // selected by default. This local collection shadows the field of the same name.
            int Rows = oCOPSortCollection.COPSorts().Rows.Count + 1;
            //获取新数组
            int[] Nums = new int[Rows + 1];
            //给数组赋值
            for (int i = 1; i <= Rows; i++) { Nums[i] = i; }
            //与数据绑定
            this.ddlListOrder.DataSource = Nums;
            this.ddlListOrder.DataBind();
            this.ddlListOrder.Items[0].Selected = true;
        }
    }
}
