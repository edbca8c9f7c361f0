/*
 * Edits one page module of a chosen kind, with ModelMode 1 to 5 read from the query string, and
 * also runs list actions passed in the query string. Page_Load loads the style table and reads
 * ModelPageID and ModelMode. On first load it binds the controls, and when UpdateID is present it
 * reloads the stored record into the shared oDefaultModel field and fills the form. Query-string
 * actions (pre-delete, undo, delete, reorder) then run and redirect to the list page. On postback,
 * the add or update button copies form values onto oDefaultModel through the per-mode setter,
 * saves it, and then UpFile and UpImg store uploaded files named by the record ID. Every path ends
 * in a redirect that carries a message number.
 */
using System;
using System.Data;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.Main.BasicMgt
{
    /// <summary>
    /// Works on one record per request in oDefaultModel, which is filled either by GetInfo from
    /// storage or by the Set methods from the form; every save, delete and upload call reads it.
    /// </summary>
    public class BasicMgt_DefaultModelMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// GetInfo replaces this with the stored record when UpdateID is given, so on update the
        /// fields that the SetUpdInfo methods don't touch keep their stored values.
        /// </summary>
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        public string ModelModeName;
        /// <summary>
        /// Parsed from the query string. Modes 1 and 5 share the text setters, 2 uses the image
        /// upload, 3 the swf upload, and 4 the bound-data setter and cover image.
        /// </summary>
        public byte ModelMode;
        /// <summary>
        /// Filled from the session in Page_Load before any pre-delete runs; it stays 0 when the
        /// session holds no value.
        /// </summary>
        private int UserInfoID = 0;//管理员ID
        private ModelStyle oModelStyle = new ModelStyle();
        private ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
        /// <summary>
        /// Style rows for the current site item, reloaded at the start of every request. CtrlBind
        /// binds the ShowType list from it, and SetUpdInfo4 looks up the chosen style in it.
        /// </summary>
        private DataTable dtModelStyle = new DataTable();

        private int WebItemID;//栏目ID
        private int TableID;
        public string TableName;
        public string ImgExt;
        private int IsDel;

        /// <summary>
        /// Set from the query string on every request, postbacks included, so btnUpdate_Click can
        /// see it. It stays 0 when adding, which is how UpFile tells an add from an update.
        /// </summary>
        public int UpdateID;
        /// <summary>
        /// These are copied from the stored record only on the first, non-postback load of an
        /// update.
        /// </summary>
        public string BindImg;
        public string ModelWidth;
        public string ModelHeight;
        public byte Script;

        /// <summary>
        /// Carried on every redirect to the list page; a missing query value leaves it 0.
        /// </summary>
        public int ModelPageID;// 页面ID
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
        protected TextBox txtBindUIWidth;
        protected RadioButtonList rblBindDate;
        protected TextBox txtBindTitle;
        protected TextBox txtBindContent;
        protected TextBox txtBindLink;
        protected HtmlInputFile ImgUp;
        protected TextBox txtBindImgWidth;
        protected RadioButtonList rblIsMore;
        protected TextBox txtMoreUrl;
        protected RadioButtonList rblStyle;
        protected TextBox txtStyleString;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Loaded before anything else because CtrlBind and SetUpdInfo4 both read it. The site
            // item ID comes from the site settings as text, and int.Parse throws if that text is
            // not a number.
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)));
            #region 获取参数

            if (Request.QueryString["ModelPageID"] != null)
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }
            if (Request.QueryString["ModelMode"] != null)
            {
                // byte.Parse accepts 0 to 255. Values outside 1 to 5 give an empty mode name and
                // match no case in the switches below.
                ModelMode = byte.Parse(Request.QueryString["ModelMode"]);
                ModelModeName = GetModelModeName(ModelMode);
            }
            else//无模块类型返回错误信息
            {
                // Without a mode, the request goes to the message page. Response.Redirect with one
                // argument ends the response, so nothing below runs.
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion

            #region 初始数据
            // Controls are bound only on first load so that posted selections survive. This must
            // come before GetInfo, which selects items in the lists bound here.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Also runs on postbacks: GetInfo then reloads the record into oDefaultModel, and the
            // update handler overwrites only the fields its setter assigns.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // Read before the actions below because DoPreDel writes this ID into IsDel.
            UserInfoID = GetUserInfoID();

            #endregion

            #region 操作

            // Each action below ends the request with its redirect, so only the first parameter
            // found, in this order, takes effect. Pre-delete and hard delete report the same
            // message number, 53.
            if (Request.QueryString["PreDelID"] != null)//预删除
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);

                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }
            if (Request.QueryString["NoDelID"] != null)//取消预删除
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);

                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }
            if (Request.QueryString["DelID"] != null)//删除
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);

                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }

            #endregion

            #region 向上 向下移动

            // A down move passes -1 and an up move passes +1 to UpdDefaultModelOrd. The local
            // UpdateID here hides the field of the same name.
            if (Request.QueryString["DNOrdID"] != null)//向下移动
            {
                int UpdateID = int.Parse(Request.QueryString["DNOrdID"]);
                int updown = -1;
                oDefaultModelCollection.UpdDefaultModelOrd(UpdateID, updown);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }
            if (Request.QueryString["UPOrdID"] != null)//向上移动
            {
                int UpdateID = int.Parse(Request.QueryString["UPOrdID"]);
                int updown = 1;
                oDefaultModelCollection.UpdDefaultModelOrd(UpdateID, updown);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }

            #endregion
        }
        #region 获取修改值

        private void GetInfo(int UpdateID)
        {
            // Loaded on every call so that the update handler starts from the stored values. The
            // form controls are filled only on first load, so they don't overwrite what the user
            // posted.
            oDefaultModel = oDefaultModelCollection.DefaultModel(UpdateID);

            if (!IsPostBack)
            {
                ModelWidth = oDefaultModel.ModelWidth;
                ModelHeight = oDefaultModel.ModelHeight;
                TableName = oDefaultModel.TableName;
                ImgExt = oDefaultModel.ImgExt;
                txtModelName.Text = oStringHelper.GetString(oDefaultModel.ModelName);
                rblModelPlace.ClearSelection();
                // Each radio list is matched by comparing item values with the stored value's
                // text. For example, ModelPlace 2 selects the item whose value is "2"; with no
                // match, the cleared list keeps nothing selected.
                for (int i = 0; i < rblModelPlace.Items.Count; i++)
                {
                    if (rblModelPlace.Items[i].Value == oDefaultModel.ModelPlace.ToString())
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
                    if (rblShowType.Items[i].Value == oDefaultModel.ShowType.ToString())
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
                ddlListOrder.ClearSelection();
                // IndexOf finds an item equal in both text and value. If the stored order is not
                // in the 0..N list that CtrlBind built (for example order 7 with only 3 records),
                // it is inserted at the top and selected, so the update posts it back unchanged.
                int temp = ddlListOrder.Items.IndexOf(new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));
                if (temp != -1)
                {
                    ddlListOrder.Items[temp].Selected = true;
                }
                else
                {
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
                // In bound-data mode the more-link box is disabled, so it can't be edited from
                // this form.
                if (ModelMode == 4)
                {
                    txtMoreUrl.Enabled = false;
                }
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
                // Script mode stores its text in CustomText like text mode does. Both boxes
                // therefore receive the same stored value, and the setters choose which box to
                // save by mode.
                txtScript.Text = oDefaultModel.CustomText;
                txtBindImgWidth.Text = oDefaultModel.BindImgWidth;
                txtBindUIWidth.Text = oDefaultModel.BindUIWidth;
                rblBindDate.ClearSelection();
                for (int i = 0; i < rblBindDate.Items.Count; i++)
                {
                    if (rblBindDate.Items[i].Value == oDefaultModel.BindDate.ToString())
                    {
                        rblBindDate.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        #endregion

        #region 按类型赋新值

        //文本
        private void SetAddInfo1()//添加
        {
            // Builds a new text or script module. Layout fields come from the form, every binding
            // field is reset to 0 or empty, and ListOrder and IsDel start at 0. CustomText comes
            // from txtCustomText in mode 1 and from txtScript otherwise, which is how mode 5 is
            // stored.
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            // SelectedItem is read directly, so each radio list needs a selection; an exception
            // here ends in message 1 from btnSend_Click.
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;
            oDefaultModel.TableName = "";
            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = 0;
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            if (ModelMode == 1)
            {
                oDefaultModel.CustomText = txtCustomText.Text;
            }
            else
            {
                oDefaultModel.CustomText = txtScript.Text;
            }

            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "" ;
            oDefaultModel.ImgExt = "" ;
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
            oDefaultModel.ModelPageID = ModelPageID; //模版页面类型
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        // 图片
        private void SetAddInfo2()//添加
        {
            // Same as the text setter, except that CustomText is empty and ImgLink holds the
            // entered link. The image file and its extension are handled afterwards by UpFile.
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
            oDefaultModel.ShowType = 0;
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            oDefaultModel.CustomText = "";
            oDefaultModel.ModelMode = ModelMode;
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
            oDefaultModel.ModelPageID = ModelPageID; //模版页面类型
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        // FLASH
        private void SetAddInfo3()//添加
        {
            // Flash variant with no text and no image link; the swf file is saved afterwards by
            // UpFile under the record ID.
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
            oDefaultModel.ShowType = 0;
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
            oDefaultModel.ModelPageID = ModelPageID; //模版页面类型
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        //文本
        private void SetUpdInfo1()//修改
        {
            // Update counterpart of SetAddInfo1. It writes onto the record loaded by GetInfo, so
            // fields it doesn't set, such as ImgExt and the Bind fields, keep their stored values.
            // ListOrder is taken from the order list here instead of being reset.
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
            oDefaultModel.ShowType = 0;
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            if (ModelMode == 1)
            {
                oDefaultModel.CustomText =txtCustomText.Text;
            }
            else
            {
                oDefaultModel.CustomText = txtScript.Text;
            }
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.IsDel = 0;
            // Parses the selected order, for example "3". The list holds only numbers: the
            // integers from CtrlBind or a stored ListOrder inserted by GetInfo.
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);

            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        // 图片
        private void SetUpdInfo2()//修改
        {
            // Update for image modules. ImgExt is left as stored, because UpFile changes it only
            // when a new image is posted.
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
            oDefaultModel.ShowType = 0;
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

        // FLASH
        private void SetUpdInfo3()//修改
        {
            // Flash update. Unlike the other update setters, it leaves WebItemID, TableID and
            // TableName as they were loaded.
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;

            oDefaultModel.BindCon = 0;
            oDefaultModel.BindMode = 0;
            oDefaultModel.ShowType = 0;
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

        //数据绑定 
        private void SetUpdInfo4()//修改
        {
            // The only setter for bound-data modules, since btnSend_Click has no case for mode 4.
            // It keeps WebItemID, TableID, TableName and BindImg from the stored record and reads
            // the binding settings from the form.
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            // BindCon is parsed as a byte, so only 0 to 255 is accepted. Other text throws, and
            // the update reports message 1.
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

            // A non-numeric title or content cut length redirects to the list with message 13 and
            // the field label in MessWord instead of saving.
            try
            {
                oDefaultModel.BindTCut = int.Parse(txtBindTCut.Text);
                oDefaultModel.BindCCut = int.Parse(txtBindCCut.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "字符截取";
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&ModelPageID=" + ModelPageID);
            }
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

            oDefaultModel.BindTitle = txtBindTitle.Text;
            oDefaultModel.BindContent = txtBindContent.Text;
            oDefaultModel.BindLink = txtBindLink.Text;
            // Copies the column list and code of the chosen style. For example, ShowType 3 filters
            // with "StyleNo=3" and takes the first matching row. The ShowType list is bound from
            // this same table, so the selected number has a row as long as the table is unchanged
            // between requests.
            DataRow[] dr = dtModelStyle.Select("StyleNo=" + oDefaultModel.ShowType, "");
            oDefaultModel.TableColumn = dr[0]["TableColumn"].ToString();
            oDefaultModel.StyleCode = dr[0]["StyleCode"].ToString();
            oDefaultModel.BindDate = byte.Parse(rblBindDate.SelectedItem.Value);
            oDefaultModel.BindImgWidth = txtBindImgWidth.Text;
            oDefaultModel.BindUIWidth = txtBindUIWidth.Text;
        }

        #endregion

        #region  事件

        protected void btnSend_Click(object sender, System.EventArgs e)//添加
        {
            try
            {
                // Mode 5 reuses the text setter, which stores txtScript into CustomText for any
                // mode other than 1.
                switch (ModelMode)
                {
                    case 1://1文本
                        SetAddInfo1();
                        break;
                    case 5://5脚本
                        SetAddInfo1();
                        break;
                    case 2://图片
                        SetAddInfo2();
                        break;
                    case 3://FLASH
                        SetAddInfo3();
                        break;
                }
                // oDefaultModel is passed by reference, and its DefaultModelID is read right
                // after, so the upload names the file with the ID the model holds once Add
                // returns.
                oDefaultModelCollection.Add(ref oDefaultModel);
                // UpFile may delete the record just added and redirect if the file is missing or
                // has a wrong extension.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);

                oStringHelper.MessageID = 51;

            }
            catch
            {
                // Any exception from parsing, saving or uploading becomes message 1, and the
                // redirect below runs in both cases.
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);

        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The ID from the query string is set before the setter, so the collection update
                // targets the loaded record.
                oDefaultModel.DefaultModelID = UpdateID;
                switch (ModelMode)
                {
                    case 1://文本
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 5://脚本
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 2://图片
                        SetUpdInfo2();
                        oDefaultModelCollection.UpdDefaultModelMgt2(oDefaultModel);
                        break;
                    case 3://FLASH
                        SetUpdInfo3();
                        oDefaultModelCollection.UpdDefaultModelMgt3(oDefaultModel);
                        break;
                    case 4://数据绑定
                        SetUpdInfo4();
                        oDefaultModelCollection.UpdDefaultModelMgt4(oDefaultModel);
                        break;
                }
                // Files are handled after the record is saved. UpFile acts only in modes 2 and 3
                // and UpImg only in mode 4, so each call does nothing in the other modes.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);//上传文件
                UpImg(ModelMode, oDefaultModel.DefaultModelID, oDefaultModel.TableName);//上传绑定项单封面
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Uses the record's ModelPageID as loaded by GetInfo, which the update setters never
            // change.
            Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + oDefaultModel.ModelPageID);

        }

        #endregion

        #region 操作

        private void DoDel(int DelID)//删除
        {
            // Removes the record outright, unlike DoPreDel, which only marks it.
            oDefaultModelCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)//预删除
        {
            // Marks the record by writing the current admin's ID into IsDel; DoNoDel reverses this
            // through the same PreDelete call.
            oDefaultModel.DefaultModelID = PreDelID;
            oDefaultModel.IsDel = UserInfoID;
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

        private void DoNoDel(int NoDelID)//取消预删除
        {
            // Writes IsDel 0 through the same PreDelete call that DoPreDel uses.
            oDefaultModel.DefaultModelID = NoDelID;
            oDefaultModel.IsDel = 0;
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

        #endregion

        #region 初始列表

        private void CtrlBind()
        {
            // This local collection hides the field of the same name. The record count from
            // DefaultModels sets how many order positions are offered.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            int PageSize = oDefaultModelCollection.DefaultModels().Rows.Count;
            // The array is one longer than the count, and slot 0 stays 0. With 3 records the list
            // reads 0, 1, 2, 3, and the first item, 0, is selected by default.
            int[] OrderNum = new int[PageSize + 1];
            for (int i = 1; i <= PageSize; i++)
            {
                OrderNum[i] = i;
            }
            ddlListOrder.DataSource = OrderNum;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
            // The ShowType choices are the StyleNo values of the current site item's styles, used
            // as both text and value.
            rblShowType.DataSource = dtModelStyle;
            rblShowType.DataTextField = "StyleNo";
            rblShowType.DataValueField = "StyleNo";
            rblShowType.DataBind();
            #region 设置默认值
            // Default place for a new module: mode 1 selects the third item, and modes 2 and 3 the
            // second. Other modes get no default here, and on update GetInfo clears and reselects
            // these items.
            switch (ModelMode)
            {
                case 1://添加文本市为中区
                    rblModelPlace.Items[2].Selected = true;
                    break;
                case 2://添加图片时为左区
                    rblModelPlace.Items[1].Selected = true;
                    break;
                case 3://添加FLASH时为左区
                    rblModelPlace.Items[1].Selected = true;
                    break;
            }
            #endregion
        }

        #endregion

        #region 获取管理功能编号/模块类型名称

        private int GetUserInfoID()
        {
            // The session value is cast straight to int. With no session entry the field keeps its
            // current value, which is 0 on a fresh request.
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

        /// <summary>
        /// Returns the label for modes 1 to 5 and an empty string for any other number.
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

        #endregion
        /// <summary>
        /// 上传绑定项目的单封面
        /// </summary>
        /// <param name="ModelMode"></param>
        /// <param name="DefaultModelID"></param>
        /// <param name="TableName"></param>
        private void UpImg(byte ModelMode, int DefaultModelID, string TableName)
        {
            // Saves a cover image only for bound modules whose table is one of three names, and
            // only when a file was posted. The extension is checked against jpg and gif and
            // written to the record before the file is saved as ID_b.ext; for example, record 42
            // with cover.jpg becomes 42_b.jpg.
            if (ModelMode == 4)
            {
                if (TableName == "NWTopic" || TableName == "COPItem" || TableName == "SFPItem")
                {
                    if (ImgUp.PostedFile.ContentLength > 0)
                    {
                        string FileExt = ImgUp.PostedFile.FileName;
                        // The extension is everything after the last dot of the posted file name,
                        // so "cover.JPG" gives "JPG". A name without a dot keeps the whole name,
                        // because LastIndexOf returns -1 and nothing is removed.
                        ImgExt = FileExt.Remove(0, FileExt.LastIndexOf(".") + 1);
                        if (!oIOHelper.ChkFileExt("jpg,gif", ImgExt))//检验文件类型
                        {
                            oStringHelper.MessageID = 22;
                            oStringHelper.MessWord = "jpg,gif";
                            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&ModelPageID=" + ModelPageID);
                        }
                        oDefaultModelCollection.UpdDefaultModelBindImg(DefaultModelID, ImgExt);  //更新模块表中文件的扩展名
                        string FilePath = Server.MapPath("/Main/ModelFile/");
                        oIOHelper.ExDir(FilePath);
                        string DestiPath = FilePath + DefaultModelID + "_b." + ImgExt;
                        ImgUp.PostedFile.SaveAs(DestiPath);//文件上传
                    }
                }
            }
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="ModelMode"></param>
        /// <param name="DefaultModelID"></param>
        private void UpFile(byte ModelMode, int DefaultModelID)
        {
            // Handles the main file for image and flash modules. When adding (UpdateID 0), a bad
            // extension or a missing file deletes the record that btnSend_Click just created and
            // then redirects. When updating, a missing file keeps the current file.
            if (ModelMode == 2)
            {
                if (FileImg.PostedFile.ContentLength > 0)
                {
                    string FileExt = FileImg.PostedFile.FileName;
                    ImgExt = FileExt.Remove(0, FileExt.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", ImgExt))//检验文件类型
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg,gif,bmp,png";
                        if (UpdateID == 0)
                            oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&ModelPageID=" + ModelPageID);
                    }
                    // Only image mode stores the extension on the record; the flash branch below
                    // saves the file without updating it.
                    oDefaultModelCollection.UpdDefaultModelImgExt(DefaultModelID, ImgExt);  //更新模块表中文件的扩展名
                    string FilePath = Server.MapPath("/") + "Main\\ModelFile\\";
                    oIOHelper.ExDir(FilePath);
                    // The file is named by record ID, so record 42 with photo.png is saved as
                    // 42.png, and a later upload with the same extension replaces it.
                    string DestiPath = FilePath + DefaultModelID + "." + ImgExt;
                    FileImg.PostedFile.SaveAs(DestiPath);//文件上传
                }
                else
                {
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 27;
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
                    }
                }
            }
            // Mirrors the image branch but accepts only swf, with the same rollback of a new
            // record when the file is missing or rejected.
            if (ModelMode == 3)
            {
                if (FileFlash.PostedFile.ContentLength > 0)
                {
                    string FileExt = FileFlash.PostedFile.FileName;
                    ImgExt = FileExt.Remove(0, FileExt.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("swf", ImgExt))//检验文件类型
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "swf";
                        if (UpdateID == 0)
                            oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&ModelPageID=" + ModelPageID);
                    }
                    string FilePath = Server.MapPath("/") + "Main\\ModelFile\\";
                    oIOHelper.ExDir(FilePath);
                    string DestiPath = FilePath + DefaultModelID + "." + ImgExt;
                    FileFlash.PostedFile.SaveAs(DestiPath);//文件上传
                }
                else
                {
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 27;
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
                    }
                }
            }
        }
    }
}
