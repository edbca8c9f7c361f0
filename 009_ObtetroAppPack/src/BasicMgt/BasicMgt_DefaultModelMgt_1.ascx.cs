/*
 * Drives an admin form that adds, edits, deletes, soft-deletes and reorders DefaultModel records
 * of five modes (text, image, Flash, binding, script) taken from the ModelMode query value.
 * Page_Load reloads the style table each request, reads ModelPageID and ModelMode, binds the lists
 * on first load and refills them from the stored record when UpdateID is present, then runs any
 * delete or reorder action named in the query string, each ending in a redirect. The button
 * handlers copy the form into the shared oDefaultModel through a mode-specific SetAddInfo or
 * SetUpdInfo method, persist it through DefaultModelCollection, and then save uploaded files named
 * after the record ID.
 */
namespace Obtetro.AppPack.BasicMgt
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;
    using Obtetro.AppPack.SysCode;
    using Obtetro.AppPack.App_Code;
    using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
    using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

    /// <summary>
    /// BasicMgt_DefaultModelMgt_1 控件的摘要说明。
    /// </summary>
    public class BasicMgt_DefaultModelMgt_1 : UserControl
    {
        #region 页面控件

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

        #endregion

        #region 属性字段

        /// <summary>
        /// Carries MessageID and, for some errors, MessWord, which every exit path appends to the
        /// redirect query string for the list page.
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared record for the whole request. GetInfo replaces it with the stored row, the Set
        /// methods overwrite its form-backed fields, and DoPreDel and DoNoDel reuse it just to
        /// carry an ID and an IsDel value.
        /// </summary>
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        /// <summary>
        /// Stays 0 until Page_Load calls GetUserInfoID. DoPreDel writes this value into IsDel, so
        /// it must be read before the delete branches run.
        /// </summary>
        int UserInfoID = 0;
        ModelStyle oModelStyle = new ModelStyle();
        ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
        /// <summary>
        /// Style rows with StyleNo, TableColumn and StyleCode columns. It is reloaded on every
        /// request, postbacks included, because SetUpdInfo4 looks rows up by StyleNo and
        /// GetShowTypeWidth sizes the style list from its row count.
        /// </summary>
        DataTable dtModelStyle = new DataTable();
        AppProcedure oAppProcedure = new AppProcedure();
        IOHelper oIOHelper = new IOHelper();

        /// <summary>
        /// Hides the base Profile member and casts Context.Profile to DefaultProfile, so this
        /// throws InvalidCastException if the configured profile is another type.
        /// </summary>
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        public string ModelModeName;  //小标题

        /// <summary>
        /// Chosen from the query string on every request. It picks the Set/Upd method and the
        /// upload branch: 1 and 5 are handled alike, 2 uploads an image, 3 a Flash file, and 4
        /// exists only on the update path.
        /// </summary>
        public byte ModelMode;//模式类别

        int WebItemID;
        int TableID; //绑定表ID
        public string TableName;//绑定表名
        /// <summary>
        /// Filled from the loaded record by GetInfo, then overwritten by UpFile or UpImg with the
        /// extension of a newly uploaded file.
        /// </summary>
        public string ImgExt;//图片类型

        int IsDel;
        /// <summary>
        /// 0 means the form is adding a record. UpFile relies on this to delete a freshly added
        /// record when its required upload is missing or rejected.
        /// </summary>
        public int UpdateID;//更新ID

        /// <summary>
        /// Public fields filled by GetInfo from the stored record, for the page markup to read;
        /// they stay null when no UpdateID is given.
        /// </summary>
        public string BindImg;
        public string ModelWidth;
        public string ModelHeight;
        public byte Script;
        /// <summary>
        /// Stays 0 when the query lacks it. New records store it, and the hard-delete redirect
        /// passes it back to the list page.
        /// </summary>
        int ModelPageID;

        #endregion
        /// <summary> 
        /// 加载页函数，计算逻辑过程
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The site setting is parsed with int.Parse, so a non-numeric value throws before
            // anything else runs.
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(int.Parse(SiteHelper.GetSiteBasic(5)));
            // Sizes the style list from the row count before binding, for example 6 styles give a
            // width of 48%.
            GetShowTypeWidth(dtModelStyle.Rows.Count);
            // Optional; int.Parse throws FormatException on a non-numeric value instead of falling
            // back to 0.
            if (Request.QueryString["ModelPageID"] != null)
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }

            if (Request.QueryString["ModelMode"] != null)
            {

                // byte.Parse accepts only 0 to 255. Any other number throws, and a mode outside 1
                // to 5 gets an empty ModelModeName and matches no branch in the button handlers.
                ModelMode = byte.Parse(Request.QueryString["ModelMode"]);
                ModelModeName = GetModelModeName(ModelMode);
            }
            else
            {
                oStringHelper.MessageID = 4;  //参数传入错误
                // Response.Redirect(string) ends the response, so nothing below runs. Every delete
                // and reorder link must therefore also carry ModelMode or it lands on this message
                // page.
                Response.Redirect("/AppPack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }


            // Binding runs only on the first request, so view state keeps the user's choices on
            // postback. Rebinding here would reset every list selection before the click handlers
            // read them.
            if (!IsPostBack)
            {
                CtrlBind();  //绑定列表
            }

            //更新设置
            if (Request.QueryString["UpdateID"] != null)
            {
                // Switches the form to update mode. GetInfo runs on every request, but it fills
                // the controls only on the first one.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;

                // This must come after CtrlBind, because GetInfo searches the already bound
                // ddlListOrder and rblShowType. On postback it still reloads oDefaultModel, so
                // properties the SetUpdInfo methods leave untouched keep their stored values.
                GetInfo(UpdateID);  //如果更新则传入
            }

            // Read before the delete branches so that DoPreDel records the current user rather
            // than 0.
            UserInfoID = GetUserInfoID(); //UserInfoID值

            #region 标记删除
            //对没有版块更新ID进行标记删除
            if (Request.QueryString["PreDelID"] != null)
            {
                // Soft delete: IsDel is set to the current user's ID and the record is kept.
                // Because each branch redirects, only the first action present in the query string
                // runs.
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                // Undoes a soft delete through the same PreDelete call, this time with IsDel set
                // to 0.
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                // Hard delete of the record and of its procedure. Unlike the other branches, the
                // redirect keeps ModelPageID so the list returns to the same page.
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }
            #endregion

            #region 位置编号
            if (Request.QueryString["DNOrdID"] != null)
            {
                // DNOrdID passes -1 and UPOrdID passes +1 as the direction to UpdDefaultModelOrd,
                // with the row ID.
                int UpdID = int.Parse(Request.QueryString["DNOrdID"]);
                int UPDIRECT = -1;
                oDefaultModelCollection.UpdDefaultModelOrd(UpdID, UPDIRECT);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);

            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int UpdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UPDIRECT = 1;
                oDefaultModelCollection.UpdDefaultModelOrd(UpdID, UPDIRECT);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);

            }
            #endregion
        }

        #region  信息类函数
        //得到信息
        private void GetInfo(int UpdateID)
        {


            // Replaces the shared record on every call, postbacks included. When the update
            // handler runs, oDefaultModel already holds the stored row and only its form-backed
            // fields get overwritten.
            oDefaultModel = oDefaultModelCollection.DefaultModel(UpdateID);
            if (!IsPostBack)
            {
                // Copied to public fields only on the first request, so on postback they stay null
                // unless the markup keeps them elsewhere.
                ModelWidth = oDefaultModel.ModelWidth;
                ModelHeight = oDefaultModel.ModelHeight;
                TableName = oDefaultModel.TableName;
                ImgExt = oDefaultModel.ImgExt;

                // Text shown in the form passes through GetString; on save, ModelName and ImgLink
                // go back through PutString.
                txtModelName.Text = oStringHelper.GetString(oDefaultModel.ModelName);


                //位置
                rblModelPlace.ClearSelection();
                // Each radio list is matched on the stored value's ToString against item values,
                // stopping at the first hit. If nothing matches, the list stays cleared and a
                // later byte.Parse of SelectedItem fails on save.
                for (int i = 0; i < rblModelPlace.Items.Count; i++)
                {
                    if (rblModelPlace.Items[i].Value == oDefaultModel.ModelPlace.ToString())
                    {
                        rblModelPlace.Items[i].Selected = true;
                        break;
                    }
                }

                //样式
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

                //方式
                rblBindMode.ClearSelection();
                for (int i = 0; i < rblBindMode.Items.Count; i++)
                {
                    if (rblBindMode.Items[i].Value == oDefaultModel.BindMode.ToString())
                    {
                        rblBindMode.Items[i].Selected = true;
                        break;
                    }
                }


                //选择样式
                rblShowType.ClearSelection();
                for (int i = 0; i < rblShowType.Items.Count; i++)
                {
                    if (rblShowType.Items[i].Value == oDefaultModel.ShowType.ToString())
                    {
                        rblShowType.Items[i].Selected = true;
                        break;
                    }
                }

                //访问方式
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
                // IndexOf compares a new ListItem by both text and value, which match the bound
                // items because they are bound from the same integers. For example, a stored
                // ListOrder of 7 against items 0 to 5 gives -1, so 7 is inserted at the top and
                // selected, and saving unchanged writes 7 back.
                int iSel = ddlListOrder.Items.IndexOf(new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));
                if (iSel != -1)
                {
                    ddlListOrder.Items[iSel].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }



                // Shown as plain numbers; SetUpdInfo4 parses them back with int.Parse and
                // redirects with an error when that fails.
                txtBindTCut.Text = oDefaultModel.BindTCut.ToString();
                txtBindCCut.Text = oDefaultModel.BindCCut.ToString();

                txtStyleString.Text = oDefaultModel.StyleString;

                //方式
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
                //类型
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
                // txtScript also shows CustomText. On save, mode 1 reads txtCustomText and the
                // other modes that use CustomText read txtScript, so both boxes start with the
                // same stored text.
                txtScript.Text = oDefaultModel.CustomText;
            }
        }




        #region 设置Add的信息

        /// <summary>
        /// Builds a new text or script record (modes 1 and 5). Binding fields are zeroed or blanked
        /// and ListOrder is 0, because the add form does not read ddlListOrder.
        /// </summary>
        private void SetAddInfo1() //文字
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            // If no item is selected, SelectedItem is null and this throws. btnSend_Click then
            // catches it and redirects with MessageID 1.
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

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
            // Only modes 1 and 5 reach here, so mode 1 takes the plain text box and mode 5 the
            // script box.
            if (ModelMode == 1)
            {
                oDefaultModel.CustomText = txtCustomText.Text;
            }
            else
            {
                //html script 自定义
                oDefaultModel.CustomText = txtScript.Text;
            }

            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = 0;



            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.BindTCut = 0;
            oDefaultModel.BindCCut = 0;

            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;


            //-----------------------------------------
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            //-----------------------------------------

            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";

        }

        /// <summary>
        /// Builds a new image record. ImgExt starts blank and is written later by UpFile through
        /// UpdDefaultModelImgExt, once Add has assigned the record ID.
        /// </summary>
        private void SetAddInfo2() //图片
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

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
            // The link goes through PutString, like ModelName.
            oDefaultModel.ImgLink = oStringHelper.PutString(txtImgLink.Text);
            oDefaultModel.ImgExt = "";
            oDefaultModel.IsDel = 0;
            oDefaultModel.ListOrder = 0;


            oDefaultModel.BindTCut = 0;
            oDefaultModel.BindCCut = 0;

            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            //-----------------------------------------
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            //-----------------------------------------

            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";

        }

        /// <summary>
        /// Builds a new Flash record. The .swf file is saved by UpFile under the record ID, and no
        /// extension is stored for this mode.
        /// </summary>
        private void SetAddInfo3() //FLASH
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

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
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            //-----------------------------------------
            oDefaultModel.BindImg = "";
            oDefaultModel.BindTitle = "";
            oDefaultModel.BindContent = "";
            oDefaultModel.BindLink = "";
            //-----------------------------------------
            oDefaultModel.ModelPageID = ModelPageID;
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";

        }

        #endregion
        #region 设置Update的信息
        /// <summary>
        /// Update counterpart of SetAddInfo1. ListOrder now comes from the dropdown, and BindTCut,
        /// BindCCut, the Bind text fields, TableColumn, StyleCode and ModelPageID are not assigned,
        /// so the stored values loaded by GetInfo carry through.
        /// </summary>
        private void SetUpdInfo1() //文字
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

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
            {
                oDefaultModel.CustomText = txtCustomText.Text;
            }
            else
            {
                //html  script 自定义
                oDefaultModel.CustomText = txtScript.Text;
            }

            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";
            oDefaultModel.IsDel = 0;
            // The dropdown holds 0 to the record count, or the stored value GetInfo inserted, so
            // this parse sees the digits bound there.
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);


            //样式代码
            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

        }

        /// <summary>
        /// ImgExt is not assigned here; it keeps the stored extension unless UpFile records a newly
        /// uploaded file's extension after the update.
        /// </summary>
        private void SetUpdInfo2() //图片
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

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

            //样式代码
            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Unlike the other update methods, this one leaves WebItemID, TableID and TableName as
        /// loaded from the stored record.
        /// </summary>
        private void SetUpdInfo3() //FLASH
        {

            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;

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

            //样式代码
            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Binding mode (4) is handled only on the update path. It reads the bind count, bind mode
        /// and cut lengths from the form, plus the column list and style code of the chosen style.
        /// </summary>
        private void SetUpdInfo4() //绑定
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);

            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //位置1：首页，2：专题栏目单元，3：栏目单元

            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            // byte.Parse limits the bind count to 0 through 255. Anything else throws and
            // btnUpdate_Click redirects with MessageID 1.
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

            // A non-numeric cut length redirects with MessageID 13 and MessWord. The redirect ends
            // the request, so the caller's own redirect does not run.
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
            //样式代码
            oDefaultModel.StyleString = txtStyleString.Text;
            //方式
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;

            oDefaultModel.BindTitle = txtBindTitle.Text;
            oDefaultModel.BindContent = txtBindContent.Text;
            oDefaultModel.BindLink = txtBindLink.Text;

            // Looks up the chosen style by its number, for example ShowType 3 gives the filter
            // "StyleNo=3", and copies the first match's TableColumn and StyleCode for
            // UpdProcedure. If no row matches, thisRow[0] throws and the update fails with
            // MessageID 1.
            DataRow[] thisRow = dtModelStyle.Select("StyleNo=" + oDefaultModel.ShowType, "");
            oDefaultModel.TableColumn = thisRow[0]["TableColumn"].ToString();
            oDefaultModel.StyleCode = thisRow[0]["StyleCode"].ToString();
        }

        #endregion 
        #endregion
        #region  btn事件、执行函数
        /// <summary>
        /// Adds a record. Modes 1 and 5 share SetAddInfo1; any other mode skips the switch but
        /// still calls Add.
        /// </summary>
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (ModelMode)
                {
                    case 1:  //CMS文字,html代码,script代码库
                        SetAddInfo1();
                        break;
                    case 5:  //CMS文字,html代码,script代码库
                        SetAddInfo1();
                        break;
                    case 2:  //CMS图片
                        SetAddInfo2();
                        break;
                    case 3:  //CMSFLASH
                        SetAddInfo3();
                        break;

                }
                // Passed by ref, and DefaultModelID is read afterwards, so the ID set by Add names
                // the uploaded file.
                oDefaultModelCollection.Add(ref oDefaultModel);
                // Must run after Add because it needs the new ID. For example, ID 42 with
                // photo.png saves 42.png, while a missing or rejected image deletes record 42
                // because UpdateID is still 0 here.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);  //img,flash
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any failure in building, adding or uploading ends on MessageID 1; the list page
                // receives 51 only when every step succeeded.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The Set methods never assign DefaultModelID, so the target ID is set here on the
                // record GetInfo already loaded in Page_Load.
                oDefaultModel.DefaultModelID = UpdateID;

                switch (ModelMode)
                {
                    case 1:  //CMS文字
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 5:  //Script脚本代码库
                        SetUpdInfo1();
                        oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel);
                        break;
                    case 2:  //CMS图片
                        SetUpdInfo2();
                        oDefaultModelCollection.UpdDefaultModelMgt2(oDefaultModel);
                        break;
                    case 3:  //CMS
                        SetUpdInfo3();
                        oDefaultModelCollection.UpdDefaultModelMgt3(oDefaultModel);
                        break;
                    case 4:
                        //绑定
                        SetUpdInfo4();
                        // Binding mode also calls UpdProcedure with the full model, including the
                        // TableColumn and StyleCode copied by SetUpdInfo4.
                        oDefaultModelCollection.UpdDefaultModelMgt4(oDefaultModel);

                        oAppProcedure.UpdProcedure(oDefaultModel);
                        break;

                }
                // UpFile acts only for modes 2 and 3, and UpImg only for mode 4 with TableName
                // "FLUnit". TableName comes from the stored record because SetUpdInfo4 leaves it
                // alone. With no new file, the existing file is kept.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);  //img,flash
                UpImg(ModelMode, oDefaultModel.DefaultModelID, oDefaultModel.TableName);  //绑定img
                oStringHelper.MessageID = 52;

            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Uses ModelPageID from the loaded record, since the update methods never change it.
            Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + oDefaultModel.ModelPageID);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Removes the record and then its procedure, both keyed by the same ID.
        /// </summary>
        private void DoDel(int DelID)
        {
            oDefaultModelCollection.Delete(DelID);
            oAppProcedure.DelProcedure(DelID);
        }
        /// <summary>
        /// Marks the record with the current user's ID, which is 0 when the session holds none.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {
            oDefaultModel.DefaultModelID = PreDelID;
            oDefaultModel.IsDel = UserInfoID;
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }
        /// <summary>
        /// Same PreDelete call as DoPreDel but with IsDel 0, which clears the mark.
        /// </summary>
        private void DoNoDel(int NoDelID)
        {
            oDefaultModel.DefaultModelID = NoDelID;
            oDefaultModel.IsDel = 0;
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }
        #endregion
        #region 下拉列表控件绑定、统计
        //控件绑定
        void CtrlBind()
        {

            // A local collection that shadows the field of the same name.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            // The array has one slot more than there are records, and slot 0 keeps its default 0.
            // For example, 4 records bind items 0 to 4 with 0 selected, and an empty table binds a
            // single item 0.
            int ListCon = oDefaultModelCollection.DefaultModels().Rows.Count;
            int[] arrayOrder = new int[ListCon + 1];
            for (int i = 1; i <= ListCon; i++)
            {
                arrayOrder[i] = i;
            }
            ddlListOrder.DataSource = arrayOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;


            //样式展示图片
            dtModelStyle.Columns.Add("StyleIcon", System.Type.GetType("System.String"));
            for (int i = 0; i < dtModelStyle.Rows.Count; i++)
            {
                dtModelStyle.Rows[i]["StyleIcon"] = "<img src=/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/StyleIcon/" + dtModelStyle.Rows[i]["StyleNo"].ToString() + ".gif />";
            }

            rblShowType.DataSource = dtModelStyle;
            rblShowType.DataTextField = "StyleIcon";
            rblShowType.DataValueField = "StyleNo";
            rblShowType.DataBind();


            // Default position for a new record, taken by index from items defined in the markup;
            // modes 1 to 3 need at least three and two items respectively. Modes 4 and 5 leave no
            // default, and on update GetInfo clears this choice and reselects the stored place.
            switch (ModelMode)
            {
                case 1:  //文字
                    rblModelPlace.Items[2].Selected = true;
                    break;
                case 2:  //图片
                    rblModelPlace.Items[1].Selected = true;
                    break;
                case 3:  //FLASH
                    rblModelPlace.Items[1].Selected = true;
                    break;
            }
        }
        #endregion


        #region 得到UserInfoID值
        /// <summary>
        /// Casts the session value with (int), so a value of any other type throws. With no session
        /// value, it returns the field's current value, which is 0 on a fresh request.
        /// </summary>
        int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
        #endregion
        #region 获得模式名称
        /// <summary>
        /// Returns an empty string for any mode outside 1 to 5.
        /// </summary>
        string GetModelModeName(byte ModelMode)
        {
            string ModelMode_Name = "";
            switch (ModelMode)
            {
                case 1:
                    ModelMode_Name = "文本";
                    break;
                case 2:
                    ModelMode_Name = "图片";
                    break;
                case 3:
                    ModelMode_Name = "FLASH";
                    break;
                case 4:
                    ModelMode_Name = "绑定";
                    break;
                case 5:
                    ModelMode_Name = "Script脚本";
                    break;

            }
            return ModelMode_Name;
        }
        #endregion

        #region 测试更新图片
        /// <summary>
        /// Saves a bound image only in mode 4 when the record's table is "FLUnit" and a non-empty
        /// file was posted. The extension is the text after the last dot, so a.b.JPG gives JPG, and
        /// a name without a dot gives the whole name because LastIndexOf returns -1 and Remove(0,
        /// 0) removes nothing.
        /// </summary>
        private void UpImg(byte ModelMode, int DefaultModelID, string TableName)
        {
            if (ModelMode == 4)
            {
                if (TableName == "FLUnit")
                {
                    if (ImgUp.PostedFile.ContentLength > 0)
                    {
                        string FileName = ImgUp.PostedFile.FileName;
                        ImgExt = FileName.Remove(0, FileName.LastIndexOf(".") + 1);
                        // A rejected extension redirects before the record is touched or the file
                        // is saved.
                        if (!oIOHelper.ChkFileExt("jpg,gif", ImgExt))
                        {
                            oStringHelper.MessageID = 22;
                            oStringHelper.MessWord = "jpg,gif";
                            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                        }
                        // The extension is stored first, then the file is written to
                        // /AppPack/ModelFile/ as <id>_b.<ext>, for example 42_b.jpg, after the
                        // folder is prepared with ExDir.
                        oDefaultModelCollection.UpdDefaultModelBindImg(DefaultModelID, ImgExt);
                        //保存图片
                        string path = Server.MapPath("/AppPack/ModelFile/");
                        oIOHelper.ExDir(path);
                        string filePath = path + DefaultModelID + "_b." + ImgExt;

                        ImgUp.PostedFile.SaveAs(filePath);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves the image (mode 2) or Flash (mode 3) upload under &lt;site
        /// root&gt;\&lt;AppPackName&gt;\ModelFile\&lt;id&gt;.&lt;ext&gt;. On add, a missing or
        /// rejected file deletes the record just created before redirecting. On update, a missing
        /// file leaves the stored file and record as they are.
        /// </summary>
        private void UpFile(byte ModelMode, int DefaultModelID)
        {
            if (ModelMode == 2)  //图片上传
            {
                if (FileImg.PostedFile.ContentLength > 0)  //有文件
                {
                    string FileName = FileImg.PostedFile.FileName;
                    // The text after the last dot becomes the extension, for example banner.PNG
                    // gives PNG, which is then checked against the allowed list.
                    ImgExt = FileName.Remove(0, FileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", ImgExt))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg,gif,bmp,png";
                        if (UpdateID == 0) oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    // Only the image branch stores the extension in the record; the Flash branch
                    // below saves the file without recording it.
                    oDefaultModelCollection.UpdDefaultModelImgExt(DefaultModelID, ImgExt);
                    string path = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "\\ModelFile\\";
                    oIOHelper.ExDir(path);
                    string filePath = path + DefaultModelID + "." + ImgExt;

                    FileImg.PostedFile.SaveAs(filePath);
                }
                else
                {
                    // For a new image record the file is required, so the row added moments before
                    // is removed and the user is sent back with message 50101.
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;  //请上传图片
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
                    }
                }
            }
            // Same flow as the image branch, but only swf is accepted and the extension is not
            // written to the record.
            if (ModelMode == 3)  //FLASH上传
            {
                if (FileFlash.PostedFile.ContentLength > 0)  //有文件
                {
                    string FileName = FileFlash.PostedFile.FileName;
                    ImgExt = FileName.Remove(0, FileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("swf", ImgExt))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "swf";
                        if (UpdateID == 0) oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    string path = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "\\ModelFile\\";
                    oIOHelper.ExDir(path);
                    string filePath = path + DefaultModelID + "." + ImgExt;

                    FileFlash.PostedFile.SaveAs(filePath);
                }
                else
                {
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;  //请上传文件
                        oDefaultModelCollection.Delete(DefaultModelID);
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
                    }
                }
            }
        }

        /// <summary>
        /// Gives 8% of width per style, capped at 100%. For example, 6 styles give 48%, 13 styles
        /// give 104% which becomes 100%, and 0 styles give 0%; the initial 50% is always replaced.
        /// </summary>
        void GetShowTypeWidth(int ModelStyleCon)
        {

            int ModelStyleW = 8;
            Unit ModelStyleSum = Unit.Parse("50%");
            if (ModelStyleW * ModelStyleCon > 100)
            {
                ModelStyleSum = Unit.Parse("100" + "%");
            }
            else
            {
                ModelStyleSum = Unit.Parse(ModelStyleW * ModelStyleCon + "%");
            }
            rblShowType.Width = ModelStyleSum;
        }

    }
}
