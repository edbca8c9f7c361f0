/*
 * Shows the feedback form for one feedback item with a paged list of that item's topics, and saves
 * a new topic on submit. The item comes from query S or else the first item in the ordered item
 * list. If there is no item, the visitor is sent to the message page. Page_Load loads the item
 * first because its Status picks the topic ordering and its FBObject group decides whether the
 * object dropdown appears. Form lists are bound only on the first request, so postbacks keep the
 * visitor's selections.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack.Topic
{
    public class Topic_TopicPost : System.Web.UI.Page
    {
        protected Obtetro.FeedBack.CtrlTopic.CtrlTopic_ItemMenu ItemMenu1;
        protected RadioButtonList rblFBTypeID;
        protected DropDownList ddlFBObjectID;
        protected TextBox txtMatter;
        protected RequiredFieldValidator RtxtMatter0;
        protected RegularExpressionValidator EtxtMatter1;
        protected TextBox txtSendUser;
        protected RequiredFieldValidator RtxtSendUser0;
        protected RegularExpressionValidator EtxtSendUser1;
        protected TextBox txtSendUserInfo;
        protected RegularExpressionValidator EtxtSendUserInfo0;
        protected TextBox txtNetContact;
        protected RegularExpressionValidator EtxtNetContact0;
        protected TextBox txtContactWay;
        protected RegularExpressionValidator EtxtContactWay0;
        protected Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_PageTool PageTool2;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_PageTool PageTool1;

        #region

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        private FBTopic oFBTopic = new FBTopic();
        private FBTopicCollection oFBTopicCollection = new FBTopicCollection();
        /// <summary>
        /// BindFBTopic fills this only when the item has topics and Status is 1 or 2; otherwise it
        /// stays an empty table.
        /// </summary>
        public DataTable dtFBTopic = new DataTable();
        public DataTable dtFBType = new DataTable();
        public DataTable dtFBObject = new DataTable();
        private int FBItemID;
        public string ItemInfo;
        /// <summary>
        /// Copied from the item; 1 and 2 select the two query pairs in BindFBTopic, and any other
        /// value shows no topics.
        /// </summary>
        public byte Status;
        /// <summary>
        /// The item's group string, passed to ListFBObjectByGroup; it is empty when the item cannot
        /// be loaded.
        /// </summary>
        private string FBObjects;

        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["S"] != null)
            {
                // A non-numeric S throws here. An S that matches no item leaves Status at 0 and
                // FBObjects empty through BindFBItem's catch.
                FBItemID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                FBItemID = GetFBItemID();
            }
            // A value of 0 comes from S=0 or from an empty item list; the redirect ends the
            // request.
            if (FBItemID == 0)
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/FeedBack/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindFBItem(FBItemID);
            BindFBTopic(Status);
            this.ItemMenu1.FBItemID = FBItemID;
            if (!IsPostBack)
            {
                CtrlBind();
            }
        }

        private void BindFBItem(int FBItemID)
        {
            FBItem oFBItem = new FBItem();
            FBItemCollection oFBItemCollection = new FBItemCollection();
            try
            {
                oFBItem = oFBItemCollection.FBItem(FBItemID);
                FBObjects = oFBItem.FBObject;
                ItemInfo = oFBItem.ItemInfo;
                Status = oFBItem.Status;
            }
            catch
            {
                FBObjects = "";
            }
        }

        private void BindFBTopic(byte Status)
        {
            int PageSize = 10;

            FBTopicCollection oFBTopicCollection = new FBTopicCollection();
            int iRecordQuantity = 0;
            // The count query and the page query must use the same ordering, so both are chosen by
            // the same Status value.
            if (Status == 1)
            {
                iRecordQuantity = oFBTopicCollection.PageFBTopicByItemOrdCon(FBItemID);
            }
            else if (Status == 2)
            {
                iRecordQuantity = oFBTopicCollection.PageFBTopicByItemReOrdCon(FBItemID);
            }

            if (iRecordQuantity > 0)
            {
                // The page defaults to 1, and the chosen page is also stored in Session under P.
                int ShowCurPage = 1;
                if (Request.QueryString["P"] != null)
                {
                    ShowCurPage = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = ShowCurPage;
                PageTool1.PageIndex = ShowCurPage;
                PageTool1.PageSize = PageSize;
                PageTool1.PageUrl = "TopicPost.aspx";
                PageTool1.TotalCount = iRecordQuantity;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                // Both pagers get identical settings, including the current query string, so each
                // one receives S and any other parameters.
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;
                PageTool2.PageIndex = ShowCurPage;
                PageTool2.PageSize = PageSize;
                PageTool2.PageUrl = "TopicPost.aspx";
                PageTool2.TotalCount = iRecordQuantity;
                PageTool2.PageStyle = 1;
                PageTool2.ShowCount = 10;
                PageTool2.PageRequest = Request.QueryString.ToString();
                PageTool2.Visible = true;

                if (Status == 1)
                {
                    dtFBTopic = oFBTopicCollection.PageFBTopicByItemOrd(FBItemID, PageSize, ShowCurPage);
                }
                else if (Status == 2)
                {
                    dtFBTopic = oFBTopicCollection.PageFBTopicByItemReOrd(FBItemID, PageSize, ShowCurPage);
                }
            }
            else
            {
                PageTool1.Visible = false;
                PageTool2.Visible = false;
            }
        }

        /// <summary>
        /// rblFBTypeID must have a selection; otherwise SelectedItem is null and the post falls
        /// into btnSend_Click's catch. FBObjectID is set only when the dropdown has a selection.
        /// Text fields pass through PutString, the reply fields are reset to empty, 0 and the
        /// current time, and IsDel is set to 0.
        /// </summary>
        private void SetInfo()
        {
            oFBTopic.FBItemID = FBItemID;
            oFBTopic.FBTypeID = int.Parse(this.rblFBTypeID.SelectedItem.Value);
            if (ddlFBObjectID.SelectedItem != null)
            {
                oFBTopic.FBObjectID = int.Parse(ddlFBObjectID.SelectedItem.Value);
            }
            oFBTopic.Matter = oStringHelper.PutString(txtMatter.Text);
            oFBTopic.SendUser = oStringHelper.PutString(txtSendUser.Text);
            oFBTopic.SendTime = DateTime.Now;
            oFBTopic.SendIP = Request.UserHostAddress;
            oFBTopic.SendUserInfo = oStringHelper.PutString(txtSendUserInfo.Text);
            oFBTopic.NetContact = oStringHelper.PutString(txtNetContact.Text);
            oFBTopic.ContactWay = oStringHelper.PutString(txtContactWay.Text);
            oFBTopic.ReMatter = "";
            oFBTopic.ReUserID = 0;
            oFBTopic.ReTime = DateTime.Now;
            oFBTopic.IsDel = 0;
        }

        /// <summary>
        /// Any exception from SetInfo or Add gives MessageID 1 instead of 10303. Either way the
        /// browser is redirected, so a refresh issues a GET instead of repeating the post.
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                oFBTopicCollection.Add(ref oFBTopic);
                oStringHelper.MessageID = 10303;//操作成功！
            }
            catch
            {
                oStringHelper.MessageID = 1;//操作发生错误，请重试或联系管理员！                
            }
            Response.Redirect("TopicPost.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void CtrlBind()
        {
            FBTypeCollection oFBTypeCollection = new FBTypeCollection();
            // The chained assignment stores the type table in dtFBType and binds it in one
            // statement. The first type is preselected, so SetInfo finds a selection whenever
            // types exist.
            this.rblFBTypeID.DataSource = this.dtFBType = oFBTypeCollection.ListFBTypeOrd(FBItemID);
            this.rblFBTypeID.DataTextField = "TypeName";
            this.rblFBTypeID.DataValueField = "FBTypeID";
            this.rblFBTypeID.DataBind();
            if (this.rblFBTypeID.Items.Count > 0)
            {
                this.rblFBTypeID.Items[0].Selected = true;
            }
            // With no object group the dropdown is hidden and has no items, so SetInfo leaves
            // FBObjectID unset.
            if (FBObjects.Length > 0)
            {
                FBObjectCollection oFBObjectCollection = new FBObjectCollection();
                this.ddlFBObjectID.DataSource = this.dtFBObject = oFBObjectCollection.ListFBObjectByGroup(FBObjects);
                this.ddlFBObjectID.DataTextField = "ObjectName";
                this.ddlFBObjectID.DataValueField = "FBObjectID";
                this.ddlFBObjectID.DataBind();
            }
            else
            {
                this.ddlFBObjectID.Visible = false;
            }
        }

        /// <summary>
        /// Returns the FBItemID of the first row of ListFBItemOrd, or 0 when the list is empty; the
        /// column must be an int.
        /// </summary>
        private int GetFBItemID()
        {
            FBItemCollection oFBItemCollection = new FBItemCollection();
            DataTable dt = oFBItemCollection.ListFBItemOrd();
            if (dt.Rows.Count > 0)
            {
                return (int)dt.Rows[0]["FBItemID"];
            }
            else
            {
                return 0;
            }
        }

    }
}
