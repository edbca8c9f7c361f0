/*
 * Edits the properties of one site skin's CSS items. The skin comes from the SiteSkinID query
 * value, and the same page serves adding, editing (UpdateID), deleting (DelID) and moving up or
 * down (UPOrdID, DNOrdID). Page_Load reads the skin and binds the CSS item and order drop-downs on
 * first load. It then acts on whichever query value is present, and the last three cases end in a
 * redirect to CssItemPropertyList.aspx. The button handlers run after Page_Load, so they rely on
 * the SiteSkinID, UpdateID and loaded oCssItemProperty it has already set, and SetInfo copies the
 * form into that object before each add or update.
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
    public class SysMgt_CssItemPropertyMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private CssItemProperty oCssItemProperty = new CssItemProperty();
        private CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
        /// <summary>
        /// Set from the query string in every Page_Load and used by CtrlBind, SetInfo and every
        /// redirect, so it must be read before those run.
        /// </summary>
        int SiteSkinID;

        /// <summary>
        /// Stays 0 unless the query string holds UpdateID; btnUpdate_Click writes it into the
        /// record's ID.
        /// </summary>
        int UpdateID;

        protected Label lblSiteSkinID;
        protected DropDownList ddlCssItem;
        protected TextBox txtPropertyName;
        protected RequiredFieldValidator RtxtPropertyName0;
        protected TextBox txtPropertyValue;
        protected RequiredFieldValidator RtxtPropertyValue0;
        protected TextBox txtFormName;
        protected RequiredFieldValidator RtxtFormName0;
        protected TextBox txtFormCode;
        protected RequiredFieldValidator RtxtFormCode0;
        protected TextBox txtCodeValue;
        protected RequiredFieldValidator RtxtCodeValue0;
        protected TextBox txtDefaultValue;
        protected RequiredFieldValidator RtxtDefaultValue0;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SiteSkinID"] != null)
            {
                // int.Parse throws on a value that is not a whole number, so a malformed
                // SiteSkinID fails the request instead of reaching the redirect below.
                SiteSkinID = int.Parse(Request.QueryString["SiteSkinID"]);

                SiteSkin m_SiteSkin = new SiteSkin();
                SiteSkinCollection m_SiteSkinCollection = new SiteSkinCollection();
                m_SiteSkin = m_SiteSkinCollection.SiteSkin(SiteSkinID);

                lblSiteSkinID.Text = m_SiteSkin.SkinName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect with only a URL ends the response, so when no skin is given
                // none of the later steps in Page_Load run.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Binding only on first load keeps the user's drop-down choices on postback; rebinding
            // would reset them before the click handler reads them.
            if (!IsPostBack)
                CtrlBind();

            //有修改操作
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                // This also runs on postbacks, so oCssItemProperty is reloaded before
                // btnUpdate_Click overwrites its fields.
                GetInfo(UpdateID);
            }
           
            //执行删除操作
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // Because this redirect ends the response, a request with DelID never reaches the
                // reordering branches below.
                Response.Redirect("CssItemPropertyList.aspx?MessageId=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
            }
            //执行顺序下降操作
            if (Request.QueryString["DNOrdID"] != null)
            {
                int PropertyID = int.Parse(Request.QueryString["DNOrdID"]);
                // Passes -1 as the second argument of UpdCssItemPropertyOrd for a move down; the
                // UPOrdID branch passes 1.
                int UpdNum = -1;
                DoUpdOrd(PropertyID, UpdNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("CssItemPropertyList.aspx?MessageId=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
            }
            //执行顺序上升操作
            if (Request.QueryString["UPOrdID"] != null)
            {
                int PropertyID = int.Parse(Request.QueryString["UPOrdID"]);
                int UpdNum = 1;
                DoUpdOrd(PropertyID, UpdNum);
                oStringHelper.MessageID = 52;
                Response.Redirect("CssItemPropertyList.aspx?MessageId=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
            }
        }
        private void DoUpdOrd(int CssItemPropertyID, int ListOrder)
        {
            //更新样式属性的序号
            oCssItemPropertyCollection.UpdCssItemPropertyOrd(CssItemPropertyID, ListOrder);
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
            oCssItemProperty = oCssItemPropertyCollection.CssItemProperty(UpdateID);
            // The text boxes are filled only on first load, so what the user typed is not
            // overwritten by the stored values on a postback.
            if (!IsPostBack)
            {
                txtPropertyName.Text = oStringHelper.GetString(oCssItemProperty.PropertyName);
                txtPropertyValue.Text = oStringHelper.GetString(oCssItemProperty.PropertyValue);
                txtFormName.Text = oStringHelper.GetString(oCssItemProperty.FormName);
                txtFormCode.Text = oStringHelper.GetString(oCssItemProperty.FormCode);
                txtCodeValue.Text = oStringHelper.GetString(oCssItemProperty.CodeValue);
                txtDefaultValue.Text = oStringHelper.GetString(oCssItemProperty.DefaultValue);

                ddlCssItem.ClearSelection();
                // Selects the item whose value equals the stored CssItemID. If none matches,
                // nothing is selected after ClearSelection and the list falls back to showing its
                // first item.
                for (int i = 0; i < ddlCssItem.Items.Count; i++)
                {
                    if (ddlCssItem.Items[i].Value == oCssItemProperty.CssItemID.ToString())
                    {
                        ddlCssItem.Items[i].Selected = true;
                        break;
                    }
                }

                ddlListOrder.ClearSelection();
                // IndexOf matches a ListItem by both text and value, which here are the same
                // number.
                int order = ddlListOrder.Items.IndexOf(new ListItem(oCssItemProperty.ListOrder.ToString(), oCssItemProperty.ListOrder.ToString()));
                if (order != -1)
                {
                    ddlListOrder.Items[order].Selected = true;
                }
                else
                {
                    // A stored order outside the bound range, for example 9 when the list holds 0
                    // to 4, is inserted at the top and selected so that saving keeps it.
                    ddlListOrder.Items.Insert(0, new ListItem(oCssItemProperty.ListOrder.ToString(), oCssItemProperty.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        private void SetInfo()
        {
            oCssItemProperty.SiteSkinID = SiteSkinID;
            // SelectedItem is null when ddlCssItem has no items. The resulting exception, like a
            // parse failure, is caught by the click handler and reported as message 1.
            oCssItemProperty.CssItemID = int.Parse(ddlCssItem.SelectedItem.Value);
            oCssItemProperty.PropertyName = txtPropertyName.Text;
            oCssItemProperty.PropertyValue = txtPropertyValue.Text;
            oCssItemProperty.FormName = txtFormName.Text;
            oCssItemProperty.FormCode = txtFormCode.Text;
            oCssItemProperty.CodeValue = txtCodeValue.Text;
            oCssItemProperty.DefaultValue = txtDefaultValue.Text;
            oCssItemProperty.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

        //添加页面数据至数据库中
        protected void btnSend_Click(object sender, EventArgs e)
        {
            //该方法主要是将页面的信息收录到数据库中
            try
            {
                SetInfo();
                // The object is passed by ref, so Add may replace the instance held in the field.
                oCssItemPropertyCollection.Add(ref oCssItemProperty);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any failure in SetInfo or Add ends up here, and the redirect below still runs,
                // with message 1.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("CssItemPropertyList.aspx?MessageId=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
        }

        //修改页面数据至数据库中
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            //该方法主要修改收录在数据库的信息
            try
            {
                SetInfo();
                // Setting the ID after SetInfo makes the update target the record named by
                // UpdateID.
                oCssItemProperty.CssItemPropertyID = UpdateID;
                oCssItemPropertyCollection.Update(oCssItemProperty);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("CssItemPropertyList.aspx?MessageId="+oStringHelper.MessageID+"&SiteSkinID=" + SiteSkinID);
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
            oCssItemPropertyCollection.Delete(DelID);
        }

        /// <summary>
        /// 绑定添加和修改页面的相关基础数据
        /// </summary>
        private void CtrlBind()
        {
            //询问配件次序开头
            CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
            // The list gets one more slot than the skin already has, so a new property can be
            // placed last; 3 existing properties give rowcount 4.
            int rowcount = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID).Rows.Count+1;

            // Index 0 is never written and stays 0, so with rowcount 4 the array is {0,1,2,3,4}
            // and the list offers 0 to 4.
            int[] order = new int[rowcount+1];
            for (int i = 1; i <= rowcount; i++)
                order[i] = i;

            ddlListOrder.DataSource = order;
            ddlListOrder.DataBind();
            // Selects the first item, the 0 entry, as the default order for a new property.
            ddlListOrder.Items[0].Selected = true;

            CssItemCollection oCssItemCollection = new CssItemCollection();
            DataTable dt = oCssItemCollection.ListCssItemOrd();
            // Shows ItemName and posts CssItemID, which SetInfo parses back into an int.
            ddlCssItem.DataSource = dt;
            ddlCssItem.DataTextField = "ItemName";
            ddlCssItem.DataValueField = "CssItemID";
            ddlCssItem.DataBind();
            //绑定配件次序结束
        }
    }
}
