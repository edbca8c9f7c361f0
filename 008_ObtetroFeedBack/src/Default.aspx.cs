/*
 * Shows a feedback item's public page: it picks the item from the S query value or the first
 * listed item, loads its settings, lists its topics a page at a time and lets a visitor post new
 * feedback. Page_Load must run BindFBItem first, because it fills Status, ItemName and FBObjects,
 * which BindFBTopic, BindTitle and CtrlBind then read. The form lists are bound only on the first
 * request, so the selections posted back survive a postback. On send, the form is copied into one
 * topic object and a ten-minute per-IP limit is checked. The browser is then redirected back with
 * a message id.
 */
using System;
using System.Net.Mail;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using Obtetro.FeedBack.SysCode;

using Obtetro.FeedBack;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.App_Code;

namespace Obtetro.FeedBack
{
    /// <summary>
    /// name:Default
    /// module:main
    /// version:1.0
    /// Description:easyUse/Service/Send
    /// createtime:2006-11-23
    /// </summary>
    public class _Default : System.Web.UI.Page
    {
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected TextBox txtSendUser;
        protected RegularExpressionValidator EtxtSendUser1;
        protected TextBox txtNetContact;
        protected RegularExpressionValidator EtxtNetContact0;
        protected RadioButtonList rblFBTypeID;
        protected TextBox txtMatter;
        protected RequiredFieldValidator RtxtMatter0;
        protected DropDownList ddlFBObjectID;
        protected TextBox txtSendUserInfo;
        protected RegularExpressionValidator EtxtSendUserInfo0;
        protected TextBox txtContactWay;
        protected RegularExpressionValidator EtxtContactWay0;
        protected Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_PageTool PageTool2;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_PageTool PageTool1;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_SiteTail SiteTail1;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Filled by SetInfo and then passed by reference to Add in btnSend_Click, so both steps
        /// work on this one shared object.
        /// </summary>
        FBTopic oFBTopic = new FBTopic();
        FBTopicCollection oFBTopicCollection = new FBTopicCollection();
        public DataTable dtFBTopic = new DataTable();

        int FBItemID;

        public DataTable dtFBType = new System.Data.DataTable();
        public DataTable dtFBObject = new DataTable();

        /// <summary>
        /// Group value for the feedback object list; it is set to an empty string when the item
        /// cannot be loaded, which makes CtrlBind hide the object dropdown.
        /// </summary>
        string FBObjects;

        public string ItemInfo;
        /// <summary>
        /// Ordering mode of the item: 1 and 2 pick the two paged topic queries, and any other value
        /// lists no topics.
        /// </summary>
        public byte Status;
        public string ItemName;

        public int intTotalCount;
        public int PageSize;
        public int intPageIndex;

        protected void Page_Load(object sender, EventArgs e)
        {
            btnSend.Text = LanguageHelper.GetLanContent(1014);

            if (Request.QueryString["S"] != null)
            {
                FBItemID = int.Parse(Request.QueryString["S"]);
            }
            else
            {
                //默认
                FBItemID = GetFBItemID();
            }

            // Zero means no item could be chosen, either because GetFBItemID found no rows or
            // because S was 0; Response.Redirect ends the request here, so no binding runs.
            if (FBItemID == 0)
            {
                oStringHelper.MessageID = 4; //出现错误！
                Response.Redirect("/FeedBack/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //FBItem
            BindFBItem(FBItemID);
            
            //FBTopic
            BindFBTopic(Status);

            //title
            BindTitle(FBItemID);

            if (!IsPostBack)
            { 
                CtrlBind();
            }
        }

        /// <summary>
        /// info
        /// </summary>
        private void BindFBItem(int FBItemID)
        {
            FBItem oFBItem = new FBItem();
            FBItemCollection oFBItemCollection = new FBItemCollection();
            try
            {
                // Any failure in this lookup leaves Status at 0 and ItemName null, so BindFBTopic
                // shows no topics and the title becomes a bare separator.
                oFBItem = oFBItemCollection.FBItem(FBItemID);
                FBObjects = oFBItem.FBObject;
                ItemInfo = oFBItem.ItemInfo;
                Status = oFBItem.Status;
                ItemName = oFBItem.ItemName;
            }
            catch
            {
                FBObjects = "";
            }
        }

        private void BindFBTopic(byte Status)
        {
            PageSize = 10;
            FBTopicCollection oFBTopicCollection = new FBTopicCollection();

            if (Status == 1)
            {
                intTotalCount = oFBTopicCollection.PageFBTopicByItemOrdCon(FBItemID);
            }
            else if (Status == 2)
            {
                intTotalCount = oFBTopicCollection.PageFBTopicByItemReOrdCon(FBItemID);
            }

            // intTotalCount stays 0 when Status is neither 1 nor 2, so this test also sends
            // unknown modes to the branch that hides both pagers.
            if (intTotalCount > 0)
            {
                intPageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    intPageIndex = int.Parse(Request.QueryString["P"]);
                }

                Session["P"] = intPageIndex;

                //new
                PageTool1.PageIndex = intPageIndex;
                PageTool1.PageSize = PageSize;
                PageTool1.PageUrl = "Default.aspx";
                PageTool1.TotalCount = intTotalCount;
                PageTool1.PageStyle = 1;
                PageTool1.ShowCount = 10;
                // PageTool1 and PageTool2 receive identical settings, and PageRequest gets the
                // full current query string, including S and P.
                PageTool1.PageRequest = Request.QueryString.ToString();
                PageTool1.Visible = true;

                //new
                PageTool2.PageIndex = intPageIndex;
                PageTool2.PageSize = PageSize;
                PageTool2.PageUrl = "Default.aspx";
                PageTool2.TotalCount = intTotalCount;
                PageTool2.PageStyle = 1;
                PageTool2.ShowCount = 10;
                PageTool2.PageRequest = Request.QueryString.ToString();
                PageTool2.Visible = true;

                if (Status == 1)
                {
                    dtFBTopic = oFBTopicCollection.PageFBTopicByItemOrd(FBItemID, PageSize, intPageIndex);
                }
                else if (Status == 2)
                {
                    dtFBTopic = oFBTopicCollection.PageFBTopicByItemReOrd(FBItemID, PageSize, intPageIndex);
                }
            }
            else
            {
                PageTool1.Visible = false;
                PageTool2.Visible = false;
            }

        }

        /// <summary>
        /// 处理表单数据
        /// </summary>
        private void SetInfo()
        {
            oFBTopic.FBItemID = FBItemID;

            //FBTypeID
            try
            {
                // SelectedItem is null when nothing is chosen; that exception, like a non-numeric
                // value, is caught and stored as 0 instead of stopping the send.
                oFBTopic.FBTypeID = int.Parse(rblFBTypeID.SelectedItem.Value);
            }
            catch
            {
                oFBTopic.FBTypeID = 0;
            }

            //FBObjectID
            try
            {
                oFBTopic.FBObjectID = int.Parse(ddlFBObjectID.SelectedItem.Value);
            }
            catch
            {
                oFBTopic.FBObjectID = 0;
            }

            // Every free-text field passes through PutString before it is stored, while SendIP and
            // the times are set on the server.
            oFBTopic.Matter = oStringHelper.PutString(txtMatter.Text);
            oFBTopic.SendUser = oStringHelper.PutString(txtSendUser.Text);
            oFBTopic.SendTime = DateTime.Now;
            oFBTopic.SendIP = Request.UserHostAddress;
            oFBTopic.SendUserInfo = oStringHelper.PutString(txtSendUserInfo.Text);
            oFBTopic.NetContact = oStringHelper.PutString(txtNetContact.Text);
            oFBTopic.ContactWay = oStringHelper.PutString(txtContactWay.Text);
            // Reply fields start empty: no reply text, reply user 0, and ReTime equal to the
            // moment of sending.
            oFBTopic.ReMatter = "";
            oFBTopic.ReUserID = 0;
            oFBTopic.ReTime = DateTime.Now;
            oFBTopic.IsDel = 0;
            
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // The send is refused while the same IP has a topic from under ten minutes ago;
                // message 51 reports a saved topic.
                if (IsPost(oFBTopic.SendIP))
                {
                    oFBTopicCollection.Add(ref oFBTopic);
                    oStringHelper.MessageID = 51;
                }
                else
                {
                    oStringHelper.MessageID = 10301; //正常提交反馈10分钟后，方可重新提交
                }
            }
            catch
            {
                oStringHelper.MessageID = 1; //出现错误！
            }
            // The redirect sits after the try block, so every outcome lands back on the same item
            // with its message id, e.g. Default.aspx?MessageId=51&S=3 after a successful save.
            Response.Redirect("Default.aspx?MessageId=" + oStringHelper.MessageID + "&S=" + FBItemID);
        }

        private bool IsPost(string SendIP)
        {
            bool blChk = false;

            // This local table hides the page's dtFBTopic field, so the check does not replace the
            // topic list being shown; only the SendTime of the first returned row is compared.
            DataTable dtFBTopic = oFBTopicCollection.TopFBTopicByIP(oFBTopic.SendIP);
            if (dtFBTopic.Rows.Count > 0)
            {
                //判断近10分钟
                DateTime dtSendTime = (DateTime)dtFBTopic.Rows[0]["SendTime"];
                // Example: a last post 7 minutes ago gives 7 < 10, so the result is false and
                // message 10301 is shown; from 10 minutes on the send is allowed, and an IP with
                // no rows is always allowed.
                if (DateTime.Now.Subtract(dtSendTime).TotalMinutes<10)
                {
                    blChk = false;
                }
                else
                {
                    blChk = true;
                }
            }
            else
            {
                blChk = true;
            }

            return blChk;
        }

        private void CtrlBind()
        {
            //get Typelist

            FBTypeCollection oFBTypeCollection = new FBTypeCollection();
            // The same table is bound to the radio list and kept in the public dtFBType field; the
            // first type is then preselected, so a type id is normally posted.
            rblFBTypeID.DataSource = dtFBType = oFBTypeCollection.ListFBTypeOrd(FBItemID);
            rblFBTypeID.DataTextField = "TypeName";
            rblFBTypeID.DataValueField = "FBTypeID";
            rblFBTypeID.DataBind();

            //default
            if (rblFBTypeID.Items.Count > 0)
            {
                rblFBTypeID.Items[0].Selected = true;
            }

            //get FBObjectlist
            if (FBObjects.Length > 0)
            {
                // Only reached for a non-empty group string; with an empty one the dropdown is
                // hidden and SetInfo stores FBObjectID 0.
                FBObjectCollection oFBObjectCollection = new FBObjectCollection();
                ddlFBObjectID.DataSource = dtFBObject = oFBObjectCollection.ListFBObjectByGroup(FBObjects);
                ddlFBObjectID.DataTextField = "ObjectName";
                ddlFBObjectID.DataValueField = "FBObjectID";
                ddlFBObjectID.DataBind();            
            }
            else
            {
                //not use fbobject
                ddlFBObjectID.Visible = false;
            }
        }


        /// <summary>
        /// GetFBItemID
        /// </summary>
        private int GetFBItemID()
        {
            FBItemCollection oFBItemCollection = new FBItemCollection();
            DataTable dtFBItem = oFBItemCollection.ListFBItemOrd();
            if (dtFBItem.Rows.Count > 0)
            {
                // The first row of ListFBItemOrd is the default item; an empty list returns 0,
                // which Page_Load turns into an error redirect.
                return (int)dtFBItem.Rows[0]["FBItemID"];
            }
            else
            {
                return 0;
            }
            
        }

        /// <summary>
        /// 虚拟IP
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public string GetIP(string Input)
        {
            string StrTmp = Input;
            // Cuts everything from the last dot and appends .*, so a.b.c.d becomes a.b.c.*; the
            // input must contain a dot, because LastIndexOf returns -1 otherwise and Remove then
            // throws.
            StrTmp = StrTmp.Remove(StrTmp.LastIndexOf("."), StrTmp.Length - StrTmp.LastIndexOf(".")) + ".*";

            return StrTmp;
        }

        private void BindTitle(int FBItemID)
        {
            string SiteTitle = "";
            string SiteLink = "";

            // Both strings start empty, so for an ItemName of Support the head gets SiteTitle
            // -Support and SiteLink " > Support".
            SiteTitle = SiteTitle + "-" + ItemName;
            SiteLink = SiteLink + " > " + ItemName;

            SiteHead1.FBItemID = FBItemID;
            SiteHead1.SiteTitle = SiteTitle;
            SiteHead1.SiteLink = SiteLink;
        }
    }
}
