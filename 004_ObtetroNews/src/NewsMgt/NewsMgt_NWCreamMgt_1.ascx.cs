/*
 * Handles cream records for news topics in an admin user control, with each request's query string
 * choosing the action. Page_Load checks the parameters in a fixed order. UpdateID loads a record
 * into the edit form, DelID or DelIDs delete records, DNOrdID and UPOrdID shift a record's list
 * order, and NWTopicID adds a record for a topic. Every action except editing ends with
 * Response.Redirect to a list page carrying a message id. The btnSend and btnUpdate postbacks
 * build the record through SetAddInfo or SetUpdInfo, which copy sort data from the topic named by
 * the shared NWTopicID field, so Page_Load or GetInfo must set that field first in the same
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.HelperCode;
using Obtetro.News.App_Code;

namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWCreamMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        NWCream oNWCream = new NWCream();
        NWCreamCollection oNWCreamCollection = new NWCreamCollection();
        NWTopic oNWTopic = new NWTopic();
        NWTopicCollection oNWTopicCollection = new NWTopicCollection();
        /// <summary>
        /// Set from the NWTopicID query string or from the loaded record in GetInfo, and read by
        /// SetAddInfo and SetUpdInfo.
        /// </summary>
        private int NWTopicID;
        private int NWSortID;
        private string SortPath;
        /// <summary>
        /// Parsed on every request, postbacks included, so btnUpdate_Click writes back the same id
        /// that GetInfo loaded.
        /// </summary>
        public int UpdateID;
        int UserInfoID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is bound only on first load, so rebinding cannot replace the order a user
            // picked before posting back.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            //修改时
            if (Request.QueryString["UpdateID"] != null)
            {
                // This runs before any button handler, so on the update postback oNWCream and
                // NWTopicID are already filled by GetInfo.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            UserInfoID = GetUserInfoID();

            //删除操作
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;

                // Session["P"] holds the page number that the topic list control stored, so the
                // redirect returns the user to the page they came from.
                Response.Redirect("NWTopicList.aspx?P="
                         + Session["P"]
                         + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + Request.QueryString["NWSortID"]);
            }

            //批量删除
            if (Request.QueryString["DelIDs"] != null)
            {
                string DelIDs = Request.QueryString["DelIDs"];
                // The list is expected to end with a comma, and the last character is dropped
                // unconditionally: "3,7," becomes "3,7" and then splits into 3 and 7.
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] aDelIDs = DelIDs.Split(new char[] { ',' });

                for (int i = 0; i < aDelIDs.Length; i++)
                {
                    int DelID = int.Parse(aDelIDs[i]);
                    DoDel(DelID);

                }

                oStringHelper.MessageID = 58;
                Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + Request.QueryString["NWSortID"]);
            }

            //后台向下移动操作
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                // The step passed to UpdNWCreamOrd is -1 for a downward move and +1 for an upward
                // move.
                int UPtoNum = -1;
                oNWCreamCollection.UpdNWCreamOrd(DNOrdID, UPtoNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + Request.QueryString["NWSortID"]);
            }
            //后台向上移动操作
            if (Request.QueryString["UPOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UPtoNum = 1;
                oNWCreamCollection.UpdNWCreamOrd(DNOrdID, UPtoNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + Request.QueryString["NWSortID"]);
            }
            //增加
            if (Request.QueryString["NWTopicID"] != null)
            {
                NWTopicID = int.Parse(Request.QueryString["NWTopicID"]);
                // A non-empty result stops the add and redirects back to the topic list, using
                // NWSortID from the first returned row.
                DataTable dtNWTopicChk = oNWCreamCollection.TopNWCreamChk(NWTopicID);
                if (dtNWTopicChk.Rows.Count > 0)
                {
                    oStringHelper.MessageID = 301;
                    Response.Redirect("NWTopicList.aspx?P="
                         + Session["P"]
                         + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + dtNWTopicChk.Rows[0]["NWSortID"]);
                }
                // Reached only when the check table was empty, because Response.Redirect ends the
                // request.
                DoNWCreamAdd(NWTopicID);
            }
        }

        //增加
        private void DoNWCreamAdd(int NWTopicID)
        {

            try
            {
                SetAddInfo();
                oNWCreamCollection.Add(ref oNWCream);
                oStringHelper.MessageID = 303;

            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // The redirect sits outside the try, so it happens on both success and failure and
            // differs only in the message id.
            Response.Redirect("NWTopicList.aspx?P="
                         + Session["P"]
                         + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + Request.QueryString["NWSortID"]);
        }

        //修改
        //读取欲修改的对象并显示
        private void GetInfo(int UpdateID)
        {

            // NWTopicID is taken from the stored record, so the later update keeps the record on
            // its original topic.
            oNWCream = oNWCreamCollection.NWCream(UpdateID);
            NWTopicID = oNWCream.NWTopicID;

            // The label and the selection are filled only on first load, so a choice made before
            // the update postback survives.
            if (!IsPostBack)
            {
                oNWTopic = oNWTopicCollection.NWTopic(this.NWTopicID);
                lblNWTopicID.Text = oNWTopic.Caption;

                ddlListOrder.ClearSelection();
                // A ListItem matches only when both its text and its value equal the stored order.
                int ddlIndex = ddlListOrder.Items.IndexOf(new ListItem(oNWCream.ListOrder.ToString(), oNWCream.ListOrder.ToString()));
                if (ddlIndex != -1)
                {
                    ddlListOrder.Items[ddlIndex].Selected = true;
                }
                else
                {
                    // A stored order that is not in the bound list is inserted at the top and
                    // selected. For example, 0, which SetAddInfo gives every new record, is
                    // matched to the bound "0" entry when present.
                    ddlListOrder.Items.Insert(0, new ListItem(oNWCream.ListOrder.ToString(), oNWCream.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;

                }
            }
        }

        //设定Info
        private void SetAddInfo()
        {
            try
            {
                oNWTopic = oNWTopicCollection.NWTopic(NWTopicID);

            }
            catch
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + oNWTopic.NWSortID);
            }

            oNWCream.NWTopicID = NWTopicID;
            oNWCream.NWSortID = oNWTopic.NWSortID;
            oNWCream.SortPath = oNWTopic.SortPath;
            // New records always start with list order 0, and the user can change it only through
            // the edit form.
            oNWCream.ListOrder = 0;
        }

        //设定Info
        private void SetUpdInfo()
        {
            try
            {
                oNWTopic = oNWTopicCollection.NWTopic(NWTopicID);

            }
            catch
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + oNWTopic.NWSortID);
            }

            oNWCream.NWTopicID = NWTopicID;
            oNWCream.NWSortID = oNWTopic.NWSortID;
            oNWCream.SortPath = oNWTopic.SortPath;
            // The order comes from the dropdown, and the record id is set by the caller
            // afterwards.
            oNWCream.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);

        }

        //增加确认
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oNWCreamCollection.Add(ref oNWCream);
                oStringHelper.MessageID = 51;

            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + oNWTopic.NWSortID);
        }

        //修改确认
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // SetUpdInfo does not set the id, so it is assigned here from UpdateID before
                // Update is called.
                oNWCream.NWCreamID = this.UpdateID;
                oNWCreamCollection.Update(oNWCream);
                oStringHelper.MessageID = 52;

            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("NWCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + oNWTopic.NWSortID);
        }

        //删除
        private void DoDel(int DelID)
        {
            oNWCreamCollection.Delete(DelID);
        }

        private void CtrlBind()
        {
            NWCreamCollection oNWCreamCollection = new NWCreamCollection();
            // The count is one more than the number of existing cream records. With 4 records,
            // iCount is 5, and the array of length 6 holds a[0]=0 and a[1..5]=1..5, so the list
            // shows 0 through 5 with "0" selected.
            int iCount = oNWCreamCollection.NWCreams().Rows.Count + 1;
            int[] a = new int[iCount + 1];

            for (int i = 1; i <= iCount; i++)
            {
                a[i] = i;
            }
            ddlListOrder.DataSource = a;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        private int GetUserInfoID()
        {
            // The session value must be a boxed int for the cast to succeed; without it, the
            // method returns the field's current value, which starts at 0.
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];

            }
            return UserInfoID;
        }
    }
}
