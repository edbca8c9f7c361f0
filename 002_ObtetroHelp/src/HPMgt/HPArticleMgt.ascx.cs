/*
 * Drives the add, edit, reorder and delete actions for articles under one help sort, choosing the
 * action from query-string parameters and the two buttons. Page_Load resolves the sort, fills the
 * order list and loads the article when editing. It then runs at most one delete, restore or
 * reorder action, and each ends in a redirect back to HPArticleList.aspx with a MessageId. The
 * shared oHPArticle field carries data between GetInfo, the Set*Info builders and the collection
 * calls, so the update button relies on GetInfo having run earlier in the same request. Soft
 * deletion writes the acting user's ID into IsDel, and restoring writes 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;

namespace Obtetro.Help.HPMgt
{
    /// <summary>
    /// 增加日期：2010年11月5日
    /// 增加描述：帮助系统,增讧咨询管理
    /// </summary>
    public partial class HPMgt_HPArticleMgt_1 : System.Web.UI.UserControl
    {
        public Obtetro.Help.HelperCode.StringHelper oStringHelper = new Obtetro.Help.HelperCode.StringHelper();
        Obtetro.Help.App_Code.HPArticle oHPArticle = new Obtetro.Help.App_Code.HPArticle();
        Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();

        //页面参数
        private int HPSortID;
        private string SortPath;
        private DateTime SendTime;
        private int ListOrder;
        /// <summary>
        /// Stays 0 when the session has no UserInfoID, so actions then record user 0.
        /// </summary>
        private int UserInfoID = 0;
        private int IsDel;
        public int UpdateID;
        private int PageIndex;
        protected Label lblHPSortID;
        protected TextBox txtCaption;
        protected TextBox txtMatter;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        //非表数据参数
        private string ParentPath;//父类路径

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取传过来的页索引
            if (Session["P"] != null)
            {
                // P is read from Session as an int and forwarded as the P parameter on every
                // redirect, so the list returns to the same page; when it is missing the page is
                // 0.
                PageIndex = (int)Session["P"];
            }
            else
            {
                PageIndex = 0;
            }

            if (Request.QueryString["HPSortID"] != null)
            {
                HPSortID = int.Parse(Request.QueryString["HPSortID"]);
                Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
                Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
                // The sort record supplies ParentPath, which is later stored as the new article's
                // SortPath, and the sort name for the label. Any failure while loading it is
                // swallowed, which leaves ParentPath null and the label unchanged.
                try
                {
                    oHPSort = oHPSortCollection.HPSort(HPSortID);
                    ParentPath = oHPSort.SortPath;
                    lblHPSortID.Text =oHPSort.SortName ;
                }
                catch
                {

                }
            }
            else
            {
                // Without HPSortID the control cannot place articles, so it redirects to the
                // message page.
                oStringHelper.MessageID = 4;
                Response.Redirect("/Help/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (IsPostBack == false)
            {
                // The order list is filled before GetInfo runs below, because GetInfo selects or
                // inserts an entry in it.
                CtrlBind();
            }

            if (Request.QueryString["UpdateID"] != null)
            {
                // Edit mode swaps the visible button and reloads the article on every request,
                // postbacks included, so btnUpdate_Click finds oHPArticle already populated.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            // This must come before the delete branches, because DoPreDel stores this ID in IsDel.
            UserInfoID = GetUserInfoID();

            #region 执行预删除

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Response.Redirect ends the response here, so only the first matching action in
                // this method runs per request.
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行取消预删除

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行删除

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行批量预删除

            if (Request.QueryString["PreDelIDs"] != null)
            {
                string PreDelIDs = Request.QueryString["PreDelIDs"];
                // The ID list is expected to end with a comma. For example, "3,7," loses its last
                // character and splits into 3 and 7, each handled in turn; a value without the
                // trailing comma loses its last digit instead.
                PreDelIDs = PreDelIDs.Remove(PreDelIDs.Length - 1, 1);
                string[] arrPreDelIDs = PreDelIDs.Split(',');
                for (int i = 0; i < arrPreDelIDs.Length; i++)
                {
                    int PreDelID = int.Parse(arrPreDelIDs[i]);
                    DoPreDel(PreDelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行批量取消预删除

            if (Request.QueryString["NoDelIDs"] != null)
            {
                string NoDelIDs = Request.QueryString["NoDelIDs"];
                NoDelIDs = NoDelIDs.Remove(NoDelIDs.Length - 1, 1);
                string[] arrNoDelIDs = NoDelIDs.Split(',');
                for (int i = 0; i < arrNoDelIDs.Length; i++)
                {
                    int NoDelID = int.Parse(arrNoDelIDs[i]);
                    DoNoDel(NoDelID);
                }

                oStringHelper.MessageID = 56;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行批量删除

            if (Request.QueryString["DelIDs"] != null)
            {
                string DelIDs = Request.QueryString["DelIDs"];
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] arrDelIDs = DelIDs.Split(',');
                for (int i = 0; i < arrDelIDs.Length; i++)
                {
                    int DelID = int.Parse(arrDelIDs[i]);
                    DoDel(DelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行降级

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // Reordering passes -1 to move down and 1 to move up, both to the same collection
                // method.
                int Val = -1;
                oHPArticleCollection.UpdHPArticleOrd(OrdID, Val);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion

            #region 执行升级

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Val = 1;
                oHPArticleCollection.UpdHPArticleOrd(OrdID, Val);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            #endregion
        }


        /// <summary>
        /// 绑定信息
        /// </summary>
        /// <param name="UpdateID">信息主键</param>
        private void GetInfo(int UpdateID)
        {
            // Always reloads the record into the shared field. The form fields are filled on first
            // load only, so postbacks keep the user's edits.
            oHPArticle = oHPArticleCollection.HPArticle(UpdateID);
            if (IsPostBack == false)
            {
                txtCaption.Text = oHPArticle.Caption;
                txtMatter.Text = oStringHelper.GetString(oHPArticle.Matter);

                ddlListOrder.ClearSelection();
                // ListItem matching compares both text and value. If the stored order is not among
                // the generated numbers, for example 9 when the list only goes to 5, it is
                // inserted at the top and selected.
                int SelID = ddlListOrder.Items.IndexOf(new ListItem(oHPArticle.ListOrder.ToString(), oHPArticle.ListOrder.ToString()));
                if (SelID != -1)
                {
                    ddlListOrder.Items[SelID].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oHPArticle.ListOrder.ToString(), oHPArticle.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// 设置添加信息
        /// </summary>
        private void SetAddInfo()
        {
            //咨询基础信息
            oHPArticle.HPSortID = HPSortID;
            oHPArticle.SortPath = ParentPath;
            oHPArticle.Caption = txtCaption.Text;
            string Matter = txtMatter.Text;
            // Empty paragraphs become line breaks. "&nbsp;" is first rewritten to "&nbsp" so that
            // "<P>&nbsp;</P>" also matches the third replacement, which is why this order must be
            // kept.
            Matter = Matter.Replace("<P></P>","<BR />");
            Matter = Matter.Replace("&nbsp;", "&nbsp");
            Matter = Matter.Replace("<P>&nbsp</P>", "<BR />");
            oHPArticle.Matter = Matter;
            //替换HTML标记,生成摘要
            string Intro = System.Text.RegularExpressions.Regex.Replace(Matter, @"(<.*?>)", "");
            // The line above strips every tag with a non-greedy pattern, so "<P>Hi <B>x</B></P>"
            // gives "Hi x". That text is then passed through FormatString with 3800 to form the
            // intro.
            Intro = oStringHelper.FormatString(Intro, 3800, "");
            oHPArticle.Intro = Intro;

            oHPArticle.UserInfoID = UserInfoID;
            oHPArticle.SendTime=System.DateTime.Now;
            // New articles start at order 0, and btnSend_Click sets the real order after
            // insertion.
            oHPArticle.ListOrder = 0;
            oHPArticle.IsDel = 0;
        }

        /// <summary>
        /// 设置修改信息
        /// </summary>
        private void SetUpdInfo()
        {
            //咨询基本信息
            oHPArticle.Caption = txtCaption.Text;
            string Matter = txtMatter.Text;
            Matter = Matter.Replace("<P></P>", "<BR />");
            Matter = Matter.Replace("&nbsp;", "&nbsp");
            Matter = Matter.Replace("<P>&nbsp</P>", "<BR />");
            oHPArticle.Matter = Matter;
            //替换HTML标记,生成摘要
            string Intro = System.Text.RegularExpressions.Regex.Replace(Matter, @"(<.*?>)", "");
            Intro = oStringHelper.FormatString(Intro, 3800, "");
            oHPArticle.Intro = Intro;

            oHPArticle.UserInfoID = UserInfoID;
            // Unlike adding, an update takes the order chosen in the list and keeps SortPath and
            // HPSortID as loaded by GetInfo.
            oHPArticle.ListOrder =int .Parse ( ddlListOrder.SelectedItem.Value );
        }

        #endregion

        #region 执行添加信息

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // The order update below targets the HPArticleID read after Add. Any exception
                // while building or saving sends MessageId 1 instead.
                oHPArticleCollection.Add(ref oHPArticle);

                //修改顺序
                int MaxOrder = oHPArticleCollection.ListHPArticleByID(oHPArticle.HPSortID).Rows.Count;
                // The new order is the number of rows that ListHPArticleByID returns for this
                // sort.
                oHPArticleCollection.UpdHPArticleOrd(oHPArticle.HPArticleID, MaxOrder);

                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("HPArticleList.aspx?MessageId=" + oStringHelper.MessageID+"&HPSortID="+HPSortID);
        }

        #endregion

        #region 执行修改信息

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // The ID comes from the query string via Page_Load, not from the loaded record.
                oHPArticle.HPArticleID = UpdateID;
                oHPArticleCollection.UpdHPArticleMgt(oHPArticle);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
        }

        #endregion

        #region 执行删除

        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="DelID">主键</param>
        private void DoDel(int DelID)
        {
            // Removes the article, then its rows in HPCreamCollection and HPVoteCollection keyed
            // by the same article ID.
            oHPArticleCollection.Delete(DelID);

            //删除咨询可能感兴趣模块
            Obtetro.Help.App_Code.HPCreamCollection oHPCreamCollection=new Obtetro.Help.App_Code.HPCreamCollection ();
            oHPCreamCollection.DelHPCreamByArticle(DelID);

            //删除问卷调查模块
            Obtetro.Help.App_Code.HPVoteCollection oHPVoteCollection=new Obtetro.Help.App_Code.HPVoteCollection ();
            oHPVoteCollection.DelHPVoteByArticle(DelID);
        }

        /// <summary>
        /// 执行预删除
        /// </summary>
        /// <param name="PreDelID">主键</param>
        private void DoPreDel(int PreDelID)
        {
            // Marks the article as pre-deleted by storing the acting user's ID in IsDel. DoNoDel
            // uses the same PreDelete call with 0 to undo it.
            oHPArticle.HPArticleID = PreDelID;
            oHPArticle.IsDel = UserInfoID;
            oHPArticleCollection.PreDelete(oHPArticle);
        }

        /// <summary>
        /// 取消预删除
        /// </summary>
        /// <param name="NoDelID">主键</param>
        private void DoNoDel(int NoDelID)
        {
            oHPArticle.HPArticleID = NoDelID;
            oHPArticle.IsDel = 0;
            oHPArticleCollection.PreDelete(oHPArticle);
        }


        #endregion

        #region 辅助方法

        /// <summary>
        /// 辅助方法,绑定编辑控件数据
        /// </summary>
        private void CtrlBind()
        {
            // The list offers 0 through count+1. With 4 articles, MaxCount is 5 and the array is
            // [0,1,2,3,4,5], with index 0 left at its default, so item "0" is preselected.
            int MaxCount = oHPArticleCollection.PageHPArticleBySortMgtCon(HPSortID) + 1;
            int[] arrCount=new int [MaxCount +1];
            for (int i = 1; i <= MaxCount; i++)
            {
                arrCount[i] = i;
            }

            ddlListOrder.DataSource = arrCount;
            ddlListOrder.DataBind();

            ddlListOrder.Items[0].Selected = true;
        }

        /// <summary>
        /// 辅助方法,获取当前用户主键
        /// </summary>
        private int GetUserInfoID()
        {
            // Keeps the field's current value, 0 unless set earlier, when the session has no user.
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

        #endregion
    }
}
