/*
 * Manages tool types whose ID the user types in, offering add, edit, soft delete (PreDelID), hard
 * delete (DelID), an order choice, an icon and a show flag. Every change that reaches the
 * collection is followed by ClearCache, which removes the tool type tables cached for each user
 * power. Page_Load binds the order and icon lists on first load and fills the form for UpdateID.
 * It also ends both delete branches with a redirect to ToolTypeList.aspx. Before adding,
 * SetAddInfo rejects a non-numeric or already used ID by redirecting with message 13 or 7.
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
using ToolType = Obtetro.AppPack.SysCode.ToolType;
using ToolTypeCollection = Obtetro.AppPack.SysCode.ToolTypeCollection;
namespace Obtetro.Main.SysMgt
{
    public class SysMgt_ToolTypeMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private ToolType oToolType = new ToolType();
        private ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
        /// <summary>
        /// Stays 0 unless the query string holds UpdateID; btnUpdate_Click writes it into
        /// ToolTypeID.
        /// </summary>
        int UpdateID;

        protected TextBox txtToolTypeID;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtToolTypeName;
        protected RequiredFieldValidator RtxtToolTypeName0;
        protected RegularExpressionValidator EtxtToolTypeName1;
        protected DropDownList ddlListOrder;
        protected DropDownList ddlIcon;
        protected RadioButtonList rblIsShow;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                CtrlBind();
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
                // Stays 0 when the session holds no user. Otherwise the session value is cast to
                // int, which throws if it holds another type.
                int UserInfoID = 0;
                if (Session["UserInfoID"] != null)
                {
                    UserInfoID = (int)Session["UserInfoID"];
                }
                oToolType.ToolTypeID = PreDelID;
                // The soft delete records the acting user's ID in IsDel, whereas adding and
                // updating write 0 there.
                oToolType.IsDel = UserInfoID;
                //执行预删除的操作
                oToolTypeCollection.PreDelete(oToolType);
                ClearCache();
                oStringHelper.MessageID = 53;
                Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            //执行删除操作
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                //执行删除的操作
                oToolTypeCollection.Delete(DelID);
                ClearCache();
                oStringHelper.MessageID = 53;
                Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void ClearCache()
        {
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            // Cache entries exist per user power, so this list of powers decides which keys are
            // cleared; a key for a power missing from the list stays cached.
            DataTable dt = oUserPowerCollection.ListUserPowerByOrder(20000);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row's UserPowerID builds a key such as dtToolType3 for power 3, and the
                // cast throws unless the column holds an int.
                int userPowerID = (int)dt.Rows[i]["UserPowerID"];
                if (Cache["dtToolType" + userPowerID] != null)
                {
                    Cache.Remove("dtToolType" + userPowerID);
                }
            }
        }

        /// <summary>
        /// 将修改记录中指定的记录提供到页面中
        /// </summary>
        /// <param name="intUpdateID">修改记录的编号</param>
        private void GetInfo(int intUpdateID)
        {
            //参数说明： intUpdateID 修改记录编号;
            //通过类取得指定记录的所有信息
            //将取得的信息显示在相关的控件中
            oToolType = oToolTypeCollection.ToolType(intUpdateID);
            if (!IsPostBack)
            {
                txtToolTypeID.Text = intUpdateID.ToString();
                // The ID is the key and is shown read-only; btnUpdate_Click takes the ID from
                // UpdateID, not from this box.
                txtToolTypeID.Enabled = false;
                txtToolTypeName.Text = oStringHelper.GetString(oToolType.ToolTypeName);
                ddlListOrder.ClearSelection();
                for (int i = 0; i < ddlListOrder.Items.Count; i++)
                {
                    if (ddlListOrder.Items[i].Value == oToolType.ListOrder.ToString())
                    {
                        ddlListOrder.Items[i].Selected = true;
                        // Setting i to Count ends the loop after the first match, as a break
                        // would.
                        i = ddlListOrder.Items.Count;
                    }
                }
                ddlIcon.ClearSelection();
                for (int i = 0; i < ddlIcon.Items.Count; i++)
                {
                    // ddlIcon values are IconFile texts, so this selects the icon whose file text
                    // equals the stored Icon number.
                    if (ddlIcon.Items[i].Value == oToolType.Icon.ToString())
                    {
                        ddlIcon.Items[i].Selected = true;
                        i = ddlIcon.Items.Count;
                    }
                }
                rblIsShow.ClearSelection();
                for (int i = 0; i < rblIsShow.Items.Count; i++)
                {
                    // IsShow is a bool, so ToString gives True or False, and only an item with
                    // exactly that value text matches.
                    if (rblIsShow.Items[i].Value == oToolType.IsShow.ToString())
                    {
                        rblIsShow.Items[i].Selected = true;
                        i = rblIsShow.Items.Count;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            try
            {
                // A non-numeric ID redirects to the list with message 13 and the word 序号.
                oToolType.ToolTypeID = int.Parse(txtToolTypeID.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "序号";
                Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            try
            {
                // The lookup serves as an existence test. If it returns without throwing, the ID
                // is taken and the user is sent back with message 7; if it throws, the exception
                // is swallowed and adding goes on.
                oToolTypeCollection.ToolType(oToolType.ToolTypeID);
                oStringHelper.MessageID = 7;
                oStringHelper.MessWord = "类型ID";
                Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            catch
            {
            }
            oToolType.ToolTypeName = oStringHelper.PutString(txtToolTypeName.Text); 
            oToolType.IsDel = 0;
            oToolType.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            // The selected value is an IconFile text, so int.Parse succeeds only when that text is
            // a whole number; otherwise the exception reaches btnSend_Click and gives message 1.
            oToolType.Icon = int.Parse(ddlIcon.SelectedItem.Value);
            oToolType.IsShow = bool.Parse(rblIsShow.SelectedItem.Value);
        }
        /// <summary>
        /// Works like SetAddInfo but without the ID checks; the caller sets ToolTypeID afterwards.
        /// </summary>
        private void SetUpdInfo()
        {
            oToolType.ToolTypeName = oStringHelper.PutString(txtToolTypeName.Text);
            oToolType.IsDel = 0;
            oToolType.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            oToolType.Icon = int.Parse(ddlIcon.SelectedItem.Value);
            oToolType.IsShow = bool.Parse(rblIsShow.SelectedItem.Value);
        }

        //添加页面数据至数据库中
        protected void btnSend_Click(object sender, EventArgs e)
        {
            //该方法主要是将页面的信息收录到数据库中
            try
            {
                SetAddInfo();
                oToolTypeCollection.Add(ref oToolType);
                // The cache is cleared only after Add succeeds; if Add throws, it is left as it
                // was.
                ClearCache();
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //修改页面数据至数据库中
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            //该方法主要修改收录在数据库的信息
            try
            {
                SetUpdInfo();
                oToolType.ToolTypeID = UpdateID;
                oToolTypeCollection.Update(oToolType);
                ClearCache();
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ToolTypeList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// 绑定添加和修改页面的相关基础数据
        /// </summary>
        private void CtrlBind()
        {
            //询问次序开头
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            // The list gets one more option than there are tool types, so a new type can go last:
            // 4 types give rowcount 5 and options 1 to 5, with 5 selected.
            int rowcount = oToolTypeCollection.ListToolTypeByOrder().Rows.Count+1;
            int[] order = new int[rowcount];
            for (int i = 0; i < rowcount; i++)
                order[i] = i + 1;
            ddlListOrder.DataSource = order;
            ddlListOrder.DataBind();
            ddlListOrder.Items[rowcount - 1].Selected = true;
            //询问次序结束
            IconCollection oIconCollection = new IconCollection();
            ddlIcon.DataSource =oIconCollection.ListIconByType();
            ddlIcon.DataTextField = "IconName";
            // Shows IconName and posts IconFile, which SetAddInfo and SetUpdInfo parse as the Icon
            // number.
            ddlIcon.DataValueField = "IconFile";
            ddlIcon.DataBind();
        }
    }
}
