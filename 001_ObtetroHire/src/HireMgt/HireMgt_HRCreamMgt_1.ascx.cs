/*
 * Adds, edits, deletes and reorders HRCream records, choosing the action from the query string in
 * Page_Load. HRPositionID adds a record built from that position and redirects at once. UpdateID
 * loads a record for editing and swaps Send for Update. DelID, DNOrdID and UPOrdID each act and
 * then redirect to a list page. The shared oHRCream field is filled by GetInfo or SetAddInfo
 * before the button handlers read it, which works because Page_Load always runs before click
 * events.
 */
namespace Obtetro.Hire.HireMgt
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class HireMgt_HRCreamMgt_1 : System.Web.UI.UserControl
    {
        public Obtetro.Hire.HelperCode.StringHelper
            oStringHelper = new Obtetro.Hire.HelperCode.StringHelper();
        private Obtetro.Hire.App_Code.HRCream
            oHRCream = new Obtetro.Hire.App_Code.HRCream();
        private Obtetro.Hire.App_Code.HRCreamCollection
            oHRCreamCollection = new Obtetro.Hire.App_Code.HRCreamCollection();

        private int HRItemID;
        private int HRTypeID;
        private int HRPositionID;
        /// <summary>
        /// Read again from the query string on every request, since instance fields do not survive
        /// between requests; btnUpdate_Click relies on Page_Load having set it.
        /// </summary>
        public int UpdateID;
        protected Label lblHRPositionID;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        //载入部分
        #region
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //从Request中取得HRPositionID
            if (Request.QueryString["HRPositionID"] != null)
            {
                HRPositionID = Int32.Parse(Request.QueryString["HRPositionID"]);
                // DoHRCreamAdd always ends in Response.Redirect, which stops the request, so none
                // of the later checks run when HRPositionID is present.
                DoHRCreamAdd(HRPositionID);
            }

            if (Request.QueryString["HRTypeID"] != null)
            {
                HRTypeID = Int32.Parse(Request.QueryString["HRTypeID"]);
            }

            //判断是否首次调用,加载列表绑定控件
            if (!IsPostBack)
            {
                // Binding only on the first request keeps the user's drop-down selection across
                // postbacks; rebinding would reset it to item 0 before btnUpdate_Click reads it.
                CtrlBind();
            }

            //提交刷新部分
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // Runs on postbacks too, so oHRCream is reloaded from the store before
                // btnUpdate_Click changes its ListOrder and saves it.
                GetInfo(UpdateID);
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
                int HRCreamId = int.Parse(Request.QueryString["DNOrdID"]);
                // The -1 here and the 1 in the UPOrdID branch are the only difference between the
                // two reorder actions; UpdHRCreamOrd receives them unchanged.
                int ListOrderTag = -1;
                oHRCreamCollection.UpdHRCreamOrd(HRCreamId, ListOrderTag);
                oStringHelper.MessageID = 52;
                // The record is looked up after the reorder only to find its HRItemID for the
                // redirect; if the lookup throws, the field keeps whatever oHRCream already held.
                try
                {
                    oHRCream = oHRCreamCollection.HRCream(HRCreamId);
                }
                catch { }
                Response.Redirect("HRCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HRItemID=" + oHRCream.HRItemID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int HRCreamId = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrderTag = 1;
                oHRCreamCollection.UpdHRCreamOrd(HRCreamId, ListOrderTag);
                oStringHelper.MessageID = 52;
                try
                {
                    oHRCream = oHRCreamCollection.HRCream(HRCreamId);
                }
                catch { }
                Response.Redirect("HRCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HRItemID=" + oHRCream.HRItemID);
            }
        }
        #endregion

        //编辑提交页
        #region
        private void GetInfo(int UpdateID)
        {
            oHRCream = oHRCreamCollection.HRCream(UpdateID);

            Obtetro.Hire.App_Code.HRPosition oHRPosition = new Obtetro.Hire.App_Code.HRPosition();
            Obtetro.Hire.App_Code.HRPositionCollection oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();
            try
            {
                oHRPosition = oHRPositionCollection.HRPosition(oHRCream.HRPositionID);
            }
            catch { }
            lblHRPositionID.Text = oHRPosition.PositionName;
            //数据绑定只在初次调用时执行
            if (!IsPostBack)
            {
                //驻场职位排序
                ddlListOrder.ClearSelection();
                // IndexOf matches a ListItem whose text and value both equal the stored order; for
                // example, ListOrder 2 finds item "2" in a list holding 0..3.
                int index = ddlListOrder.Items.IndexOf(new ListItem(oHRCream.ListOrder.ToString(), oHRCream.ListOrder.ToString()));

                if (index != -1)
                {
                    ddlListOrder.Items[index].Selected = true;
                }
                else
                {
                    // A stored order outside the bound range, such as 7 when the list holds 0..3,
                    // is inserted as a new first item and selected, so saving keeps it unchanged.
                    ddlListOrder.Items.Insert(0, new ListItem(oHRCream.ListOrder.ToString(), oHRCream.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }
        #endregion

        //驻场职位添加部分
        #region
        private void DoHRCreamAdd(int HRPositionID)
        {
            try
            {
                SetAddInfo();
                oHRCreamCollection.Add(ref oHRCream);
                oStringHelper.MessageID = 10503;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // oHRCream.HRTypeID comes from the position looked up in SetAddInfo; if that lookup
            // failed, it is whatever a new HRCream holds.
            Response.Redirect("HRPositionList.aspx?MessageId=" + oStringHelper.MessageID + "&HRTypeID=" + oHRCream.HRTypeID);
        }

        private void SetAddInfo()
        {
            Obtetro.Hire.App_Code.HRPosition oHRPosition = new Obtetro.Hire.App_Code.HRPosition();
            Obtetro.Hire.App_Code.HRPositionCollection oHRPositionCollection = new Obtetro.Hire.App_Code.HRPositionCollection();
            try
            {
                // A failed lookup is swallowed, leaving a newly constructed HRPosition whose
                // HRItemID and HRTypeID are then copied as they are.
                oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
            }
            catch { }
            oHRCream.HRItemID = oHRPosition.HRItemID;
            oHRCream.HRTypeID = oHRPosition.HRTypeID;
            oHRCream.HRPositionID = HRPositionID;
            oHRCream.ListOrder = 0;
        }

        private void SetUpdInfo()
        {
            // Throws if nothing is selected or the value is not numeric; btnUpdate_Click turns
            // that into message 1.
            oHRCream.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

        //按钮事件
        #region
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                // HRPositionID is set only from the query string, so a request without it leaves
                // 0, and this throw routes to message 1.
                if (HRPositionID == 0)
                {
                    throw new ArgumentException("HRPositionID");
                }
                SetAddInfo();
                oHRCreamCollection.Add(ref oHRCream);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HRItemID=" + oHRCream.HRItemID);
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // The id comes from UpdateID rather than from the loaded record, so Update targets
                // the row named in the query string.
                oHRCream.HRCreamID = UpdateID;
                oHRCreamCollection.Update(oHRCream);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HRCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HRItemID=" + oHRCream.HRItemID);
        }
        #endregion
        #endregion

        //删除部分
        #region
        private void DoDel(int DelID)
        {
            oHRCreamCollection.Delete(DelID);
        }
        #endregion

        //页面初加载
        #region
        //控件加载列表排序
        private void CtrlBind()
        {
            // The list size counts every row returned by HRCreams(), not only the rows of one
            // HRItemID.
            Obtetro.Hire.App_Code.HRCreamCollection oHRCreamCollection = new Obtetro.Hire.App_Code.HRCreamCollection();
            int intHRCream = oHRCreamCollection.HRCreams().Rows.Count;
            // Slot 0 keeps its default 0, so with 3 rows the items are 0, 1, 2 and 3, one more
            // than the row count.
            int[] intListCreame = new int[intHRCream + 1];
            for (int i = 1; i <= intHRCream; i++)
            {
                intListCreame[i] = i;
            }
            //n+1用于新增
            ddlListOrder.DataSource = intListCreame;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }
        #endregion
    }
}
