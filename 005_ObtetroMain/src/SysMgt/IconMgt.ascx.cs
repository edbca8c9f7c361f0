/*
 * Adds, edits and deletes icon records, each with a type, name and file text. Page_Load loads the
 * record named by UpdateID and swaps the add button for the update button, or deletes the record
 * named by DelID and redirects to IconList.aspx with message 53. SetInfo passes each text box
 * through PutString into oIcon before either button handler saves it. Both handlers redirect to
 * the list with message 51 or 52 on success, or 1 on any exception.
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
    public class SysMgt_IconMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private Icon oIcon = new Icon();
        private IconCollection oIconCollection = new IconCollection();
        /// <summary>
        /// Stays 0 unless the query string holds UpdateID; btnUpdate_Click writes it into
        /// oIcon.IconID.
        /// </summary>
        int UpdateID;

        protected TextBox txtIconType;
        protected RequiredFieldValidator RtxtIconType0;
        protected RegularExpressionValidator EtxtIconType1;
        protected TextBox txtIconName;
        protected RequiredFieldValidator RtxtIconName0;
        protected RegularExpressionValidator EtxtIconName1;
        protected TextBox txtIconFile;
        protected RequiredFieldValidator RtxtIconFile0;
        protected RegularExpressionValidator EtxtIconFile1;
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
            //执行删除操作
            if (Request.QueryString["DelID"] != null)
            {
                // This check runs even when UpdateID was also given, so a request with both loads
                // the record and then deletes it.
                int DelID = int.Parse(Request.QueryString["DelID"]);
                //执行删除的操作
                oIconCollection.Delete(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("IconList.aspx?MessageId=" + oStringHelper.MessageID);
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
            oIcon = oIconCollection.Icon(intUpdateID);
            // oIcon is reloaded on every request with UpdateID, but the text boxes are filled only
            // on first load, so a postback keeps the user's edits.
            if (!IsPostBack)
            {
                txtIconType.Text = oStringHelper.GetString(oIcon.IconType);
                txtIconName.Text = oStringHelper.GetString(oIcon.IconName);
                txtIconFile.Text = oStringHelper.GetString(oIcon.IconFile);
            }
        }

        private void SetInfo()
        {
            // Each value goes through PutString on the way in, while GetInfo shows stored values
            // through GetString.
            oIcon.IconType = oStringHelper.PutString(txtIconType.Text); 
            oIcon.IconName = oStringHelper.PutString(txtIconName.Text);
            oIcon.IconFile = oStringHelper.PutString(txtIconFile.Text);
        }
        //添加页面数据至数据库中
        protected void btnSend_Click(object sender, EventArgs e)
        {
            //该方法主要是将页面的信息收录到数据库中
            try
            {
                SetInfo();
                // The object is passed by ref, so Add may replace the instance held in oIcon.
                oIconCollection.Add(ref oIcon);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("IconList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //修改页面数据至数据库中
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            //该方法主要修改收录在数据库的信息
            try
            {
                SetInfo();
                // UpdateID is set in Page_Load, which runs before this handler.
                oIcon.IconID = UpdateID;
                oIconCollection.Update(oIcon);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("IconList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// 绑定添加和修改页面的相关基础数据
        /// </summary>
        private void CtrlBind()
        {
        }
    }
}
