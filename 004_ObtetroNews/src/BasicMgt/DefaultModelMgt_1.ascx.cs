/*
 * Drives an admin form that adds, edits, reorders and deletes page modules, whose kind comes from
 * the ModelMode query value and is named by GetModelModeName. Page_Load runs on every request. It
 * loads the style table, sizes the style picker and reads ModelPageID and ModelMode. On first load
 * it binds the lists, and it loads the stored record whenever UpdateID is present. It then acts on
 * any PreDelID, NoDelID, DelID, DNOrdID or UPOrdID value and redirects. On postback, the add and
 * update handlers copy the form into the shared oDefaultModel through the SetAddInfo or SetUpdInfo
 * method that ModelMode selects, save it, and pass uploads to UpFile and UpImg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;
using System.Data.SqlClient;
using System.Text;
using Obtetro.News.App_Code;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.News.BasicMgt
{
    /// <summary>
    /// User control behind the module form; every outcome, success or failure, ends in
    /// Response.Redirect to a list page carrying a MessageId for that page to show.
    /// </summary>
    public class BasicMgt_DefaultModelMgt_1 : System.Web.UI.UserControl
    {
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

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared across the whole request: GetInfo replaces it with the stored record, the Set
        /// methods write form values into it, and the save, upload and delete methods all read its
        /// DefaultModelID from here.
        /// </summary>
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        /// <summary>
        /// Stays 0 until GetUserInfoID finds a session value; DoPreDel writes it into IsDel, so it
        /// must be read first.
        /// </summary>
        private int UserInfoID = 0;                               //当前管理员iD
        public string ModelModeName;                            //模型模式名称,文本等
        /// <summary>
        /// Parsed from the query string in Page_Load and used as the switch key in CtrlBind, both
        /// button handlers, UpFile and UpImg; a request without it is redirected away before
        /// anything else runs.
        /// </summary>
        public byte ModelMode;                                  //模型模式
        private int WebItemID;                                  //频道ID
        public string BindImg = "";                               //绑定图片
        private int TableID;                                    //数据表ID
        public string TableName;                                //数据表名称
        /// <summary>
        /// Overwritten by UpFile or UpImg with the extension cut from the uploaded file name.
        /// </summary>
        public string ImgExt;                                   //绑定图片扩展名
        private int IsDel;                                      //是否删除
        /// <summary>
        /// Remains 0 for an add; UpFile relies on that 0 to tell a first add, where a file is
        /// required, from an edit, where an empty upload keeps the old file.
        /// </summary>
        public int UpdateID;                                    //修改iD
        public string ModelWidth;                               //模块宽度
        public string ModelHeight;                              //模块高度
        public byte Script;                                     // 脚本
        private int ModelPageID;                                //模块页面ID
        private ModelStyle oModelStyle = new ModelStyle();
        private ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
        /// <summary>
        /// Refilled on every request in Page_Load, because GetShowTypeWidth, CtrlBind and
        /// SetUpdInfo4 all read it and a DataTable field does not survive between requests.
        /// </summary>
        private DataTable dtModelStyle = new DataTable();       //模型风格表
        private NWProcedure oNWProcedure = new NWProcedure();
        private IOHelper oIOHelper = new IOHelper();

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }
  
        protected void Page_Load(object sender, EventArgs e)
        {
            // The style group id is a site setting parsed with int.Parse, so a missing or
            // non-numeric setting makes every request to this control fail here.
            dtModelStyle = oModelStyleCollection.ListModelStyleByItem(int.Parse(SiteHelper.GetSiteBasic(SiteBasicItem.ModelStyleItem)));
            // Runs before any redirect check, so the picker width is set even on requests that
            // leave at once.
            GetShowTypeWidth(dtModelStyle.Rows.Count);
            if (Request.QueryString["ModelPageID"] != null)
            {
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }
            if (Request.QueryString["ModelMode"] != null)
            {
                // byte.Parse accepts 0 to 255; a non-numeric or larger value throws here rather
                // than falling to the redirect branch below.
                ModelMode = byte.Parse(Request.QueryString["ModelMode"]);
                ModelModeName = GetModelModeName(ModelMode);       //GetModelModeName()模型模式方法
            }
            else
            {
                oStringHelper.MessageID = 4;                     //异常访问用MessageID = 4 
                // Response.Redirect ends the request at this point, so nothing below runs for a
                // request without ModelMode.
                Response.Redirect("/News/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
   
            if (!IsPostBack)                                       //如果不是上传回发
            {
                // Binding only on first load lets ViewState keep the user's selections on
                // postback; CtrlBind must come before GetInfo so the order list and style list
                // exist when GetInfo selects items in them.
                CtrlBind();
            }
            // This block runs on postbacks too, so btnUpdate stays visible and oDefaultModel
            // already holds the stored record when btnUpdate_Click runs after Page_Load.
            if (Request.QueryString["UpdateID"] != null)           //如果修改ID不为空
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);         //添加表单中显示该ID
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // Read before the delete branches because DoPreDel stores UserInfoID in the record.
            UserInfoID = GetUserInfoID();                        //管理员ID获取

            // The action branches below each redirect and so end the request; when several keys
            // are present, only the first one in this order is handled.
            if (Request.QueryString["PreDelID"] != null)                 //预订删除ID
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }


            if (Request.QueryString["NoDelID"] != null)                   //取消预订
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DelID"] != null)                    //确定删除
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // ModelPageID is 0 here when the query string did not carry one.
                Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + ModelPageID);
            }

            // id and ord are shared by the two reorder branches; only the sign of ord, -1 or 1,
            // differs between them.
            int id, ord; ;
            if (Request.QueryString["DNOrdID"] != null)//下移
            {
                id = int.Parse(Request.QueryString["DNOrdID"]);
                ord = -1;
                // The record id and the step are passed together; the stored order itself is
                // changed inside UpdDefaultModelOrd.
                oDefaultModelCollection.UpdDefaultModelOrd(id, ord);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)//上移
            {
                id = int.Parse(Request.QueryString["UPOrdID"]);
                ord = 1;
                oDefaultModelCollection.UpdDefaultModelOrd(id, ord);
                oStringHelper.MessageID = 52;
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)//修改绑定数据
        {   
            // The record is loaded on every request, but controls are filled only on first load;
            // on postback only oDefaultModel is refreshed, so typed edits are not overwritten.
            oDefaultModel = oDefaultModelCollection.DefaultModel(UpdateID);
            if (!IsPostBack)         //如果不是上传回发
            {
                // These public fields keep stored width, height, table name and extension for the
                // markup to read, next to the text boxes filled below.
                ModelWidth = oDefaultModel.ModelWidth;     //模块宽度
                ModelHeight = oDefaultModel.ModelHeight;   //模块高度
                TableName = oDefaultModel.TableName;       //数据表名称
                ImgExt = oDefaultModel.ImgExt;             //图片扩展名
                txtModelName.Text = oStringHelper.GetString(oDefaultModel.ModelName);
                // Each list is cleared and then scanned for the item whose Value equals the stored
                // value as a string; with no match the list is left with nothing selected.
                rblModelPlace.ClearSelection();           //模块位置清空选项
                for (int i = 0; i < rblModelPlace.Items.Count; i++)
                {
                    if (rblModelPlace.Items[i].Value == oDefaultModel.ModelPlace.ToString())
                    {
                        rblModelPlace.Items[i].Selected = true;    //模块位置显示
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
                // BindCon, BindTCut and BindCCut are shown as plain ToString text, while ModelName
                // and the custom text go through oStringHelper.GetString, the counterpart of the
                // PutString used when saving.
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
                // IndexOf finds an item equal to a new ListItem whose text and value are both the
                // stored order; for example, stored order 3 with items 0 to 5 selects index 3.
                int itmOrd = ddlListOrder.Items.IndexOf(new ListItem(oDefaultModel.ListOrder.ToString(), oDefaultModel.ListOrder.ToString()));
                if (itmOrd != -1)
                    ddlListOrder.Items[itmOrd].Selected = true;
                else
                {
                    // An order outside the bound range, such as 7 when only 0 to 5 exist, is
                    // inserted at the top and selected, so the saved order is still shown and
                    // submitted unchanged.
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
                // BindImg is exposed as a public field for the markup rather than put into a
                // control.
                BindImg = oDefaultModel.BindImg;
                txtBindTitle.Text = oDefaultModel.BindTitle;
                txtBindContent.Text = oDefaultModel.BindContent;
                txtBindLink.Text = oDefaultModel.BindLink;
                // The script box is filled from CustomText as well, since text and script modules
                // keep their content in the same field.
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

        /// <summary>
        /// Builds a new text or script module, used for ModelMode 1 and 5. Every field is set, and
        /// all binding, image and table fields are blanked or zeroed.
        /// </summary>
        private void SetAddInfo1()    //文本模型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);  //设置模块名称
            // SelectedItem is read directly, so each of these radio lists needs a selection when
            // the form posts.
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);//模块位置
            oDefaultModel.ModelWidth = txtModelWidth.Text;                         //模块宽度
            oDefaultModel.ModelHeight = txtModelHeight.Text;                       //模块高度
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;             //类型
            oDefaultModel.WebItemID = 0;                                           //绑定频道
            oDefaultModel.TableID = 0;                                             //数据表ID 0为空
            oDefaultModel.TableName = "";                                          //数据表名称 空为False
            oDefaultModel.BindCon = 0;                                             //绑定条数 0为全部
            oDefaultModel.BindMode = 0;                                            //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);         //样式
            // Mode 1 takes the plain text box and every other mode that reaches here, 5 in
            // practice, takes the script box, both into CustomText.
            if (ModelMode == 1)
            {
                oDefaultModel.CustomText = txtCustomText.Text;
            }
            else
            {
                oDefaultModel.CustomText = txtScript.Text;
            }
            oDefaultModel.ModelMode = ModelMode;                                   //模型样式
            oDefaultModel.ImgLink = "";                                            //图片链接
            oDefaultModel.ImgExt = "";                                             //图片扩展名
            oDefaultModel.IsDel = 0;                                               //{1、待删除 0、正常}
            // New modules start at order 0; the order list only matters on edit.
            oDefaultModel.ListOrder = 0;                                           //顺序
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);     //标题显示
            oDefaultModel.BindTCut = 0;                                            //绑定标题
            oDefaultModel.BindCCut = 0;                                            //绑定内容
            oDefaultModel.StyleString = txtStyleString.Text;                       //绑定风格
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);       //是否显示
            oDefaultModel.MoreUrl = txtMoreUrl.Text;                               //url路劲
            oDefaultModel.BindImg = "";                                            //绑定图片
            oDefaultModel.BindTitle = "";                                          //绑定标题
            oDefaultModel.BindContent = "";                                        //绑定内容
            oDefaultModel.BindLink = "";                                           //绑定链接
            oDefaultModel.ModelPageID = ModelPageID;                               //模块页面ID
            oDefaultModel.TableColumn = "";                                        //绑定字段
            oDefaultModel.StyleCode = "";                                          //风格代码
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        /// <summary>
        /// Builds a new image module for ModelMode 2. It matches SetAddInfo1 except that CustomText
        /// is emptied and the image link is taken from txtImgLink through PutString.
        /// </summary>
        private void SetAddInfo2()     //绑定类型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);   // 设置模块名称
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);  //模块位置
            oDefaultModel.ModelWidth = txtModelWidth.Text;                               //模块宽度
            oDefaultModel.ModelHeight = txtModelHeight.Text;                             //模块高度
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;                   //类型
            oDefaultModel.WebItemID = 0;                                                 //绑定频道
            oDefaultModel.TableID = 0;   //数据表ID 0为空
            oDefaultModel.TableName = "";   //数据表名称 空为False
            oDefaultModel.BindCon = 0;   //绑定条数 0为全部
            oDefaultModel.BindMode = 0;   //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);   //样式
            oDefaultModel.CustomText = "";   //自定义文本
            oDefaultModel.ModelMode = ModelMode;   //模型样式
            oDefaultModel.ImgLink = oStringHelper.PutString(txtImgLink.Text);   //图片链接
            // The extension stays empty here and is written later by UpFile through
            // UpdDefaultModelImgExt, once the record has an id.
            oDefaultModel.ImgExt = "";   //图片扩展名
            oDefaultModel.IsDel = 0;   //{1、待删除 0、正常}
            oDefaultModel.ListOrder = 0;
            oDefaultModel.BindTCut = 0;   //绑定标题
            oDefaultModel.BindCCut = 0;   //绑定内容
            oDefaultModel.StyleString = txtStyleString.Text;  //绑定风格
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);  //是否显示
            oDefaultModel.MoreUrl = txtMoreUrl.Text;   //url路劲
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);   //标题显示
            oDefaultModel.BindImg = "";   //绑定图片
            oDefaultModel.BindTitle = "";   //绑定标题
            oDefaultModel.BindContent = "";   //绑定内容
            oDefaultModel.BindLink = "";   //绑定链接
            oDefaultModel.ModelPageID = ModelPageID; //模块页面ID
            oDefaultModel.TableColumn = "";
            oDefaultModel.StyleCode = "";
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        /// <summary>
        /// Builds a new Flash module for ModelMode 3, keeping only layout, title, style and
        /// more-link values from the form and emptying every content field.
        /// </summary>
        private void SetAddInfo3()    //FLASH模型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);   // 设置模块名称
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);//模块位置
            oDefaultModel.ModelWidth = txtModelWidth.Text;                          //模块宽度
            oDefaultModel.ModelHeight = txtModelHeight.Text;                        //模块高度
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;              //类型
            oDefaultModel.WebItemID = 0;    //绑定频道
            oDefaultModel.TableID = 0;   //数据表ID 0为空
            oDefaultModel.TableName = "";   //数据表名称 空为False
            oDefaultModel.BindCon = 0;   //绑定条数 0为全部
            oDefaultModel.BindMode = 0;   //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);   //样式
            oDefaultModel.CustomText = "";   //自定义文本
            oDefaultModel.ModelMode = ModelMode;   //模型样式
            oDefaultModel.ImgLink = "";   //图片链接
            oDefaultModel.ImgExt = "";   //图片扩展名
            oDefaultModel.IsDel = 0;   //{1、待删除 0、正常}
            oDefaultModel.ListOrder = 0;
            oDefaultModel.BindTCut = 0;   //绑定标题
            oDefaultModel.BindCCut = 0;   //绑定内容
            oDefaultModel.StyleString = txtStyleString.Text;                          //绑定风格
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);          //是否显示
            oDefaultModel.MoreUrl = txtMoreUrl.Text;                                  //url路劲
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);        //标题显示
            oDefaultModel.BindImg = "";                                               //绑定图片
            oDefaultModel.BindTitle = "";                                             //绑定标题
            oDefaultModel.BindContent = "";                                           //绑定内容
            oDefaultModel.BindLink = "";                                              //绑定链接
            oDefaultModel.ModelPageID = ModelPageID;                                  //模块页面ID
            oDefaultModel.TableColumn = "";                                           //绑定字段
            oDefaultModel.StyleCode = "";                                             //风格代码
            oDefaultModel.BindDate = 0;                                               //绑定日期
            oDefaultModel.BindImgWidth = "";                                          //绑定图片宽度
            oDefaultModel.BindUIWidth = "";                                           //绑定文字宽度
            // The last three assignments repeat the values set just above and leave the result
            // unchanged.
            oDefaultModel.BindDate = 0;
            oDefaultModel.BindImgWidth = "";
            oDefaultModel.BindUIWidth = "";
        }

        /// <summary>
        /// Prepares an edit of a text or script module. Only the fields listed here are
        /// overwritten. ImgExt, BindImg, BindTCut, ModelPageID and the others keep the values
        /// GetInfo loaded earlier in the same request.
        /// </summary>
        private void SetUpdInfo1()          //文本模型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0; //数据表ID 0为空
            oDefaultModel.TableName = ""; //数据表名称 空为False
            oDefaultModel.BindCon = 0; //绑定条数 0为全部
            oDefaultModel.BindMode = 0; //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);
            // Same source choice as in SetAddInfo1: mode 1 reads txtCustomText, others read
            // txtScript.
            if (ModelMode == 1)
            {
                oDefaultModel.CustomText = txtCustomText.Text;
            }
            else
            {
            	oDefaultModel.CustomText = txtScript.Text;
            }
            oDefaultModel.ModelMode = ModelMode;
            oDefaultModel.ImgLink = "";   //图片链接
            oDefaultModel.IsDel = 0; //{1、待删除 0、正常}
            // Unlike the add path, the order is taken from the list, which GetInfo filled with the
            // stored order.
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Prepares an edit of an image module: it clears CustomText, takes the link from
        /// txtImgLink, and leaves ImgExt as loaded so an edit with no new file keeps the old
        /// extension.
        /// </summary>
        private void SetUpdInfo2()          //绑定类型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.WebItemID = 0;
            oDefaultModel.TableID = 0;   //数据表ID 0为空
            oDefaultModel.TableName = "";   //数据表名称 空为False
            oDefaultModel.BindCon = 0;   //绑定条数 0为全部
            oDefaultModel.BindMode = 0;   //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);   //样式
            oDefaultModel.CustomText = "";   //自定义文本
            oDefaultModel.ModelMode = ModelMode;   //模型样式
            oDefaultModel.ImgLink = oStringHelper.PutString(txtImgLink.Text);   //图片链接
            oDefaultModel.IsDel = 0;   //{1、待删除 0、正常}
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);   //标题显示
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Prepares an edit of a Flash module. WebItemID, TableID and TableName are not assigned
        /// here, so they keep their stored values.
        /// </summary>
        private void SetUpdInfo3()          //FLASH模型
        {
            oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);
            oDefaultModel.ModelWidth = txtModelWidth.Text;
            oDefaultModel.ModelHeight = txtModelHeight.Text;
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;
            oDefaultModel.BindCon = 0;   //绑定条数 0为全部
            oDefaultModel.BindMode = 0;   //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);   //样式
            oDefaultModel.CustomText = "";   //自定义文本
            oDefaultModel.ModelMode = ModelMode;   //模型样式
            oDefaultModel.ImgLink = "";   //图片链接
            oDefaultModel.IsDel = 0;   //{1、待删除 0、正常}
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);   //标题显示
            oDefaultModel.StyleString = txtStyleString.Text;
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);
            oDefaultModel.MoreUrl = txtMoreUrl.Text;
        }

        /// <summary>
        /// Prepares an edit of a bound-list module (ModelMode 4), the only Set method that reads
        /// the binding fields from the form and takes column and style code from the chosen style.
        /// </summary>
        private void SetUpdInfo4()
        {
        	oDefaultModel.ModelName = oStringHelper.PutString(txtModelName.Text);   // 设置模块名称
            oDefaultModel.ModelPlace = byte.Parse(rblModelPlace.SelectedItem.Value);//模块位置
            oDefaultModel.ModelWidth = txtModelWidth.Text;                          //模块宽度
            oDefaultModel.ModelHeight = txtModelHeight.Text;                        //模块高度
            oDefaultModel.ClassType = rboClassType.SelectedItem.Value;   	      //类型
            // byte.Parse limits the count to 0 to 255; anything else throws and btnUpdate_Click's
            // catch turns it into MessageId 1.
            oDefaultModel.BindCon = byte.Parse(txtBindCon.Text);   //绑定条数 0为全部
            oDefaultModel.BindMode = byte.Parse(rblBindMode.SelectedItem.Value);   //绑定类型0为没有
            oDefaultModel.ShowType = byte.Parse(rblShowType.SelectedItem.Value);   //显示方式
            oDefaultModel.Style = byte.Parse(rblStyle.SelectedItem.Value);         //样式
            oDefaultModel.CustomText = "";                                         //自定义文本
            oDefaultModel.ModelMode = ModelMode;                                   //模型样式
            oDefaultModel.ImgLink = "";                                            //图片链接
            oDefaultModel.ImgExt = "";                                             //图片扩展名
            oDefaultModel.IsDel = 0;                                               //{1、待删除 0、正常}
            oDefaultModel.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oDefaultModel.IsTitle = byte.Parse(rblIsTitle.SelectedItem.Value);     //标题显示
            // Non-numeric cut lengths are turned into a redirect with MessageId 13 and a caption,
            // so the user gets a specific message instead of the general failure.
            try
            {
                oDefaultModel.BindTCut = int.Parse(txtBindTCut.Text);  //绑定标题
                oDefaultModel.BindCCut = int.Parse(txtBindCCut.Text);   //绑定内容
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "字符截取";
                // The ThreadAbortException from this redirect passes through btnUpdate_Click's
                // bare catch, which cannot stop it, so this redirect replaces the final one there.
                Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);               

            }
           
            oDefaultModel.StyleString = txtStyleString.Text;                    //绑定风格
            oDefaultModel.IsMore = byte.Parse(rblIsMore.SelectedItem.Value);    //是否显示
            oDefaultModel.MoreUrl = txtMoreUrl.Text;                            //url路劲
            oDefaultModel.BindTitle = txtBindTitle.Text;
            oDefaultModel.BindContent = txtBindContent.Text;
            oDefaultModel.BindLink = txtBindLink.Text;
            // Finds the style row whose StyleNo equals the chosen display type; for example,
            // ShowType 3 filters "StyleNo=3". If no row matches, drows[0] throws and the update
            // ends with MessageId 1.
            DataRow[] drows = dtModelStyle.Select("StyleNo=" + oDefaultModel.ShowType, "");
            // TableColumn and StyleCode are copied from the style table rather than the form, so
            // changing the display type also changes them.
            oDefaultModel.TableColumn= drows[0]["TableColumn"].ToString();
            oDefaultModel.StyleCode = drows[0]["StyleCode"].ToString();
            oDefaultModel.BindDate = byte.Parse(rblBindDate.SelectedItem.Value);
            oDefaultModel.BindImgWidth = txtBindImgWidth.Text;
            oDefaultModel.BindUIWidth = txtBindUIWidth.Text;
        }

        //添加
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Modes 1 and 5 share SetAddInfo1. A mode with no case here leaves oDefaultModel
                // as a fresh object.
                switch (ModelMode)
                {
                    case 1: SetAddInfo1(); break;   //文本 
                    case 5: SetAddInfo1(); break;   //交互式 
                    case 2: SetAddInfo2(); break;   //绑定
                    case 3: SetAddInfo3(); break;   //FLASH
                }
                // The model goes in by ref; UpFile then names the stored file after
                // oDefaultModel.DefaultModelID as it stands after this call.
                oDefaultModelCollection.Add(ref oDefaultModel);
                try
                {
                    // UpFile can end the request with Response.Redirect, for example with no file
                    // on a first add or with a wrong extension, and that surfaces here as
                    // ThreadAbortException.
                    UpFile(ModelMode, oDefaultModel.DefaultModelID); //图片,FLASH扩张名操作
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // The record just added is deleted before the abort continues, so a failed
                    // upload does not leave a module without its file; rethrowing lets UpFile's
                    // redirect stand.
                    oDefaultModelCollection.Delete(oDefaultModel.DefaultModelID);   //文件未上传时移除刚添加的模块
                    throw;
                }
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any other failure, including a missing radio selection or a parse error in the
                // Set methods, ends with MessageId 1.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);
            
        }

        //保存修改
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The id comes from UpdateID, which Page_Load read from the query string on this
                // same postback.
                oDefaultModel.DefaultModelID = UpdateID; ;
                switch (ModelMode)
                {
                    case 1: SetUpdInfo1(); oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel); break;
                    case 5: SetUpdInfo1(); oDefaultModelCollection.UpdDefaultModelMgt1(oDefaultModel); break;
                    case 2: SetUpdInfo2();oDefaultModelCollection.UpdDefaultModelMgt2(oDefaultModel);break;
                    case 3: SetUpdInfo3(); oDefaultModelCollection.UpdDefaultModelMgt3(oDefaultModel); break;
                    // Mode 4 also passes the model to oNWProcedure.UpdProcedure after saving, and
                    // DoDel calls DelProcedure with the same id when a module is deleted.
                    case 4: SetUpdInfo4(); oDefaultModelCollection.UpdDefaultModelMgt4(oDefaultModel); oNWProcedure.UpdProcedure(oDefaultModel); break; 
                }
                // Both upload methods are called for every mode. UpFile only acts for modes 2 and
                // 3, UpImg only for mode 4, so the others fall through untouched.
                UpFile(ModelMode, oDefaultModel.DefaultModelID);    //图片,FLASH扩张名操作
                UpImg(ModelMode, oDefaultModel.DefaultModelID, oDefaultModel.TableName); //绑定模块
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // ModelPageID here is the stored one from GetInfo, since no SetUpdInfo method assigns
            // it.
            Response.Redirect("/Main/BasicMgt/DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&ModelPageID=" + oDefaultModel.ModelPageID);
            
        }


        #region 修改
        /// <summary>
        /// Removes the module row and then the matching procedure entry, both by the same id.
        /// </summary>
        private void DoDel(int DelID)
        {
            oDefaultModelCollection.Delete(DelID);
            oNWProcedure.DelProcedure(DelID);
        }

        /// <summary>
        /// Marks a module rather than removing it: IsDel is set to the current admin id from
        /// GetUserInfoID and saved through PreDelete.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {
            oDefaultModel.DefaultModelID = PreDelID;
            oDefaultModel.IsDel = UserInfoID;              //{0、不删除 1、待删除}
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

        /// <summary>
        /// Clears the mark set by DoPreDel through the same PreDelete call, with IsDel set to 0.
        /// </summary>
        private void DoNoDel(int NoDelID)
        {
            oDefaultModel.DefaultModelID = NoDelID;
            oDefaultModel.IsDel = 0;                  //{0、不删除 1、待删除}
            oDefaultModelCollection.PreDelete(oDefaultModel);
        }

#endregion

        //列表绑定
        private void CtrlBind()
        {
            // A local collection shadows the field, used here only to count the existing modules.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            int count = oDefaultModelCollection.DefaultModels().Rows.Count;//DropDownList绑定数据,数量为表的行数+1个选项
            // The array has count + 1 slots and slot 0 is never assigned, so it stays 0; with 3
            // modules the list shows 0, 1, 2, 3 and 0 is selected by default.
            int[] arrayOrder = new int[count + 1];
            for (int i = 1; i <= count; i++)
            {
                arrayOrder[i] = i;
            }
            ddlListOrder.DataSource = arrayOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

            // Adds a display column built from the site root and each StyleNo, so the radio list
            // shows an icon image instead of a name while its value stays the StyleNo.
            dtModelStyle.Columns.Add("StyleIcon", Type.GetType("System.String"));//添加风格图标列
            for (int i = 0; i < dtModelStyle.Rows.Count;i++ )
            {
                dtModelStyle.Rows[i]["StyleIcon"] = "<img src=/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/StyleIcon/" + dtModelStyle.Rows[i]["StyleNo"] + ".gif />";
            }
            rblShowType.DataSource = dtModelStyle;
            rblShowType.DataTextField = "StyleIcon";
            rblShowType.DataValueField = "StyleNo";
            rblShowType.DataBind();
            // Only modes 1, 2 and 3 get a default position; mode 1 picks the third item and modes
            // 2 and 3 the second. This relies on rblModelPlace having at least three items.
            switch (ModelMode)
            {
                case 1: rblModelPlace.Items[2].Selected = true; break;
                case 2: rblModelPlace.Items[1].Selected = true; break;
                case 3: rblModelPlace.Items[1].Selected = true; break;
            }
        }

        //管理员ID获取
        private int GetUserInfoID()
        {
            // When the session holds no value, the field keeps its current value, 0 unless set
            // earlier in the request.
            if (Session["UserInfoID"] !=null)
            {
                UserInfoID = (int)this.Session["UserInfoID"];
            }
            return UserInfoID;
        }

        /// <summary>
        /// Maps the numeric mode to a caption for the form; any value outside 1 to 5 gives an empty
        /// string.
        /// </summary>
        private string GetModelModeName(byte ModelMode)
        {
            string ModelModeName = "";
            switch (ModelMode)
            {
                case 1: ModelModeName = "文本"; break;             //所有文字内容
                case 2: ModelModeName = "图片"; break;             //图片带链接
                case 3: ModelModeName = "FLASH"; break;            //FLASH
                case 4: ModelModeName = "绑定"; break;             //绑定新闻
                case 5: ModelModeName = "Script脚本"; break;       //相关调用
            }
            return ModelModeName;
        }

        //绑定模块更新绑定信息
        private void UpImg(byte ModelMode,int DefaultModelID,string TableName)
        {
            // Handles the image that belongs to a bound-list module and does nothing for other
            // modes or an empty upload.
            if (ModelMode == 4)
            {
                if (ImgUp.PostedFile.ContentLength > 0)
                {
                    string fileName = ImgUp.PostedFile.FileName;
                    // Keeps the text after the last dot: "a.b.JPG" gives "JPG"; a name with no dot
                    // makes LastIndexOf return -1, so Remove(0, 0) keeps the whole name.
                    ImgExt = fileName.Remove(0, fileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg,gif", ImgExt))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg,gif";
                        // This redirect ends the request before the database write and the save,
                        // so a rejected file changes nothing.
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    // The extension is stored before the file is saved, so a failing SaveAs leaves
                    // the new extension recorded.
                    oDefaultModelCollection.UpdDefaultModelBindImg(DefaultModelID, ImgExt);   //图片信息写入数据表
                    string ModelDir = Server.MapPath("/News/ModelFile/");
                    oIOHelper.ExDir(ModelDir);
                    // Saved as the id plus "_b" and the extension under /News/ModelFile/, for
                    // example 12_b.jpg; a later upload with the same extension overwrites it.
                    string fileSaveName = ModelDir + DefaultModelID + "_b." + ImgExt; ;
                    ImgUp.PostedFile.SaveAs(fileSaveName);
                }
            }
        }

        //文本,FLASH模型文件上传,并更新数据表中文件扩展名
        private void UpFile(byte ModelMode, int DefaultModelID)
        {
            // Mode 2 image upload: it checks the extension, writes it to the record, and saves the
            // file as the id plus extension under the site root's ModelFile folder.
            if (ModelMode == 2)
            {
                if (FileImg.PostedFile.ContentLength > 0)
                {
                    string fileName = FileImg.PostedFile.FileName;
                    ImgExt = fileName.Remove(0, fileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", ImgExt))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg,gif,bmp,png";
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    oDefaultModelCollection.UpdDefaultModelImgExt(DefaultModelID, ImgExt);   //图片扩展名写入数据表
                    // The folder is built from the application root plus the SiteRoot setting, not
                    // from /News/ as in UpImg, and ExDir is called on it before the save.
                    string ModelDir = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\ModelFile\\";
                    oIOHelper.ExDir(ModelDir);
                    string fileSaveName = ModelDir + DefaultModelID + "." + ImgExt; ;
                    FileImg.PostedFile.SaveAs(fileSaveName);
                }
                else
                {
                    // An empty upload is refused only when adding, where UpdateID is 0; when
                    // editing, the existing file and stored extension stay as they were.
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;
                        // In btnSend_Click this redirect causes the newly added record to be
                        // deleted before the request ends.
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);   //首次添加时没有选择文件
                    }
                }
            }

            // Mode 3 Flash upload follows the same steps as mode 2 but allows only swf and saves
            // the file without writing its extension to the record.
            if (ModelMode == 3)
            {
                if (FileFlash.PostedFile.ContentLength > 0)
                {
                    string fileName = FileFlash.PostedFile.FileName;
                    ImgExt = fileName.Remove(0, fileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("swf", ImgExt))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "swf";
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }
                    string ModelDir = Server.MapPath("/") + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "\\ModelFile\\";
                    oIOHelper.ExDir(ModelDir);
                    string fileSaveName = ModelDir + DefaultModelID + "." + ImgExt; ;
                    FileFlash.PostedFile.SaveAs(fileSaveName);
                }
                else
                {
                    if (UpdateID == 0)
                    {
                        oStringHelper.MessageID = 50101;
                        Response.Redirect("DefaultModelList.aspx?MessageId=" + oStringHelper.MessageID);   //首次添加时没有选择文件
                    }
                }
            }
        }

        //风格ICON图页面自适应宽度
        private void GetShowTypeWidth(int ModelStyleCon)
        {
            // Each style icon is given 8 percent of the width, capped at 100 percent; the 50
            // percent start value is always replaced.
            int iconWidth = 8;
            Unit TestWidth = Unit.Parse("50%");           //图片最小显示宽度
            // For example, 5 styles give 40 percent, while 13 styles give 104, which is over 100,
            // so the width becomes 100 percent.
            if (iconWidth * ModelStyleCon > 100)
            {
                TestWidth = Unit.Parse(100 + "%");
            }
            else
            {
                TestWidth = Unit.Parse(iconWidth * ModelStyleCon + "%");
            }
            rblShowType.Width = TestWidth;
        }    

    }
}
