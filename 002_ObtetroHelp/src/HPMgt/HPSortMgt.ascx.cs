/*
 * Manages help sorts (projects and their children) through query-string actions and two buttons.
 * Parameters read in Page_Load trigger delete, restore and reorder actions, each redirecting to
 * HPSortList.aspx with a MessageId, and the two buttons add or update a record built in the shared
 * oHPSort field. Each sort carries a comma-separated SortPath, which is built after insertion from
 * the parent's path and the new ID. Top-level sorts are also kept in the Cache under "HPSort" plus
 * their ID. Soft deletion marks a sort and the records under its path with the acting user's ID,
 * and a hard delete happens only when the article count under that path is 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Help.HPMgt
{
    /// <summary>
    /// 增加日期：2010年11月5日
    /// 增加描述：帮助系统,改讧项目管理
    /// </summary>
    public partial class HPMgt_HPSortMgt_1 : System.Web.UI.UserControl
    {
        #region 参数设置

        public Obtetro.Help.HelperCode.StringHelper oStringHelper = new Obtetro.Help.HelperCode.StringHelper();
        Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
        Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();

        public int ParentID;    //父ID
        private string SortPath;//路径
        public int UpdateID;    //修改主键
        private int UserInfoID = 0;//用户主键
        private string ParentPath;//父类路径

        /// <summary>
        /// Set to "子类" when a parent is given and to "项目" otherwise, for the page to show.
        /// </summary>
        public string TitleName;//帮助名称
        protected TextBox txtSortName;
        protected TextBox txtTitleCut;
        protected TextBox txtIndexSize;
        protected TextBox txtCreamSize;
        protected TextBox txtRankSize;
        protected TextBox txtAboutSize;
        protected RadioButtonList rblShowMode;
        protected RadioButtonList rblIsSearch;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["HPSortID"] != null)
            {
                ParentID = int.Parse(Request.QueryString["HPSortID"]);
                // The local HPSort and collection declared here hide the fields of the same name,
                // so this lookup supplies ParentPath and leaves the shared oHPSort untouched.
                Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
                Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
                oHPSort = oHPSortCollection.HPSort(ParentID);
                ParentPath =oHPSort.SortPath ;
                TitleName = "子类";
            }
            else
            {
                // No HPSortID means a top-level project with parent 0.
                ParentID = 0;
                TitleName = "项目";
            }

            if (IsPostBack == false)
            {
                // CtrlBind counts siblings under the ParentID set above. It runs before GetInfo,
                // which may later replace ParentID with the record's own value.
                CtrlBind();
            }

            UserInfoID = GetUserInfoID();

            if (Request.QueryString["UpdateID"] != null)
            {
                // Reloaded on every request, so btnUpdate_Click sees the stored ParentID and other
                // fields in oHPSort.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            #region 执行预删除

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Each branch ends in Response.Redirect, so only one action runs per request.
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion

            #region 执行取消预删除

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion

            #region 执行删除

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                // DoDel may redirect with its own MessageId when articles remain, and that ends
                // the response before this redirect is reached.
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion

            #region 执行降级

            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int Val = -1;
                // Moving down passes -1 and moving up passes 1 to UpdHPSortOrd.
                oHPSortCollection.UpdHPSortOrd(OrdID, Val);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion

            #region 执行升级

            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int Val = 1;
                oHPSortCollection.UpdHPSortOrd(OrdID, Val);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            #endregion


        }

        /// <summary>
        /// 绑定信息
        /// </summary>
        /// <param name="UpdateID">信息主键</param>
        private void GetInfo(int UpdateID)
        {
            oHPSort = oHPSortCollection.HPSort(UpdateID);
            // ParentID is taken from the stored record, and btnUpdate_Click later tests it to
            // decide whether to refresh the cache.
            ParentID = oHPSort.ParentID;
            if (IsPostBack == false)
            {
                txtSortName.Text = oStringHelper.GetString(oHPSort.SortName);
  
                ddlListOrder.ClearSelection();
                // The stored order is selected if it is among the generated numbers; otherwise it
                // is inserted at the top and selected.
                int SelID = ddlListOrder.Items.IndexOf(new ListItem(oHPSort.ListOrder.ToString(), oHPSort.ListOrder.ToString()));
                if (SelID != -1)
                {
                    ddlListOrder.Items[SelID].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oHPSort.ListOrder.ToString(), oHPSort.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                rblShowMode.ClearSelection();
                // Radio selection matches the stored byte value, as text, against each item's
                // value. If none matches, nothing stays selected.
                for(int i=0;i<rblShowMode.Items.Count;i++)
                {
                    if (rblShowMode.Items[i].Value == oHPSort.ShowMode.ToString())
                    {
                        rblShowMode.Items[i].Selected = true;
                        break;
                    }
                }

                // Numeric settings are shown as plain text and parsed back as bytes on save.
                txtIndexSize.Text = oHPSort.IndexSize.ToString();
                txtTitleCut.Text = oHPSort.TitleCut.ToString();
                txtCreamSize.Text = oHPSort.CreamSize.ToString();
                txtRankSize.Text = oHPSort.RankSize.ToString();
                txtAboutSize.Text = oHPSort.AboutSize.ToString();
                
                rblIsSearch.ClearSelection();
                for(int i=0;i<rblIsSearch.Items.Count;i++)
                {
                    if (rblIsSearch.Items[i].Value == oHPSort.IsSearch.ToString())
                    {
                        rblIsSearch.Items[i].Selected = true;
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// 设置添加信息
        /// </summary>
        private void SetAddInfo()
        {
            //问卷基本信息
            oHPSort.SortName = oStringHelper.PutString(txtSortName.Text);
            oHPSort.ParentID = ParentID;
            // SortPath is left empty here and filled by btnSend_Click once the new ID is known;
            // ListOrder starts at 0.
            oHPSort.SortPath = "";
            oHPSort.IsDel = 0;
            oHPSort.ListOrder = 0;

            // byte.Parse accepts only 0 to 255, so empty, non-numeric or larger input throws, and
            // btnSend_Click turns that into MessageId 1. An unselected radio list makes
            // SelectedItem null, which also throws.
            oHPSort.TitleCut =byte .Parse ( txtTitleCut.Text );
            oHPSort.AboutSize =byte.Parse ( txtAboutSize.Text );
            oHPSort.CreamSize = byte.Parse(txtCreamSize.Text);
            oHPSort.IndexSize = byte.Parse(txtIndexSize.Text);
            oHPSort.IsSearch = byte.Parse(rblIsSearch.SelectedItem.Value);
            oHPSort.RankSize = byte.Parse(txtRankSize.Text);
            oHPSort.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }

        /// <summary>
        /// 设置修改信息
        /// </summary>
        private void SetUpdInfo()
        {
            //问卷信息
            oHPSort.SortName = oStringHelper.PutString(txtSortName.Text);
            // An update also takes the order chosen in the list, while ParentID and SortPath keep
            // the values GetInfo loaded.
            oHPSort.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oHPSort.TitleCut = byte.Parse(txtTitleCut.Text);
            oHPSort.AboutSize = byte.Parse(txtAboutSize.Text);
            oHPSort.CreamSize = byte.Parse(txtCreamSize.Text);
            oHPSort.IndexSize = byte.Parse(txtIndexSize.Text);
            oHPSort.IsSearch = byte.Parse(rblIsSearch.SelectedItem.Value);
            oHPSort.RankSize = byte.Parse(txtRankSize.Text);
            oHPSort.ShowMode = byte.Parse(rblShowMode.SelectedItem.Value);
        }

        #endregion

        #region 执行添加

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oHPSortCollection.Add(ref oHPSort);
                // The path is built from the ID available after Add. A top-level sort 12 gets
                // "0,12,", and a child 15 under parent path "0,12," gets "0,12,15,".
                string ID = "";
                if (oHPSort.ParentID == 0)
                {
                    // Top-level sorts are also cached, reloaded from the collection so the cache
                    // holds the stored record.
                    ID = "0," + oHPSort.HPSortID + ",";
                    //添加缓存
                    Cache["HPSort" + oHPSort.HPSortID] = oHPSortCollection.HPSort ( oHPSort.HPSortID );
                }
                else
                {
                    ID = ParentPath + oHPSort.HPSortID + ",";
                }
                //修改Sort路径
                oHPSortCollection.UpdHPSortPath(oHPSort.HPSortID, ID);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        #endregion

        #region 执行修改

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // UpdateID was parsed from the query string in Page_Load.
                oHPSort.HPSortID = UpdateID;
                oHPSortCollection.UpdHPSortMgt(oHPSort);

                // The cache entry is refreshed for top-level sorts only, matching the add path.
                if (oHPSort.ParentID == 0)
                {
                    //修改缓存
                    Cache["HPSort" + oHPSort.HPSortID] = oHPSortCollection.HPSort(oHPSort.HPSortID);
                }
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        #endregion

        #region 执行删除

        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="DelID">主键</param>
        private void DoDel(int DelID)
        {
            oHPSort = oHPSortCollection.HPSort(DelID);
            // Reads the stored SortPath, which the article count below is keyed on.
            string SortPath = oHPSort.SortPath;
            //查询该分类下是否存在咨询集合
            Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();
            // The article count for the sort's path must be 0 for the delete to run. Otherwise the
            // redirect below ends the request with MessageId 10203 and nothing is deleted.
            if (Convert.ToInt32(oHPArticleCollection.PageHPArticleByPathMgtCon(SortPath)) == 0)
            {
                //删除该栏目
                oHPSortCollection.Delete(DelID);
            }
            else
            {
                //提示请先删除该分栏下的内容管理
                oStringHelper.MessageID = 10203;
                Response.Redirect("HPSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

        }


        /// <summary>
        /// 执行预删除
        /// </summary>
        /// <param name="PreDelID">主键</param>
        private void DoPreDel(int PreDelID)
        {
            // The sort is marked first, then reloaded to read its SortPath, so that
            // PreDeleteSortChild can mark the records under that path with the same user ID.
            oHPSort.HPSortID = PreDelID;
            oHPSort.IsDel = UserInfoID;
            oHPSortCollection.PreDelete(oHPSort);

            oHPSort = oHPSortCollection.HPSort(PreDelID);
            string SortPath = oHPSort.SortPath;//获取子类路径
            oHPSortCollection.PreDeleteSortChild(SortPath,UserInfoID);
        }

        /// <summary>
        /// 取消预删除
        /// </summary>
        /// <param name="NoDelID">主键</param>
        private void DoNoDel(int NoDelID)
        {
            // Restoring mirrors DoPreDel with 0, clearing the mark on the sort and on the records
            // under its path.
            oHPSort.HPSortID = NoDelID;
            oHPSort.IsDel = 0;
            oHPSortCollection.PreDelete(oHPSort);

            oHPSort = oHPSortCollection.HPSort(NoDelID);
            string SortPath = oHPSort.SortPath;//获取子类路径
            oHPSortCollection.PreDeleteSortChild(SortPath, 0);
        }


        #endregion

        #region 辅助方法

        /// <summary>
        /// 辅助方法,绑定编辑控件数据
        /// </summary>
        private void CtrlBind()
        {
            Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
            // Order choices run from 0 to sibling count+1. With 2 sorts under the parent, the list
            // is 0,1,2,3 and 0 is preselected.
            int MaxCount = oHPSortCollection.ListHPSortMgt(ParentID).Rows.Count + 1;
            int[] arrCount = new int[MaxCount + 1];
            for (int i = 1; i <= MaxCount; i++)
            {
                arrCount[i] = i;
            }

            ddlListOrder.DataSource =arrCount;
            ddlListOrder.DataBind();

            ddlListOrder.Items[0].Selected = true;
        }

        /// <summary>
        /// 辅助方法,获取当前管理员主键
        /// </summary>
        private int GetUserInfoID()
        {
            // Keeps the field's current value, 0 by default, when the session has no UserInfoID.
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }

        #endregion
    }
}
