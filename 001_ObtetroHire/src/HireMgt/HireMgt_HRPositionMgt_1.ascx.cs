/*
 * Creates, edits, soft-deletes, restores, deletes and reorders HRPosition records within one
 * HRTypeID, which the query string must supply. On the first request, Page_Load shows the type
 * name, builds the order list and sets default dates. It then loads the record named by UpdateID
 * for editing and runs whichever of PreDelID, NoDelID, DelID, DNOrdID or UPOrdID is present before
 * redirecting to HRPositionList.aspx. The button handlers fill the shared oHRPosition through
 * SetAddInfo or SetUpdInfo and save it, relying on Page_Load having run first in the same request.
 */
namespace Obtetro.Hire.HireMgt
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class HireMgt_HRPositionMgt_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();
        private Obtetro.Hire.App_Code.HRPosition
            oHRPosition = new Obtetro.Hire.App_Code.HRPosition();
        private Obtetro.Hire.App_Code.HRPositionCollection
            oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();

        private int HRItemID;
        private int HRTypeID;
        private int IsDel;
        public int UpdateID;
        /// <summary>
        /// Starts at 0 and stays 0 when the session holds no user; DoPreDel writes this value into
        /// IsDel.
        /// </summary>
        private int UserInfoID = 0;
        protected Label lblHRTypeID;
        protected TextBox txtPositionName;
        protected TextBox txtMatter;
        protected TextBox txtStartDate;
        protected TextBox txtEndDate;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //从Request中取得HRPositionTypeID
            if (Request.QueryString["HRTypeID"] != null)
            {
                HRTypeID = int.Parse(Request.QueryString["HRTypeID"]);
                Obtetro.Hire.App_Code.HRType oHRType = new Obtetro.Hire.App_Code.HRType();
                Obtetro.Hire.App_Code.HRTypeCollection oHRTypeCollection = new Obtetro.Hire.App_Code.HRTypeCollection();
                // Unlike the same lookup in SetAddInfo, any exception from this call is not
                // caught, so it fails the whole request.
                oHRType = oHRTypeCollection.HRType(HRTypeID);
                lblHRTypeID.Text = oHRType.TypeName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect ends the request, so none of the code below runs without
                // HRTypeID.
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //判断是否首次调用,加载列表绑定控件
            if (!IsPostBack)
            {
                // Filling the list only on the first request keeps the user's chosen order and
                // typed dates across the postback that triggers a button handler.
                CtrlBind();
            }

            //提交刷新部分
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);

                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // GetInfo runs on postbacks as well, so btnUpdate_Click starts from the stored
                // record and overwrites only the fields SetUpdInfo sets.
                GetInfo(UpdateID);
            }

            //当前用户
            UserInfoID = GetUserInfoID();

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                // Soft delete: the row is kept, and its IsDel is set to the current user's id.
                // NoDelID below uses the same PreDelete call with 0 to restore the row.
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int HRPositionId = int.Parse(Request.QueryString["DNOrdID"]);
                // The -1 here and the 1 for UPOrdID are the only difference between the two
                // reorder branches; UpdHRPositionOrd receives them unchanged.
                int ListOrderTag = -1;
                oHRPositionCollection.UpdHRPositionOrd(HRPositionId, ListOrderTag);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int HRPositionId = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrderTag = 1;
                oHRPositionCollection.UpdHRPositionOrd(HRPositionId, ListOrderTag);
                oStringHelper.MessageID = 52;
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
            }
        }

        //编辑提交页
        #region
        private void GetInfo(int UpdateID)
        {
            oHRPosition = oHRPositionCollection.HRPosition(UpdateID);

            //数据绑定只在初次调用时执行
            if (!IsPostBack)
            {
                // Shown through GetString here, while SetAddInfo and SetUpdInfo store the box text
                // through PutString.
                txtPositionName.Text = oStringHelper.GetString(oHRPosition.PositionName);
                txtMatter.Text = oHRPosition.Matter;
                // ToShortDateString uses the current culture, and SetUpdInfo reads the text back
                // with DateTime.Parse in that same culture.
                txtStartDate.Text = oHRPosition.StartDate.ToShortDateString();
                txtEndDate.Text = oHRPosition.EndDate.ToShortDateString();

                //用列表组件选择排序/按列表排序序号搜索
                ddlListOrder.ClearSelection();
                // Matches an item whose text and value both equal the stored order. An order
                // outside the bound range, such as 9 when the list holds 0..4, is inserted as the
                // first item and selected instead.
                int index = ddlListOrder.Items.IndexOf(new ListItem(oHRPosition.ListOrder.ToString(), oHRPosition.ListOrder.ToString()));
                if (index != -1)
                {
                    ddlListOrder.Items[index].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oHRPosition.ListOrder.ToString(), oHRPosition.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }
        #endregion

        //新职位添加部分
        #region
        private void SetAddInfo()
        {
            Obtetro.Hire.App_Code.HRType oHRType = new Obtetro.Hire.App_Code.HRType();
            Obtetro.Hire.App_Code.HRTypeCollection oHRTypeCollection = new Obtetro.Hire.App_Code.HRTypeCollection();
            try
            {
                // A failed lookup is swallowed, leaving a newly constructed HRType whose HRItemID
                // is copied as it is.
                oHRType = oHRTypeCollection.HRType(HRTypeID);
            }
            catch { }

            oHRPosition.HRItemID = oHRType.HRItemID;
            oHRPosition.HRTypeID = HRTypeID;
            oHRPosition.PositionName = oStringHelper.PutString(txtPositionName.Text);
            oHRPosition.Matter = txtMatter.Text;
            bool bDate = true;
            // If either date fails to parse, bDate is cleared. For example, a start of "2x" leaves
            // StartDate at its previous value and leads to the redirect with message 13 below.
            try
            {
                oHRPosition.StartDate = DateTime.Parse(txtStartDate.Text);
                bDate = true;
            }
            catch
            {
                bDate = false;
            }
            try
            {
                oHRPosition.EndDate = DateTime.Parse(txtEndDate.Text);
            }
            catch
            {
                bDate = false;
            }
            oHRPosition.IsDel = 0;
            oHRPosition.ListOrder = 0;
            if (bDate == false)
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "时间";
                // Response.Redirect ends the request here, so the caller's Add call is not reached
                // when a date is invalid.
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&HRTypeID=" + HRTypeID);
                return;
            }
        }
        private void SetUpdInfo()
        {
            oHRPosition.PositionName = oStringHelper.PutString(txtPositionName.Text);
            oHRPosition.Matter = txtMatter.Text;

            bool bDate = true;
            try
            {
                oHRPosition.StartDate = DateTime.Parse(txtStartDate.Text);
                bDate = true;
            }
            catch
            {
                bDate = false;
            }
            try
            {
                oHRPosition.EndDate = DateTime.Parse(txtEndDate.Text);
            }
            catch
            {
                bDate = false;
            }
            // Throws if nothing is selected or the value is not numeric, which btnUpdate_Click
            // turns into message 1.
            oHRPosition.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            if (bDate == false)
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "时间";
                Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&HRTypeID=" + HRTypeID);
                return;
            }
        }

        //按钮事件
        #region
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetAddInfo();
                oHRPositionCollection.Add(ref oHRPosition);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // The id comes from UpdateID in the query string, so the save targets that row
                // whatever GetInfo loaded.
                oHRPosition.HRPositionID = UpdateID;
                oHRPositionCollection.UpdHRPositionMgt(oHRPosition);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + HRTypeID);
        }
        #endregion
        #endregion

        //删除部分
        #region
        private void DoDel(int DelID)
        {
            oHRPositionCollection.Delete(DelID);
        }
        private void DoPreDel(int PreDelID)
        {
            oHRPosition.HRPositionID = PreDelID;
            // With no UserInfoID in the session, this stores 0, the same value DoNoDel writes to
            // restore a row.
            oHRPosition.IsDel = UserInfoID;
            oHRPositionCollection.PreDelete(oHRPosition);
        }
        private void DoNoDel(int NoDelID)
        {
            oHRPosition.HRPositionID = NoDelID;
            oHRPosition.IsDel = 0;
            oHRPositionCollection.PreDelete(oHRPosition);
        }
        #endregion

        //页面初加载
        #region
        //控件加载列表排序
        private void CtrlBind()
        {
            Obtetro.Hire.App_Code.HRPositionCollection oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();
            // Counts only positions of the current HRTypeID. With 4 rows the array is {0, 1, 2, 3,
            // 4}, giving five items with "0" selected, one more than the row count.
            int intHRPosition = oHRPositionCollection.ListHRPositionByTypeMgt(HRTypeID).Rows.Count;

            int[] intListCreame = new int[intHRPosition + 1];
            for (int i = 1; i <= intHRPosition; i++)
            {
                intListCreame[i] = i;
            }
            //n+1用于新增
            ddlListOrder.DataSource = intListCreame;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

            // Default dates for a new position are today and one month from today, in the current
            // culture's short format.
            txtStartDate.Text = System.DateTime.Now.ToShortDateString();
            txtEndDate.Text = System.DateTime.Now.AddMonths(1).ToShortDateString();
        }

        //得到当前用户ID值
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast needs the session value to be a boxed int; otherwise it throws.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
        #endregion
    }
}
