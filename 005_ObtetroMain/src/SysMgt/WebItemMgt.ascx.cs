/*
 * Manages web items whose ID the user types in: add, edit, soft delete (PreDelID), restore
 * (NoDelID), hard delete (DelID) and moving up or down (UPOrdID, DNOrdID). Page_Load binds the
 * order list on first load, reads the acting user from the session, then acts on whichever query
 * value is present. Every branch except editing redirects to WebItemList.aspx and passes back the
 * session's P value. Soft delete and restore both go through PreDelete: the first stores the
 * user's ID in IsDel and the second stores 0. SetInfo copies the form into oWebItem for both
 * buttons, and the update handler then forces the ID from UpdateID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.HTMLControl;
using Obtetro.Main.BasePage;
namespace Obtetro.Main.SysMgt
{
    public class SysMgt_WebItemMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private WebItem oWebItem = new WebItem();
        private WebItemCollection oWebItemCollection = new WebItemCollection();

        private string ItemClip;
        private int IsDel;
        /// <summary>
        /// Holds 0 until GetUserInfoID reads a user from the session; DoPreDel stores it as IsDel.
        /// </summary>
        private int UserInfoID = 0;
        private int UpdateID;

        protected TextBox txtWebItemID;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtItemName;
        protected RequiredFieldValidator RtxtItemName0;
        protected TextBox txtItemClip;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                CtrlBind();

            // This is read before the query branches because DoPreDel uses it.
            UserInfoID = GetUserInfoID();
            //有修改操作
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            //有预删除的操作
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                // Session["P"] is concatenated as it is, so when the session has no P the link
                // carries an empty P=.
                Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            //执行回复删除状态的操作
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                // Redirects with message 56, distinct from the 53 used after either kind of
                // delete.
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }            
            //执行删除操作
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            //执行顺序下降操作
            if (Request.QueryString["DNOrdID"] != null)
            {
                int DNOrdID = int.Parse(Request.QueryString["DNOrdID"]);
                int UpdNum = -1;
                // Passes -1 as the second argument of UpdWebItemOrd for a move down, while the
                // UPOrdID branch passes 1.
                oWebItemCollection.UpdWebItemOrd(DNOrdID, UpdNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
            //执行顺序上升操作
            if (Request.QueryString["UPOrdID"] != null)
            {
                int UPOrdID = int.Parse(Request.QueryString["UPOrdID"]);
                int UpdNum = 1;
                oWebItemCollection.UpdWebItemOrd(UPOrdID, UpdNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
        }

        /// <summary>
        /// 将修改记录中指定的记录提供到页面中
        /// </summary>
        /// <param name="UpdateID">修改记录的编号</param>
        private void GetInfo(int UpdateID)
        {
            //参数说明： UpdateID 修改记录编号;
            //通过类取得指定记录的所有信息
            //将取得的信息显示在相关的控件中
            oWebItem = oWebItemCollection.WebItem(UpdateID);
            // oWebItem is reloaded on every request with UpdateID, but the controls are filled
            // only on first load, so a postback keeps the user's edits.
            if (!IsPostBack)
            {
                txtWebItemID.Text = UpdateID.ToString();
                txtWebItemID.Enabled = false;
                txtItemName.Text = oStringHelper.GetString(oWebItem.ItemName);
                // ItemClip is copied as stored, without GetString, and SetInfo saves it back
                // without PutString.
                txtItemClip.Text = oWebItem.ItemClip;
                ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == oWebItem.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetInfo()
        {
            try
            {
                // A non-numeric ID sends the user back to WebItemMgt.aspx with message 13 and the
                // word 序号 instead of saving.
                oWebItem.WebItemID = int.Parse(txtWebItemID.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "序号";
                Response.Redirect("WebItemMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            oWebItem.ItemName = oStringHelper.PutString(txtItemName.Text);
            oWebItem.ItemClip =  txtItemClip.Text;
            oWebItem.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            // Saving always writes IsDel as 0, so adding or updating an item also clears a soft
            // delete.
            oWebItem.IsDel = 0;
        }

        //添加页面数据至数据库中
        protected void btnSend_Click(object sender, EventArgs e)
        {
            //该方法主要是将页面的信息收录到数据库中
            try
            {
                SetInfo();
                oWebItemCollection.Add(ref oWebItem);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("WebItemList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //修改页面数据至数据库中
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            //该方法主要修改收录在数据库的信息
            try
            {
                SetInfo();
                // Overrides the ID that SetInfo parsed, so the record updated is always the one
                // named by UpdateID.
                oWebItem.WebItemID = UpdateID;
                oWebItemCollection.Update(oWebItem);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("WebItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// 从数据库中删除记录
        /// </summary>
        /// <param name="DelID">需删除记录的ID</param>
        private void DoDel(int DelID)
        {
            //参数说明： DelID 将要删除的编号
            //通过类中的方法执行删除操作
            //删除操作不需要确认
            oWebItemCollection.Delete(DelID);
        }
        private void DoPreDel(int PreDelID)
        {
            //参数说明： PreDelID 将要删除的编号
            //通过类中的方法执行删除操作
            //删除操作不需要确认
            oWebItem.WebItemID = PreDelID;
            // Marks the item as deleted by storing the acting user's ID in IsDel; that ID is 0
            // when the session has no user.
            oWebItem.IsDel = UserInfoID;
            oWebItemCollection.PreDelete(oWebItem);
        }
        
        private void DoNoDel(int NoDelID)
        {
            //参数说明： NoDelID 恢复删除状态的编号
            //通过类中的方法执行删除操作
            //删除操作不需要确认
            oWebItem.WebItemID = NoDelID;
            // Restoring reuses PreDelete with IsDel 0, the same value a saved item gets.
            oWebItem.IsDel = 0;
            oWebItemCollection.PreDelete(oWebItem);
        }

        /// <summary>
        /// 绑定添加和修改页面的相关基础数据
        /// </summary>
        private void CtrlBind()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            // The list gets one more option than there are items, so a new item can go last: 6
            // items give options 1 to 7, with 7 selected.
            int rowcount = oWebItemCollection.WebItems().Rows.Count + 1;
            int[] order = new int[rowcount];
            for (int i = 0; i < rowcount; i++)
                order[i] = i + 1;

            ddlListOrder.DataSource = order;
            ddlListOrder.DataBind();
            ddlListOrder.Items[rowcount - 1].Selected = true;
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast throws if the session holds something other than an int. With no
                // session value the field keeps its current value, which is 0 on a fresh request.
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
