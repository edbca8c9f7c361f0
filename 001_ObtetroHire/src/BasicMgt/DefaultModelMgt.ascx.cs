/*
 * Serves an admin form for creating, editing, ordering and deleting page modules, where the
 * ModelMode query value picks the kind of module and which fields are saved. Page_Load first loads
 * the module styles and the mode, then binds the controls on first load, loads the edited record,
 * and carries out any one-shot delete, restore or reorder request from the query string before
 * redirecting. On postback the add or update button copies the form into the shared oDefaultModel
 * through a mode-specific setter, saves it through DefaultModelCollection, then stores any
 * uploaded file under the module's id. The update setters leave some fields untouched, so they
 * depend on GetInfo having loaded the stored record earlier in the same request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;

namespace Obtetro.Hire.BasicMgt
{
    /// <summary>
    /// A user control holding the module form state for one request; every field is rebuilt on each
    /// request, and only the control values survive a postback.
    /// </summary>
    public class BasicMgt_DefaultModelMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public string ModelModeName = "";
        /// <summary>
        /// The module kind parsed from the query string; 1 to 5 are the values the switches below
        /// handle, and byte.Parse throws for anything outside 0 to 255.
        /// </summary>
        public byte ModelMode = 0;
        private DefaultModel oDefaultModel = new DefaultModel();
        private DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        /// <summary>
        /// Filled from the session by GetUserInfoID and stays 0 when there is none; DoPreDel writes
        /// it into IsDel.
        /// </summary>
        private int UserInfoID = 0;
        private int WebItemID = 0;
        private int TableID = 0;
        public string TableName = "";
        public string ImgExt = "";
        private int IsDel = 0;
        /// <summary>
        /// Non-zero only when the query carries UpdateID; UpFile uses 0 to tell a new record apart
        /// from an edited one.
        /// </summary>
        public int UpdateID = 0;
        /// <summary>
        /// This field and the width, height, table name and extension fields next to it are copied
        /// from the stored record by GetInfo, and only on the first load of an edit.
        /// </summary>
        public string BindImg = "";
        public string ModelWidth = "";
        public string ModelHeight = "";
        private ModelStyle oModelStyle = new ModelStyle();
        private ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
        /// <summary>
        /// The style rows for the site, reloaded on every request because CtrlBind binds them on
        /// first load and SetUpdInfo4 looks them up on postback.
        /// </summary>
        private DataTable dtModelStyle = new DataTable();
        public byte Script = 0;
        private HRProcedure oHRProcedure = new HRProcedure();
        /// <summary>
        /// Taken from the query string; the add setters store it on a new record and the delete
        /// redirect passes it back to the list.
        /// </summary>
        private int ModelPageID = 0;
        IOHelper oIOHelper = new IOHelper();

        protected TextBox txtModelName;
        protected RegularExpressionValidator EtxtModelName1;
        protected RadioButtonList rblModelPlace;
        protected RadioButtonList rblIsTitle;
        protected RadioButtonList rblShowType;
        protected TextBox txtModelWidth;
        protected TextBox txtModelHeight;
        protected RadioButtonList rboClassType;
        protected TextBox txtCustomText;
        protected TextBox txtScript;
        protected HtmlInputFile FileImg;
        protected TextBox txtImgLink;
        protected RegularExpressionValidator EtxtImgLink0;
        protected HtmlInputFile FileFlash;
        protected TextBox txtBindCon;
        protected RadioButtonList rblBindMode;
        protected TextBox txtBindTCut;
        protected TextBox txtBindCCut;
        protected TextBox txtBindTitle;
        protected TextBox txtBindContent;
        protected TextBox txtBindLink;
        protected HtmlInputFile ImgUp;
        protected RadioButtonList rblIsMore;
        protected TextBox txtMoreUrl;
        protected RadioButtonList rblStyle;
        protected TextBox txtStyleString;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        /// <summary>
        /// Runs before the button handlers, so the styles, mode, edited record and user id are all
        /// in place by the time a click event reads them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads the styles for the site value read through GetSiteBasic and sizes the
            // show-type list to how many there are.
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(int.Parse(SiteHelper.GetSiteBasic(5)));
            GetShowTypeWidth(dtModelStyle.Rows.Count);

            // Optional; when absent ModelPageID stays 0. A non-numeric value makes int.Parse
            // throw.
            if (null != Request.QueryString["ModelPageID"])
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }

            // The mode is required: without it the request is sent to the message page and
            // Response.Redirect ends the response, so nothing below runs.
            if (null == Request.QueryString["ModelMode"])
            {
                oStringHelper.MessageID = 4;

                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            else
            {
                // The display label is derived here from the mode.
                ModelMode = byte.Parse(Request.QueryString["ModelMode"]);
                ModelModeName = GetModelModeName(ModelMode);
            }

            // Binding only on first load keeps the user's selections on postback, because a rebind
            // would replace the list items and drop them.
            if (IsPostBack == false)
            {
                CtrlBind();
            }

            // Edit mode swaps the add button for the update button and loads the record. GetInfo
            // runs on postbacks too, because the update setters only overwrite some fields of
            // oDefaultModel.
            if (null != Request.QueryString["UpdateID"])
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                // Must run before btnUpdate_Click: UpImg reads TableName, and the final redirect
                // reads ModelPageID, from the loaded record.
                GetInfo(UpdateID);
            }

            // Read before the delete branches below, because DoPreDel stores this id as the IsDel
            // mark.
            UserInfoID = GetUserInfoID();

            // The branches from here to the end each perform one action and redirect, so a request
            // acts on at most one of PreDelID, NoDelID, DelID, DNOrdID and UPOrdID, checked in
            // that order.
            if (null != Request.QueryString["PreDelID"])
            {

                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);

                // Marks the record by setting IsDel to the current user id rather than removing
                // the row.
                DoPreDel(PreDelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Clears the mark by setting IsDel back to 0 through the same PreDelete call.
            if (null != Request.QueryString["NoDelID"])
            {

                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);

                // Passes the parsed id to DoNoDel, which resets IsDel to 0.
                DoNoDel(NoDelID);

                oStringHelper.MessageID = 56;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // A permanent delete, which also removes the related procedure data; this redirect
            // keeps the page id so the list reopens on the same page.
            if (null != Request.QueryString["DelID"])
            {

                int DelID = int.Parse(Request.QueryString["DelID"]);

                // Passes the parsed id to DoDel, which removes both the record and its procedure
                // data.
                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }

            // Moves a record one step by passing -1 as the order change; the UPOrdID branch below
            // passes +1 through the same call.
            if (null != Request.QueryString["DNOrdID"])
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // The step size and direction are left to UpdDefaultModelOrd; this branch only
                // supplies -1.
                int IntOrd = -1;
                oDefaultModelCollection.UpdDefaultModelOrd(OrdID, IntOrd);

                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // The mirror of the branch above, passing +1 instead of -1.
            if (null != Request.QueryString["UPOrdID"])
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);

                int IntOrd = 1;
                oDefaultModelCollection.UpdDefaultModelOrd(OrdID, IntOrd);

                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }


        /// <summary>
        /// Always replaces oDefaultModel with the stored record, which the update setters then
        /// partly overwrite; the control filling is limited to the first load so it does not
        /// overwrite what the user posted.
        /// </summary>
        private void GetInfo(int UpdateID)
        {
            // The record with this id replaces the empty object the field started with.
            oDefaultModel = oDefaultModelCollection.DefaultModel(UpdateID);
            // Skipping this on postback keeps the user's edits in the controls instead of the
            // stored values.
            if (IsPostBack == false)
            {

                // These copies sit in public fields so they are available beyond the controls;
                // TableName is needed by UpImg later.
                ModelWidth = oDefaultModel.ModelWidth;
                ModelHeight = oDefaultModel.ModelHeight;
                TableName = oDefaultModel.TableName;
                ImgExt = oDefaultModel.ImgExt;

                txtModelName.Text = oStringHelper.GetString(oDefaultModel.ModelName);

                // Each radio list is cleared and then the item whose value matches the stored
                // value as text is selected; if none matches, the list is left with no selection.
                rblModelPlace.ClearSelection();

                for (int i = 0; i < rblModelPlace.Items.Count; i++)
                {
                    if (rblModelPlace.Items[i].Value == (oDefaultModel.ModelPlace).ToString())
                    {
                        rblModelPlace.Items[i].Selected = true;
                        break;
                    }
                }

                rboClassType.ClearSelection();
                for (int i = 0; i < rboClassType.Items.Count; i++)
                {
                    if (rboClassType.Items[i].Value == oDefaultModel.ClassType)
                    {
                        rboClassType.Items[i].Selected = true;
                        break;
                    }
                }

                txtModelWidth.Text = oStringHelper.GetString(oDefaultModel.ModelWidth);
                txtModelHeight.Text = oStringHelper.GetString(oDefaultModel.ModelHeight);

                txtBindCon.Text = oDefaultModel.BindCon.ToString();

                rblBindMode.ClearSelection();
                for (int i = 0; i < rblBindMode.Items.Count; i++)
                {
                    if (rblBindMode.Items[i].Value == oDefaultModel.BindMode.ToString())
                    {
                        rblBindMode.Items[i].Selected = true;
                        break;
                    }
                }




                rblShowType.ClearSelection();
                for (int i = 0; i < rblShowType.Items.Count; i++)
                {
                    if (rblShowType .Items[i].Value == oDefaultModel.ShowType.ToString())
                    {
                        rblShowType.Items[i].Selected = true;
                        break;
                    }
                }

                rblStyle.ClearSelection();
                for (int i = 0; i < rblStyle.Items.Count; i++)
                {
                    if (rblStyle.Items[i].Value == oDefaultModel.Style.ToString())
                    {
                        rblStyle.Items[i].Selected = true;
                        break;
                    }
                }

                txtCustomText.Text = oStringHelper.GetString(oDefaultModel.CustomText);

                txtImgLink.Text = oStringHelper.GetString(oDefaultModel.ImgLink);


                // The IndexOf lookup matches on both text and value, which are the same number
                // here.
                ddlListOrder.ClearSelection();
                int DefaultIndex = ddlListOrder.Items.IndexOf(new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));

                // When the stored order is one of the numbers CtrlBind listed, such as 2 in
                // [0,1,2,3], that item is selected.
                if (DefaultIndex != -1)
                {
                    ddlListOrder.Items[DefaultIndex].Selected = true;
                }
                else
                {
                    // When the stored order is not listed, for example 7 when only 0 to 3 exist,
                    // it is added at the top and selected so saving does not change it.
                    ddlListOrder.Items.Insert(0, new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }



                txtBindTCut.Text = oDefaultModel.BindTCut.ToString();
                txtBindCCut.Text = oDefaultModel.BindCCut.ToString();
                txtStyleString.Text = oDefaultModel.StyleString;
                rblIsMore.ClearSelection();
                for (int i = 0; i < rblIsMore.Items.Count; i++)
                {
                    if (rblIsMore.Items[i].Value == oDefaultModel.IsMore.ToString())
                    {
                        rblIsMore.Items[i].Selected = true;
                        break;
                    }
                }
                txtMoreUrl.Text = oDefaultModel.MoreUrl;

                rblIsTitle.ClearSelection();
                for (int i = 0; i < rblIsTitle.Items.Count; i++)
                {
                    if (rblIsTitle.Items[i].Value == oDefaultModel.IsTitle.ToString())
                    {
                        rblIsTitle.Items[i].Selected = true;
                        break;
                    }
                }

                BindImg = oDefaultModel.BindImg;
                txtBindTitle.Text = oDefaultModel.BindTitle;
                txtBindContent.Text = oDefaultModel.BindContent;
                txtBindLink.Text = oDefaultModel.BindLink;
                // The script box is filled from CustomText, the same field as the text box above,
                // because modes 1 and 5 both store their content there.
                txtScript.Text = oDefaultModel.CustomText;
            }
        }

        /// <summary>
        /// Builds a new text or script record (modes 1 and 5). Binding, image and order fields are
        /// set to 0 or empty, and every SelectedItem read throws if that list has no selection.
        /// </summary>
        private void SetAddInfo1()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);

            // Mode 1 takes the content from the text box and any other mode from the script box,
            // so mode 5 stores its script in CustomText.
            if (ModelMode == 1)
                oDefaultModel.CustomText = txtCustomText.Text;
            else
                oDefaultModel.CustomText = txtScript.Text;

            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = 0;
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.BindTCut = 0;
            oDefaultModel.BindCCut = 0;
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            // The page id comes from the query string, so a new record belongs to the list page it
            // was created from.
            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
        }

        /// <summary>
        /// Builds a new image record (mode 2). CustomText is left empty and the link box is stored
        /// through PutString; the file extension is filled in later by UpFile.
        /// </summary>
        private void SetAddInfo2()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
            // Only the image setters take the link from the form; the other modes store an empty
            // link.
            oDefaultModel.ImgLink = oStringHelper.PutString(txtImgLink.Text);
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = 0;
            oDefaultModel.BindTCut = 0;
            oDefaultModel.BindCCut = 0;
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
        }

        /// <summary>
        /// Builds a new Flash record (mode 3): the same fields as the text setter, but with no
        /// content and no link.
        /// </summary>
        private void SetAddInfo3()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

                
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = 0;
            oDefaultModel.BindTCut = 0;
            oDefaultModel.BindCCut = 0;
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
        }

        /// <summary>
        /// Fills the edit form for text and script modes. Unlike the add setters it does not touch
        /// ImgExt, the bind image, title, content, link or page id, so those keep the values
        /// GetInfo loaded.
        /// </summary>
        private void SetUpdInfo1()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;

            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);

            if (ModelMode == 1)
                oDefaultModel.CustomText = txtCustomText.Text;
            else
                oDefaultModel.CustomText = txtScript.Text;

            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.IsDel = 0;
            // The order comes from the drop-down, which GetInfo set to the stored value; int.Parse
            // reads the number listed there.
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Fills the edit form for image mode; the extension is left as loaded, and UpFile replaces
        /// it only when a new file is sent.
        /// </summary>
        private void SetUpdInfo2()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = oStringHelper.PutString(txtImgLink.Text);
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

        }

        /// <summary>
        /// Fills the edit form for Flash mode.
        /// </summary>
        private void SetUpdInfo3()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;

            // WebItemID, TableID and TableName are not assigned here, so the loaded values are
            // kept.
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Fills the edit form for bound mode, the only setter that reads the bind count, mode,
        /// cuts and texts, and that copies column and style code from the chosen style.
        /// </summary>
        private void SetUpdInfo4()
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;

            // byte.Parse limits the bind count to 0 to 255; any other text throws and the update
            // handler reports a failure.
            oDefaultModel.BindCon = byte.Parse(txtBindCon.Text);
            oDefaultModel.BindMode = byte.Parse(rblBindMode.SelectedItem.Value);

            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);

            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);

            // Non-numeric cut lengths redirect to the list with message 13 and a label naming the
            // field, instead of the general failure message.
            try
            {
                oDefaultModel.BindTCut = int.Parse(txtBindTCut.Text);
                oDefaultModel.BindCCut = int.Parse(txtBindCCut.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "字符截取";
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }

            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

            oDefaultModel.BindTitle = txtBindTitle.Text;
            oDefaultModel.BindContent = txtBindContent.Text;
            oDefaultModel.BindLink = txtBindLink.Text;

            // Finds the style row whose StyleNo equals the chosen show type, for example the
            // filter "StyleNo=3" when the third icon is picked, and copies its TableColumn and
            // StyleCode onto the record.
            DataRow[] dr = dtModelStyle.Select("StyleNo=" + oDefaultModel.ShowType, "");

            oDefaultModel.TableColumn = dr[0]["TableColumn"].ToString(); ;
            oDefaultModel.StyleCode = dr[0]["StyleCode"].ToString(); 
        }

        /// <summary>
        /// Creates a module: fills the model for the mode, inserts it, then stores any upload. Any
        /// exception becomes message 1 on the list page.
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Modes 1 and 5 share one setter. Mode 4 has no case, so the record is inserted
                // with only the values already on the object.
                switch (ModelMode)
                {
                    case 1:
                        SetAddInfo1();
                        break;
                    case 5:
                        SetAddInfo1();
                        break;
                    case 2:
                        SetAddInfo2();
                        break;
                    case 3:
                        SetAddInfo3();
                        break;
                }

                // Add takes the model by ref, and the DefaultModelID read on the next line is
                // taken from the object after this call.
                oDefaultModelCollection.Add(ref oDefaultModel);

                // Must follow the insert, because the saved file is named after the new record's
                // id.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);

                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any failure while filling, saving or uploading is reported with message 1.
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// Saves an edited module through the update call that matches its mode, then stores any
        /// new file or bind image.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The id comes from the query string, since the update setters do not set it.
                oDefaultModel.DefaultModelID = UpdateID;

                // Modes 1 and 5 share a setter and an update call; mode 4 also updates the
                // procedure data for the record.
                switch (ModelMode)
                {
                    case 1:
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 5:
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 2:
                        SetUpdInfo2();
                        oDefaultModelCollection.UpdDefaultModelMgt2(oDefaultModel);
                        break;
                    case 3:
                        SetUpdInfo3();
                        oDefaultModelCollection.UpdDefaultModelMgt3(oDefaultModel);
                        break;
                    case 4:
                        SetUpdInfo4();
                        oDefaultModelCollection.UpdDefaultModelMgt4(oDefaultModel);
                        // Receives the whole filled model right after the bound-mode update.
                        oHRProcedure.UpdProcedure(oDefaultModel);
                        break;
                }

                // Both upload helpers run for every mode, and each one returns without doing
                // anything unless the mode is the one it handles.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);

                // Uses the TableName loaded by GetInfo, which SetUpdInfo4 leaves unchanged.
                UpImg(ModelMode, oDefaultModel.DefaultModelID, oDefaultModel.TableName);

                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            // The page id here is the stored one from GetInfo, because none of the update setters
            // change it.
            Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + oDefaultModel.ModelPageID);
        }

        /// <summary>
        /// Removes the record and then the procedure data stored under the same id.
        /// </summary>
        private void DoDel(int DelID)
        {
            oDefaultModelCollection.Delete(DelID);

            // Takes the same id that was just passed to Delete.
            oHRProcedure.DelProcedure(DelID);
        }

        /// <summary>
        /// Soft delete: IsDel holds the id of the user who marked the record, which is 0 if there
        /// is no user in the session.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {
            oDefaultModel.DefaultModelID = PreDelID;
            // Relies on Page_Load having set UserInfoID before calling this method.
            oDefaultModel.IsDel = UserInfoID;

            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

        /// <summary>
        /// Undoes the soft delete through the same PreDelete call by writing 0 into IsDel.
        /// </summary>
        private void DoNoDel(int NoDelID)
        {
            oDefaultModel.DefaultModelID = NoDelID;
            oDefaultModel.IsDel = 0;

            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

        /// <summary>
        /// First-load binding of the order list and the show-type icons, plus the default position
        /// for new modules.
        /// </summary>
        private void CtrlBind()
        {
            // A local collection that hides the field of the same name; only this method uses it.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            int TotalCon = oDefaultModelCollection.DefaultModels().Rows.Count;
            // One slot per existing record plus slot 0, which stays 0; with 3 records the list is
            // 0,1,2,3 and 0 is selected by default.
            int[] InAry = new int[TotalCon + 1];

            for (int i = 1; i <= TotalCon; i++)
            {
                InAry[i] = i;
            }
            ddlListOrder.DataSource = InAry;
            ddlListOrder.DataBind();
            // The default order 0 is the one the add setters also store.
            ddlListOrder.Items[0].Selected = true;

            // Adds a column to dtModelStyle holding each style's icon markup; the list below shows
            // this markup as its item text.
            dtModelStyle.Columns.Add("StyleIcon", Type.GetType("System.String"));

            for (int i = 0; i < dtModelStyle.Rows.Count; i++)
            {
                // Each icon path is built from the site path setting and the style number, for
                // example StyleIcon/4.gif for style 4.
                dtModelStyle.Rows[i]["StyleIcon"] = "<img src=/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/StyleIcon/" + dtModelStyle.Rows[i]["StyleNo"].ToString() + ".gif />";
            }

            // The value of each item is the style number, which the setters parse into ShowType
            // and SetUpdInfo4 uses to find the style row.
            rblShowType.DataSource = dtModelStyle;
            rblShowType.DataTextField = "StyleIcon";
            rblShowType.DataValueField = "StyleNo";
            rblShowType.DataBind();

            // New text modules default to position item 2 and image or Flash modules to item 1;
            // other modes get no default.
            switch (ModelMode)
            {
                case 1:
                    rblModelPlace.Items[2].Selected = true;
                    break;
                case 2:
                    rblModelPlace.Items[1].Selected = true;
                    break;
                case 3:
                    rblModelPlace.Items[1].Selected = true;
                    break;
            }
        }

        /// <summary>
        /// Returns the session's user id, or the field's current value (0 on a fresh request) when
        /// the session has none; the cast throws if the session holds something other than an int.
        /// </summary>
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }

            return UserInfoID;
        }

        /// <summary>
        /// Maps modes 1 to 5 to a display label; any other mode gives an empty string.
        /// </summary>
        private string GetModelModeName(byte ModelMode)
        {
            string ModelModeName = "";
            switch (ModelMode)
            {
                case 1:
                    ModelModeName = "文本";
                    break;
                case 2:
                    ModelModeName = "图片";
                    break;
                case 3:
                    ModelModeName = "FLASH";
                    break;
                case 4:
                    ModelModeName = "绑定";
                    break;
                case 5:
                    ModelModeName = "Script脚本";
                    break;
            }

            return ModelModeName;
        }

        /// <summary>
        /// Saves the bind image for bound-mode records that use the HRPosition table, and only when
        /// a file was actually posted.
        /// </summary>
        private void UpImg(byte ModelMode, int DefaultModelID, string TableName)
        {
            if (ModelMode == 4)//绑定
            {


                // Only this table name gets a bind image; other bound records are left unchanged.
                if (TableName == "HRPosition")//绑定职位
                {

                    if (ImgUp.PostedFile.ContentLength > 0)
                    {

                        string ImgName = ImgUp.PostedFile.FileName;

                        // Keeps the text after the last dot: for "a.b.gif" LastIndexOf gives 3, so
                        // four characters are removed and "gif" remains; a name with no dot gives
                        // -1 and keeps the whole name.
                        ImgExt = ImgName.Remove(0, ImgName.LastIndexOf(".") + 1);

                        if (!(oIOHelper.ChkFileExt("jpg,gif", ImgExt)))
                        {

                            oStringHelper.MessageID = 22;
                            oStringHelper.MessWord = "jpg,gif";
                            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                        }

                        // The extension is recorded before the file is written, and the file name
                        // rebuilds the path from the id and this extension.
                        oDefaultModelCollection.UpdDefaultModelBindImg(DefaultModelID, ImgExt);
                        string UpPath = Server.MapPath("/Hire/ModelFile/");
                        oIOHelper.ExDir(UpPath);
                        // The bind image is stored as id_b.ext, for example 12_b.gif, so it has a
                        // different name from the id.ext module file.
                        string FilePathName = UpPath + DefaultModelID + "_b." + ImgExt;
                        ImgUp.PostedFile.SaveAs(FilePathName);
                    }

                }

            }

        }

        /// <summary>
        /// Handles the module file for image (mode 2) and Flash (mode 3) records, saving it as
        /// id.ext under the site's ModelFile folder.
        /// </summary>
        private void UpFile(byte ModelMode, int DefaultModelID)
        {
            if (ModelMode == 2)
            {
                if (FileImg.PostedFile.ContentLength > 0)
                {

                    string ImgName = FileImg.PostedFile.FileName;

                    // The extension is taken in the same way as in UpImg, then checked against the
                    // allowed list.
                    ImgExt = ImgName.Remove(0, ImgName.LastIndexOf(".") + 1);

                    if (!(oIOHelper.ChkFileExt("jpg,gif,bmp,png", ImgExt)))
                    {

                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg,gif,bmp,png";
                        // For a new record, a rejected file also deletes the row that was just
                        // inserted, so no image module remains without its file; an edit keeps the
                        // existing record.
                        if (UpdateID == 0)
                            oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }

                    // Only the image branch records the extension in the store; the Flash branch
                    // below only writes the file.
                    oDefaultModelCollection.UpdDefaultModelImgExt(DefaultModelID, ImgExt);
                    string UpPath = Server.MapPath("/") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\ModelFile\\";
                    oIOHelper.ExDir(UpPath);
                    // For record 12 with a png upload the path ends in ModelFile\12.png, replacing
                    // any earlier file with the same extension.
                    string FilePathName = UpPath + DefaultModelID + "." + ImgExt;
                    FileImg.PostedFile.SaveAs(FilePathName);
                }
                else
                {

                    // A new image module with no file is deleted again and reported; when editing,
                    // an empty upload keeps the current file.
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
                    }
                }
            }

            // The Flash branch follows the same rules as the image branch but accepts only swf.
            if (ModelMode == 3)
            {
                if (FileFlash.PostedFile.ContentLength > 0)
                {

                    string ImgName = FileFlash.PostedFile.FileName;

                    ImgExt = ImgName.Remove(0, ImgName.LastIndexOf(".") + 1);

                    if (!(oIOHelper.ChkFileExt("swf", ImgExt)))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "swf";
                        if (UpdateID == 0)
                            oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }

                    // The Flash file goes to the same folder and uses the same id.ext naming as
                    // images.
                    string UpPath = Server.MapPath("/") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "\\ModelFile\\";
                    oIOHelper.ExDir(UpPath);
                    string FilePathName = UpPath + DefaultModelID + "." + ImgExt;
                    FileFlash.PostedFile.SaveAs(FilePathName);
                }
                else
                {
                    // A new Flash module with no file is also deleted again and reported with the
                    // same message.
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the icon list width to 8 percent per style, capped at 100: 5 styles give 40%, 13
        /// styles would give 104 and become 100%, and no styles give 0%.
        /// </summary>
        private void GetShowTypeWidth(int ModelStyleCon)
        {
            int ModelStyleWidth = 8;

            Unit oUnit = Unit.Parse("50%");

            // The 50% set above is always replaced, since both branches assign a new width.
            if (ModelStyleWidth * ModelStyleCon > 100)
            {
                oUnit = Unit.Parse(100 + "%");
            }
            else
            {
                oUnit = Unit.Parse((ModelStyleWidth * ModelStyleCon) + "%");
            }

            rblShowType.Width = oUnit;
        }
}
}
