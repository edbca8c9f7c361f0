/*
 * Drives the add, edit, delete and reorder screen for one CSS item, choosing the action from the
 * query string on every load. UpdateID switches the form into edit mode and fills it from the
 * stored record. DelID, DNOrdID and UPOrdID act at once and redirect to CssItemList.aspx with a
 * MessageId code. The Send and Update buttons copy the form into oCssItem, call the collection and
 * redirect the same way, and any exception becomes MessageId 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_CssItemMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared by GetInfo, SetInfo and the button handlers. In edit mode, Page_Load reloads it
        /// before the click handler runs, so SetInfo overwrites only the three form fields on a
        /// record that has already been fetched.
        /// </summary>
        private CssItem oCssItem = new CssItem();
        private CssItemCollection oCssItemCollection = new CssItemCollection();

        /// <summary>
        /// Stays 0 unless the query string carries UpdateID; btnUpdate_Click relies on Page_Load
        /// having parsed it earlier in the same request.
        /// </summary>
        private int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                CtrlBind();
            }
            //获取更新编辑ID
            if (Request.QueryString["UpdateID"] != null)
            {
                // int.Parse throws on non-numeric text, and nothing here catches the exception.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            //获取删除ID
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);

                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // Response.Redirect without a second argument ends the request, so no later
                // query-string check runs after a delete.
                Response.Redirect("CssItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }

            //获取下降排序ID
            if (Request.QueryString["DNOrdID"] != null)
            {
                int CssItemID = int.Parse(Request.QueryString["DNOrdID"]);
                int ListOrder = -1;
                DoUpdOrd(CssItemID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("CssItemList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //获取上升排序ID
            if (Request.QueryString["UPOrdID"] != null)
            {
                int CssItemID = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrder = 1;
                DoUpdOrd(CssItemID, ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("CssItemList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void DoUpdOrd(int CssItemID, int ListOrder)
        {
            oCssItemCollection.UpdCssItemOrd(CssItemID, ListOrder);
        }

        private void GetInfo(int UpdateID)
        {

            oCssItem = oCssItemCollection.CssItem(UpdateID);

            // The boxes are filled only on the first load; otherwise the user's posted edits would
            // be replaced before the Update click is handled.
            if (!IsPostBack)
            {
                txtCssItemID.Text = UpdateID.ToString();
                txtItemName.Text = oStringHelper.GetString( oCssItem.ItemName);
                txtHtmlCode.Text = oCssItem.HtmlCode;
            }
        }

        private void SetInfo()
        {
            // When adding, the ID comes from whatever was typed into txtCssItemID; empty or
            // non-numeric text throws, and the handler reports it as MessageId 1.
            oCssItem.CssItemID = int.Parse( txtCssItemID.Text );
            oCssItem.ItemName = oStringHelper.PutString( txtItemName.Text );
            oCssItem.HtmlCode = txtHtmlCode.Text;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();

                oCssItemCollection.Add(ref oCssItem);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("CssItemList.aspx?MessageId=" + oStringHelper.MessageID);

        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();

                // The ID from the query string replaces the one SetInfo read from the text box, so
                // editing the ID field cannot retarget the update.
                oCssItem.CssItemID = UpdateID;
                oCssItemCollection.Update(oCssItem);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("CssItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oCssItemCollection.Delete(DelID);
        }

        private void CtrlBind()
        {

        }
    }
}
